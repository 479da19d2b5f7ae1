/*
 * Builds a signed statistics URL from client details. The seven parameters are sorted by key and
 * URL-encoded into a query string. Their raw values, joined in the same order with no separators,
 * are hashed together with a fixed suffix into a lowercase "ac" parameter.
 */
using System;
using System.Collections;

using SoldaNex.TextLib;



namespace SoldaNex.Biz
{
    public enum StatClientType
    {
        messenger = 1,
        assistant = 2,
        Reminder = messenger,
    }

    public enum StatActionType
    {
        login = 1,
        running = 2,
        logout = 3,
        StartClient = login,
        StartReminder = running,
        EndClient = logout,
    }


	/// <summary>
	/// 实现客户端应用统计数据交换
	/// </summary>
	public class ClientStat
	{
		public static string CombineStatUrl(string mac, string statUrl, StatClientType appType, string appVer, string certificate_id, string shopUrl, StatActionType actType, double online_time)
		{
			Hashtable stats = new Hashtable();
			stats.Add("client", appType.ToString());
			stats.Add("mac", mac.Replace(":", ""));
			// Fractions are dropped, so 125.9 is sent as "125".
			stats.Add("online_time", Math.Floor(online_time).ToString());
			stats.Add("url", shopUrl);
			stats.Add("certificate_id", certificate_id);
			stats.Add("version", appVer);
            stats.Add("action", actType.ToString());
			
			ArrayList keys = new ArrayList();
			foreach(string key in stats.Keys)
			{
				keys.Add(key);
			}
			// Sorting fixes the order of both the query and the signed string, because Hashtable
			// enumeration order is not defined.
			keys.Sort();

            string url = "";
            string str4sign = "";
            foreach (string key in keys)
            {
                if (url != "")
                {
                    url += "&";
                }
                url += key + "=" + TextHelper.UrlEncode(stats[key].ToString());
                // A null shopUrl, certificate_id or appVer throws here on ToString.
                str4sign += stats[key].ToString();
            }
			
			url = statUrl + "?" + url + "&ac=" + TextHelper.MD5(str4sign + "YOUR_STAT_SIGN_KEY").ToLower();

			return url;
		}
	



	}
}
