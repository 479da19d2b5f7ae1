/*
 * Holds a shop BBS message: a MessageItem built from the shop ID, message type and config row,
 * plus a settable DateLine value.
 */
using System;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// ShopBBSMessageItem 的摘要说明。
	/// 网店BBS消息
	/// </summary>
	public class ShopBBSMessageItem : MessageItem
	{
		private DateTime _dateLine;

		public ShopBBSMessageItem(int shopId, MessageType msgType, SoldaNex.DB.ReminderDataSet.ConfigRow config)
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
