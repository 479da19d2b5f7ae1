using System;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;

namespace SoldaNex.TextLib
{
  public class HtmlHelper
  {
    public HtmlHelper()
    {
    }

    /// <summary>
    /// 过滤掉Html中的标签。同时去掉&amp;nbsp;
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static String ClearHtmlTag(string text)
    {
      // Removes everything from each < to the next >, line breaks included, so a < b > c loses " b
      // ". A lone < stays. Only the exact lowercase &nbsp; is removed, with no space left in its
      // place; other entities remain.
      Regex reg = new Regex(@"<[^>]*>", RegexOptions.IgnoreCase|RegexOptions.Singleline);
      return reg.Replace(text,"").Replace("&nbsp;","");
    }
    /// <summary>
    /// 将文本进行Base64编码，然后返回
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string EncodeBase64String(string text)
    {
      string result="";
      // Null or empty text returns "".
      if (text != null && text.Length > 0)
      {
        Byte[] byte2 = Encoding.UTF8.GetBytes(text);
        if (byte2.Length > 0)
        {
          result = EncodeBase64(byte2);
        }
      }
      return result;
    }
    /// <summary>
    /// 将一段base64编码的文本串转换为文本串
    /// </summary>
    /// <param name="base64text"></param>
    /// <returns></returns>
    public static string DecodeBase64String(string base64text)
    {
      string result = "";
      if (base64text != null && base64text.Length > 0)
      {
        // Invalid Base64 makes Convert.FromBase64String throw FormatException, and nothing here
        // catches it.
        Byte[] byte1 =DecodeBase64(base64text);
        result = Encoding.UTF8.GetString(byte1);
      }
      return result;
    }
    // Encode
    private static string EncodeBase64(byte[] buffer)
    {
      string sid = Convert.ToBase64String(buffer);
      return sid;
    }
    /// <summary>
    /// 将一段base64编码的文本串转换为Byte数组
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    private static byte[] DecodeBase64(string code)
    {
      byte[] decbuff = Convert.FromBase64String(code);
      return decbuff;
    }

    /// <summary>
    /// &lt;br&gt;替换为回车换行
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string BR2RN(string text)
    {
      // Only the exact tag <br>, in any letter case, is replaced; <br/> and <br /> stay.
      Regex reg = new Regex(@"<br>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
      return reg.Replace(text, "\r\n");
    }
  }
}
