using SoldaNex.DB;
using SoldaNex.WebService.beldevan;

namespace SoldaNex.Reminder
{
    /// <summary>
    /// Checks one shop's service with the shared config row, saves what it finds through store and
    /// pushes it onto msgQueue.
    /// </summary>
    public interface IMessageCheck
	{
		/// <summary>
		/// 进行信息检查
		/// </summary>
		/// <param name="configRow"></param>
		/// <param name="shopRow"></param>
		/// <param name="service"></param>
		/// <param name="msgQueue"></param>
		void Check(SoldaNex.DB.ReminderDataSet.ConfigRow configRow, SoldaNex.DB.AssisDB.ShopRow shopRow, shopexapiwsdlWse service, MessageQueue msgQueue, IDataStore store);
	}

	/// <summary>
	/// Decides which queued messages are shown now; each call removes them from the queue.
	/// </summary>
	public interface INotifyPolicy
	{
		/// <summary>
		/// 从消息队列中获取应该马上提示的消息项
		/// </summary>
		/// <param name="msgQueue"></param>
		/// <returns></returns>
		MessageItem[] GetNotifyMessages(MessageQueue msgQueue);
	}

	/// <summary>
	/// 数据存取器的统一接口
	/// </summary>
	public interface IDataStore
	{
		/// <summary>
		/// 保存消息项到存储器中, 并返回主键(如果有的话)
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		int SaveMessage(MessageItem msg);
	}
}
