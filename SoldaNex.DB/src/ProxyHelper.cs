/*
 * Builds a WebProxyConfig from a shop row's proxy columns and substitutes defaults where a column
 * is null.
 */
using System.Windows.Forms;
using System.Security.Cryptography;

using SoldaNex.NetLib;

namespace SoldaNex.DB
{
	/// <summary>
	/// Summary description for ProxyHelper.
	/// </summary>
	public class ProxyHelper
	{
		public ProxyHelper()
		{
		}

		/// <summary>
		/// Each column is checked with its Is...Null method first, because a typed row property
		/// throws on DBNull. The defaults are no proxy, an empty address, port 80, no login and
		/// empty credentials.
		/// </summary>
		public static WebProxyConfig GetProxyConfigFromDb(AssisDB.ShopRow shopRow)
		{
			WebProxyConfig pc = new WebProxyConfig();
			pc.UseProxy			= ( !shopRow.IsUseProxyNull() ? shopRow.UseProxy : false );
			pc.ProxyAddr		= ( !shopRow.IsProxyAddrNull() ? shopRow.ProxyAddr : "" );
			pc.ProxyPort		= ( !shopRow.IsProxyPortNull() ? shopRow.ProxyPort : 80 );
			pc.ProxyNeedLogin	= ( !shopRow.IsProxyNeedLoginNull() ? shopRow.ProxyNeedLogin : false );
			pc.ProxyLoginPassword	= ( !shopRow.IsProxyLoginPasswordNull() ? shopRow.ProxyLoginPassword : "" );
			pc.ProxyLoginName		= ( !shopRow.IsProxyLoginNameNull() ? shopRow.ProxyLoginName : "" );
			return pc;
		}

	}
}
