/*
 * Fills a config row with defaults for one shop: every receive flag on, the default check
 * interval, the "default" sound, and not disabled.
 */
using SoldaNex.DB;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// ReminderConfigHelper 的摘要说明。
	/// 消息提醒配置辅助读取和设置类
	/// </summary>
	public class ReminderConfigHelper
	{
		public ReminderConfigHelper()
		{
		}

		/// <summary>
		/// 初始化消息配置
		/// </summary>
		/// <param name="cr">消息配置行对象</param>
		/// <param name="shopId">网店ID</param>
		public static void InitConfigRow(ReminderDataSet.ConfigRow cr, int shopId)
		{
			cr.ShopId = shopId;
			cr.RecNewOrder = true;
			cr.RecOrderAct = true;
			cr.RecBuyAsk = true;
			cr.RecShopBBS = true;
			cr.RecGoodsDiscuss = true;
			cr.RecSiteMsg = true;
			// CheckTimeoutSeconds is not set here, so while it stays null Monitor.StartOne uses
			// the system default timeout.
			cr.CheckIntervalSeconds = SysConfig.DefaultCheckIntervalSeconds;
			cr.NotifySound = "default";
			cr.Disabled = false;
		}
	}
}
