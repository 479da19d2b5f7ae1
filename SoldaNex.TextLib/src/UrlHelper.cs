/*
 * Static helpers that split, join and normalise URL strings with plain string searches rather than
 * a URI parser. FormatFullPathUrl chains GetUrlPath and CombineUrl to resolve a relative link
 * against a page address. The remaining methods stand alone: AddUrlQuery rebuilds the query
 * string, and FormalUrl and IsFormalUrl check for the http/https prefix case-insensitively.
 */
using System;
using System.Collections;
using System.Web.Security;

namespace SoldaNex.TextLib
{
	/// <summary>
	/// 此类用于处理Url
	/// </summary>
	public class UrlHelper
	{
		public UrlHelper()
		{
		}

        /// <summary>
        /// 转成正式url格式:形如http://www....com/
        /// </summary>
        public static string FormatFullPathUrl(string baseurl,string urlpath)
        {
            string url = urlpath;
            if( !url.StartsWith("http://") && !url.StartsWith("https://") )
            {
                string p = GetUrlPath(baseurl);
                url = CombineUrl( p ,url );
            }
            return url;
        }
        /// <summary>
        /// 取得一个指定url的主机地址,形如:http://www..com
        /// </summary>
        public static string GetDomainUrl(string url)
        {
            string domainUrl="";
            int n = url.IndexOf("://");
            // The scheme is kept only when "://" is found past index 0; without a scheme the
            // result is everything up to the first '/'.
            if( n > 0 )
            {
                domainUrl = url.Substring(0, n + 3);
                url = url.Substring( n + 3, url.Length - n - 3);
            }
            n = url.IndexOf("/");
            if( n > 0 )
            {
                domainUrl = domainUrl + url.Substring(0, n);
            }
            else
            {
                domainUrl = domainUrl + url;
            }
            return domainUrl;
        }
        /// <summary>
        /// 取得一个指定url的所在路径，形如:http://www.xx.com/xx/x/
        /// </summary>
        public static string GetUrlPath(string url)
        {
            string urlPath="";
            int n = url.IndexOf("://");
            if( n > 0 )
            {
                urlPath = url.Substring(0, n + 3);
                url = url.Substring( n + 3, url.Length - n - 3);
            }
            n = url.LastIndexOf("/");
            if( n > 0 )
            {
                urlPath = urlPath + url.Substring(0, n);
            }
            else
            {
                urlPath = urlPath + url;
            }
            return urlPath;
        }
        /// <summary>
        /// 简单合并url地址,不支持“.”
        /// </summary>
        public static string SimpleCombineUrl(string path1, string path2)
        {
            // Trimming both sides leaves exactly one '/' at the join.
            return path1.TrimEnd('/') + "/" + path2.TrimStart('/');
        }
        /// <summary>
        /// 合并网址：path2以"/"开头时只保留path1的主机部分
        /// </summary>
        public static string CombineUrl(string path1, string path2)
        {
            if( path2.StartsWith("/") && path1.Length>7 )
            {
                int n1 = path1.IndexOf("/", path1.StartsWith("https://") ? 8 : 7);
                if( n1 > 7 )
                {
                    path1 = path1.Substring(0, n1);
                }
            }
            return path1.TrimEnd('/') + "/" + path2.TrimStart('/');
        }
        /// <summary>
        /// 对URL头进行合法化格式化
        /// </summary>
        public static string FormalUrl(string url)
        {
            string nurl = url;
            if( !nurl.ToLower().StartsWith("http://") && !nurl.ToLower().StartsWith("https://") )
            {
                nurl = "http://" + url;
            }
            return nurl;
        }
        /// <summary>
        /// 编码文件路径的url
        /// </summary>
        public static string FileUrlEncode(string url)
        {
            // Every backslash is doubled: "C:\a" becomes "C:\\a".
            url = url.Replace("\\","\\\\");
            return url;
        }    
        /// <summary>
        /// 从url地址中滤除锚链接以获得最简单url地址
        /// </summary>
        public static string StripUrlAncor(string url)
        {
            // Everything from the last '#' onward is removed.
            int n = url.LastIndexOf("#");
            if (n != -1)
            {
                return url.Substring(0, n);
            }
            return url;
        }
        /// <summary>
        /// 把查询参数追加/替换(如原先存在) 到url链接中(处理 url或url?或url?para或url?para= 格式)
        /// </summary>
        public static string AddUrlQuery(string url, string queryKey, string queryValue)
        {
            if(url == null || url == "")
            {
                return "";
            }
            ArrayList list = new ArrayList();
            // The new pair always comes first, followed by the other existing pairs.
            // "p.aspx?a=1&k=2" with ("k","3") gives "p.aspx?k=3&a=1".
            list.Add(queryKey + "=" + queryValue);
            string[] nodes = url.Split(new Char[] { '?' });
            if( nodes.Length > 1 )
            {
                string[] paraEntries = nodes[1].Split(new Char[] { '&' });
                foreach (string entry in paraEntries)
                {
                    string[] items = entry.Split(new Char[] { '=' });
                    // Entries without exactly one '=' (such as "para" or "a=b=c") are dropped, and
                    // key matching is case-sensitive. Text after a second '?' is never read.
                    if( items.Length == 2 && items[0] != queryKey)
                    {
                        list.Add(items[0] + "=" + items[1]);
                    }
                }
            }
            return nodes[0]+"?"+ string.Join("&",((String[])list.ToArray(typeof(String))));
        }  
        /// <summary>
        /// 判断是不是正确的网址类型
        /// </summary>
        public static bool IsFormalUrl(string url)
        {
          if(url == null || url == "")
          {
            return false;
          }
          // Lower-casing makes the scheme checks case-insensitive; a "javascript:" link fails, as
          // does any address without http or https.
          string u = url.ToLower();
          if( u.StartsWith("javascript:") )
          {
            return false;
          }
          if( !u.StartsWith("http://") && !u.StartsWith("https://") )
          {
            return false;
          }
          return true;
        }
	}
}
