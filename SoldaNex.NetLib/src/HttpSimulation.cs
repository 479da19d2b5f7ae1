using System;
using System.IO;
using System.Net;
using System.Text;
using SoldaNex.FileLib;

namespace SoldaNex.NetLib
{
	/// <summary>
	/// 模拟浏览器访问网页: 按代理设置连接, 多次请求共用一个Cookie容器
	/// </summary>
	public class HttpSimulation
	{
		private WebProxyConfig _proxyConfig;
		private CookieContainer _cookieContainer;

		public HttpSimulation(WebProxyConfig proxyConfig) : this(proxyConfig, null)
		{
		}

		public HttpSimulation(WebProxyConfig proxyConfig, CookieContainer cookieContainer)
		{
			_proxyConfig = proxyConfig;
			// Never null, so that the shared session can always be handed on.
			_cookieContainer = (cookieContainer != null ? cookieContainer : new CookieContainer());
		}

		public CookieContainer CookieContainer
		{
			get { return _cookieContainer; }
			set { _cookieContainer = value; }
		}

		#region public string Get(string url, bool allowRedirect, Encoding encoding)
		/// <summary>
		/// 取得网页内容, 按给定编码解码. 出错时抛出异常.
		/// </summary>
		/// <param name="allowRedirect">The callers' bool has no name; read here as "follow redirects".</param>
		public string Get(string url, bool allowRedirect, Encoding encoding)
		{
			HttpWebRequest req = CreateRequest(url, allowRedirect);
			return ReadText(req, encoding);
		}
		#endregion

		#region public string Post(string url, string postData, bool allowRedirect)
		/// <summary>
		/// 以表单方式提交数据(UTF8), 返回网页内容(UTF8). 出错时抛出异常.
		/// </summary>
		public string Post(string url, string postData, bool allowRedirect)
		{
			HttpWebRequest req = CreateRequest(url, allowRedirect);
			req.Method = "POST";
			req.ContentType = "application/x-www-form-urlencoded";
			byte[] data = Encoding.UTF8.GetBytes(postData);
			req.ContentLength = data.Length;
			using (Stream s = req.GetRequestStream())
			{
				s.Write(data, 0, data.Length);
			}
			return ReadText(req, Encoding.UTF8);
		}
		#endregion

		#region public bool DownloadFile(string url, string localFile, string contentTypePrefix, string referer, bool checkContentType)
		/// <summary>
		/// 下载文件. checkContentType时, 内容类型不以contentTypePrefix开头则不保存, 返回false.
		/// </summary>
		/// <param name="referer">Unknown in the callers (both pass null); read here as the Referer header.</param>
		public bool DownloadFile(string url, string localFile, string contentTypePrefix, string referer, bool checkContentType)
		{
			HttpWebRequest req = CreateRequest(url, true);
			if (referer != null) req.Referer = referer;
			using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
			{
				if (checkContentType && !res.ContentType.StartsWith(contentTypePrefix))
				{
					return false;
				}
				using (Stream s = res.GetResponseStream())
				{
					FileHelper.SaveStreamToFile(s, localFile);
				}
			}
			return true;
		}
		#endregion

		#region private
		private HttpWebRequest CreateRequest(string url, bool allowRedirect)
		{
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
			req.CookieContainer = _cookieContainer;
			req.AllowAutoRedirect = allowRedirect;
			// Without proxy settings the request goes direct, not through the system's proxy.
			req.Proxy = null;
			if (_proxyConfig != null && _proxyConfig.UseProxy)
			{
				WebProxy proxy = new WebProxy(_proxyConfig.ProxyAddr, _proxyConfig.ProxyPort);
				if (_proxyConfig.ProxyNeedLogin)
				{
					proxy.Credentials = new NetworkCredential(_proxyConfig.ProxyLoginName, _proxyConfig.ProxyLoginPassword);
				}
				req.Proxy = proxy;
			}
			return req;
		}

		private string ReadText(HttpWebRequest req, Encoding encoding)
		{
			using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
			using (StreamReader sr = new StreamReader(res.GetResponseStream(), encoding))
			{
				return sr.ReadToEnd();
			}
		}
		#endregion
	}
}
