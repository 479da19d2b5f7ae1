/*
 * Notify policy that hands out queued messages one at a time.
 */
using SoldaNex;

namespace SoldaNex.Reminder
{
	public class SingleNotifyPolicy : INotifyPolicy
	{
		public SingleNotifyPolicy() {
		}

		#region INotifyPolicy 成员

		public MessageItem[] GetNotifyMessages(MessageQueue msgQueue) {
			MessageItem[] ret = new MessageItem[1];
			// The returned array always has length one and holds whatever Pop gives back.
			ret[0] = msgQueue.Pop();
			return ret;
		}

		#endregion
	}
}
