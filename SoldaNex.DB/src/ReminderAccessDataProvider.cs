/*
 * Reads and writes the Reminder's per-shop settings and messages through the inherited Fill, Save,
 * Run and Scalar helpers. Reads return a new ReminderDataSet. Saves match Config rows on ShopId
 * and Message rows on MsgId.
 */
using System;

namespace SoldaNex.DB
{
	/// <summary>
	/// The Reminder's store: per-shop watch settings and the messages they bring, in reminder.mdb.
	/// </summary>
	public class ReminderAccessDataProvider : AccessDataProvider,IReminderDataProvider
	{
		#region Interface IReminderDataProvider
		public ReminderDataSet GetConfig()
		{
			ReminderDataSet ds=new ReminderDataSet();
			Fill(ds,"Config","",0,0);
			return ds;
		}

		public ReminderDataSet GetConfigByShop(int shopId)
		{
			ReminderDataSet ds=new ReminderDataSet();
			Fill(ds,"Config"," where ShopId=?",0,0,shopId);
			return ds;
		}

		public void UpdateConfig(ReminderDataSet dsConfig)
		{
			Save(dsConfig.Config,false,"ShopId");
		}

		public void UpdateMessage(ReminderDataSet dsMsg)
		{
			Save(dsMsg.Tables["Message"],false,"MsgId");
		}

		public void SetMessageViewed(int msgId)
		{
			// The positional marks bind in order: true goes to Viewed and msgId to MsgId.
			Run("update Message set Viewed=? where MsgId=?",true,msgId);
		}

		public int GetLastInsertMessageId()
		{
			// This is the largest MsgId stored, so it names the newest message only if ids rise
			// with each insert.
			return Convert.ToInt32(Scalar("select max(MsgId) from Message"));
		}
		#endregion
	}
}
