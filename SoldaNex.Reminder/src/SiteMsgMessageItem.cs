/*
 * Holds an in-site mail message: a MessageItem built from the shop ID, message type and config
 * row, plus a settable DateLine value.
 */
using System;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// SiteMsgMessageItem 的摘要说明。
	/// 站内信息件
	/// </summary>
	public class SiteMsgMessageItem : MessageItem
	{
		private DateTime _dateLine;

		public SiteMsgMessageItem(int shopId, MessageType msgType, SoldaNex.DB.ReminderDataSet.ConfigRow config)
			: base(shopId, msgType,  config)
		{
		}

		public DateTime DateLine
		{
			get{return _dateLine;}
			set{_dateLine = value;}
		}
	}
}
