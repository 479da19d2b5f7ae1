/*
 * Holds a product comment message: a MessageItem built from the shop ID, message type and config
 * row, adding only a settable creation time.
 */
using System;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// GoodsCommentMessageItem 的摘要说明。
	/// 产品评论消息
	/// </summary>
	public class GoodsCommentMessageItem : MessageItem
	{
		private DateTime _createTime;

		public GoodsCommentMessageItem(int shopId, MessageType msgType, SoldaNex.DB.ReminderDataSet.ConfigRow config)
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
