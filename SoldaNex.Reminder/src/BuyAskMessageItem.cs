/*
 * Holds a purchase inquiry message: a MessageItem built from the shop ID, message type and config
 * row, plus a settable creation time.
 */
using System;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// BuyAskMessageItem 的摘要说明。
	/// 购买咨询消息
	/// </summary>
	public class BuyAskMessageItem : MessageItem
	{
		private DateTime _createTime;

		public BuyAskMessageItem(int shopId, MessageType msgType, SoldaNex.DB.ReminderDataSet.ConfigRow config)
			: base(shopId, msgType,  config)
		{
		}
		
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			get{return _createTime;}
			set{_createTime = value;}
		}
	}
}
