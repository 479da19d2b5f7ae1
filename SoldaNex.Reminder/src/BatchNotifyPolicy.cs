/*
 * Drains the entire message queue at once, popping every item into an array in pop order so that
 * all pending messages are notified together.
 */
using System.Collections;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// Summary description for BatchNotifyPolicy.
	/// </summary>
	public class BatchNotifyPolicy: INotifyPolicy
	{
		public BatchNotifyPolicy()
		{
		}

		#region INotifyPolicy 成员

		public MessageItem[] GetNotifyMessages(MessageQueue msgQueue)
		{
			ArrayList msgs = new ArrayList();
			while(msgQueue.Count > 0)
			{
				msgs.Add(msgQueue.Pop());
			}
			return (MessageItem[])msgs.ToArray(typeof(MessageItem));
		}

		#endregion

	}
}
