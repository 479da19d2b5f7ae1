/*
 * Static string utilities: encoding names and conversions, width and byte-length truncation,
 * padding, regex-based filtering, searching and replacing, quote and tag stripping, hashing,
 * escaping and random numbers. Each method is independent and keeps no state except the shared
 * Random used by GetRandomNum. The regex helpers take their filter or search text as a pattern,
 * not a literal, and always match case-insensitively. The byte-length helpers depend on
 * Encoding.Default, so their results vary with the platform's default code page.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;

namespace SoldaNex.TextLib
{
    /// <summary>
    /// 字符串处理工具类。
    /// </summary>
    public class TextHelper
    {
        public TextHelper()
        {
        }
        /// <summary>
        /// 取得全部支持的编码名称
        /// </summary>
        public static string[] GetEncodings()
        {
            // Each returned name is a key that GetEncodingName recognises.
            return new string[]{"GB2312","UTF-8","Unicode","BIG5","ASCII"};
        }
        public static string GetEncodingName(string encode)
        {
            // Matching is exact and case-sensitive, so "utf-8", null or any unlisted name falls to
            // the default and yields an empty string.
            switch(encode)
            {
                case "GB2312":
                    return "简体中文(GB2312)";
                case "UTF-8":
                    return "国际化编码(UTF-8)";
                case "Unicode":
                    return "国际化编码(Unicode)";
                case "BIG5":
                    return "繁体中文(Big5)";
                case "ASCII":
                    return "英文(US-ASCII)";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 按固定宽度截取字符串：含汉字时截取zhLen个字符，否则最多截取enLen个字符
        /// </summary>
        public static string FixLengthString(string text, int zhLen, int enLen, bool addTail)
        {
            int my_len=0;
            // The ASCII encoder turns every non-ASCII character into '?' (63), so a 63 byte marks
            // a Chinese or other wide character, and also a literal '?'.
            foreach(byte myByte in System.Text.Encoding.ASCII.GetBytes(text))
            {
                if(myByte==63)
                {
                    // zhLen replaces the running count rather than adding to it. For "ab中" with
                    // zhLen 4 the length becomes 4, and since the text has only 3 chars it is
                    // returned whole.
                    my_len = zhLen;    //汉字
                    break;
                }
                else
                {
                    // The check comes before the increment, so the count stops at enLen. For
                    // "abcdef" with enLen 3 and addTail true the result is "abc...".
                    if (my_len >= enLen)
                        break;
                    my_len += 1;    //英文、数字等
                }
            }
            if (text.Length > my_len)
            {
                return text.Substring(0, my_len) + (addTail ? "..." : "");
            }
            return text;
        }
        /// <summary>
        /// 将字符串左边添加指定填充字符串以达到指定的长度
        /// </summary>
        public static string PadStringPrefix(string str, string pad, int len)
        {
            string newStr = str;
            // The whole pad is prepended each pass, so a multi-character pad can overshoot:
            // ("7","ab",4) gives "abab7".
            while (newStr.Length < len)
            {
                newStr = pad + newStr;
            }
            return newStr;
        }
        /// <summary>
        /// 转换成md5，用于加密密码
        /// </summary>
        public static string MD5(string text)
        {
            // Hashing is delegated to FormsAuthentication with the "md5" format, which returns the
            // digest as a hex string.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(text, "md5");
        }
        /// <summary>
        /// 从字符串中滤除出现的子字符串如 filterString(strInput," "),
        /// filterString(strInput,"(\d){4}")从字符串中滤除4个连续的数字
        /// </summary>
        public static string FilterString(string text, string filter)
        {
            // filter is a regex, so characters such as '.' or '(' must be escaped to be removed
            // literally.
            Regex r = new Regex(filter, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return r.Replace(text, "");
        }
        /// <summary>
        /// 从一个字符串中查找符合pattern给出的格式的字符串，如果有多个那么仅返回第一个，如果找不到那么就返回defaultString
        /// </summary>
        public static string FindString(string text, string pattern, string defaultString)
        {
            string t = defaultString;
            Regex r1 = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match m1 = r1.Match(text);
            // Only capture group 1 is returned, so the pattern needs a group. FindString("id=42",
            // @"id=(\d+)", "0") gives "42", while a match with no group still returns the default.
            if (m1.Success && m1.Groups.Count > 1)
            {           
                t = m1.Groups[1].Value;
            }
            return t;
        }
        /// <summary>
        /// 返回指定分隔符前的子字符串，若不含分隔符则返回整个字符串
        /// </summary>
        public static string GetStringBeforeDelimiter(string text, string delimiter)
        {
            string k = text;
            int my_n = k.IndexOf(delimiter);
            // The test is > 0, so a delimiter at index 0 leaves the text unchanged: (",a", ",")
            // returns ",a".
            if (my_n > 0)
            {
                k =  k.Substring(0, my_n);
            }
            return k;
        }
        /// <summary>
        /// 取得字符串的实际长度，因为如果含汉字，则每个汉字占2个字符长度
        /// </summary>
        public static int GetStringTrueLen(string text)
        {
            // The byte count depends on the default code page; a double-byte code page counts each
            // Chinese character as 2.
            byte[] by01 = System.Text.Encoding.Default.GetBytes(text);
            return by01.Length;
        }
        /// <summary>
        /// 按照字节返回子字符串
        /// </summary>
        /// <param name="text">源字符串</param>
        /// <param name="len">要取出的字符长度</param>
        public static string GetByteLenString(string text, int len, string suffix)
        {
            byte[] by01 = System.Text.Encoding.Default.GetBytes(text);
            // The suffix is added only when the text is longer than len bytes.
            if( by01.Length <= len )
                return text;
            // Cutting at a byte count can split a double-byte character, which then decodes as a
            // replacement character at the end.
            return System.Text.Encoding.Default.GetString(by01,0,len) + suffix;
        }
        /// <summary>
        ///  把字符串转换为UTF8格式的字符序列。
        /// </summary>
        public static string Gb2UTF8(string text)
	    {
            Encoding gb = Encoding.GetEncoding("GB2312");
		    // Encoding to GB2312 and then converting to UTF-8 and decoding gives the same string
		    // as a GB2312 round trip, so characters GB2312 cannot hold come back as '?'.
		    byte[] convbuf = Encoding.Convert(gb,Encoding.UTF8,gb.GetBytes(text));
            return Encoding.UTF8.GetString(convbuf);
	    }
        /// <summary>
        /// 把ASCII字符串转换为UTF-8字符串
        /// </summary>
        public static string ASCII2UTF8(string text)
        {
            Encoding en = Encoding.ASCII;
            // Every non-ASCII character becomes '?' on the way through.
            byte[] convbuf = Encoding.Convert(en,Encoding.UTF8,en.GetBytes(text));
            return Encoding.UTF8.GetString(convbuf);
        }
        /// <summary>
        /// 去除html标签
        /// </summary>
        public static string StripHtmlTags(string strIn)
        {
            // [^>]*? cannot cross a '>', so each tag is removed on its own; a '<' with no closing
            // '>' is left in place.
            Regex r = new Regex("<[^>]*?>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return r.Replace(strIn, "");
        }
        /// <summary>
        /// 去掉双引号
        /// </summary>
        public static string StripDoubleQuot(string strIn)
        {
            string strTmp=strIn;
            // Strings of length 0 or 1 are returned as they are, so a lone '"' survives.
            if( strTmp.Length>1 ){
                if( strTmp.Substring(0,1) == "\"" ){
                    strTmp = strTmp.Substring(1,strTmp.Length-1);
                }
                // Each end is checked on its own. "\"abc" becomes "abc", and "\"\"" becomes ""
                // because the second check runs on the already shortened string.
                if( strTmp.Substring(strTmp.Length-1,1) == "\"" ){
                    strTmp = strTmp.Substring(0,strTmp.Length-1);
                }
            }
            return strTmp;
        }
        /// <summary>
        /// ascii编码转换成中文编码
        /// </summary>
        public static string Ascii2Local(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            for(int i=0;i<bytes.Length;i++)
            {
                // ASCII bytes are at most 127, so adding 128 stays within a byte. A non-ASCII
                // input character already became 63 and so ends up as 191.
                bytes[i] = (byte)((int)bytes[i]+128);
            }
            return Encoding.Default.GetString(bytes);
        }
        /// <summary>
        /// 文字替换函数
        /// </summary>
        public static string ReplaceText(string input,string oldstr,string newstr)
        {
            // oldstr is used as a case-insensitive regex. Empty or null input, or an empty oldstr,
            // is returned unchanged.
            if(oldstr != "" && input != null && input != ""){
                Regex r = new Regex(oldstr, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                return r.Replace(input,newstr);
            }
            return input;
        }
        /// <summary>
        /// 比较两个字符串系统的大小，相等返回0，前大返回1，后大返回－1
        /// </summary>
        public static int VersionCompare(string v1,string v2)
        {
            // This is a plain culture-sensitive string comparison, not a comparison by number:
            // "1.10" vs "1.9" is negative because '1' sorts before '9'.
            return v1.CompareTo(v2);
        }
        /// <summary>
        /// One shared instance is locked around each call because Random is not thread-safe;
        /// separate instances created close together could also repeat sequences.
        /// </summary>
        private static readonly Random _random = new Random();
        /// <summary>
        /// 产生min与max之间的随机数
        /// </summary>
        public static int GetRandomNum(int min,int max)
        {
            lock (_random)
            {
                // max is exclusive, so (1,10) yields 1 to 9; min greater than max throws
                // ArgumentOutOfRangeException.
                return _random.Next(min,max);
            }
        }       
        /// <summary>
        /// 将文本内容编码为HTTP参数
        /// </summary>
        public static string UrlEncode(string text)
        {
            return System.Web.HttpUtility.UrlEncode(text);
        }       
        /// <summary>
        /// Sql语句转义
        /// </summary>
        public static string SqlQuote(string text)
        {
           // Each single quote is doubled, for use inside a single-quoted SQL literal.
           return text.Replace("'","''");
        }       
        /// <summary>
        /// 格式化文件名为符合操作系统的规范(过滤非法字符)
        /// </summary>
        public static string FormalFileName(string str)
        {
            // Only / \ : ? * < > | and " are removed; all other characters are kept.
            Regex r = new Regex(@"[\/\\\:\?\*\<\>\|\""]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            return r.Replace(str, "");
        }
    }
}
