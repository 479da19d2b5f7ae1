/*
 * Numeric message categories; Unknown is zero and the others count up from 1.
 */
namespace SoldaNex.Reminder
{
	/// <summary>
	/// 消息的类型
	/// </summary>
	public enum MessageType : int
	{
		Unknown = 0,
		NewOrder = 1,
		ShopBBS = 2,
		BuyAsk = 3,
		GoodsComment = 4,
		SiteMsg = 5,
	}
}
