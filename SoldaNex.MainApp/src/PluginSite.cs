/*
 * Exposes the application's shop, article and assistant data managers, its log and its system
 * configuration to plugins, each member forwarding to the matching static accessor.
 */
using SoldaNex.DB;
using SoldaNex.Log;
using SoldaNex.Plugin;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 插件取得的助理环境：数据管理、日志和程序配置
	/// </summary>
	public class PluginSite : IPluginSite, IConfigStorage
	{
		public ShopDataManager SDM(int shopId)
		{
			return DataManager.SDM(shopId);
		}

		public ArticleDataManager ArticleDM(int shopId)
		{
			return DataManager.ArticleDM(shopId);
		}

		public AssisDataManager ADM()
		{
			return DataManager.ADM;
		}

		public IAppLog GetAppLog()
		{
			return App.GetAppLog();
		}

		/// <summary>
		/// The site serves as its own configuration store, passing reads and writes straight to
		/// SysConfig.
		/// </summary>
		public IConfigStorage GetConfigStorage()
		{
			return this;
		}

		public string GetConfig(string key)
		{
			return SysConfig.GetConfig(key);
		}

		public void SetConfig(string key, string value)
		{
			SysConfig.SetConfig(key, value);
		}
	}
}
