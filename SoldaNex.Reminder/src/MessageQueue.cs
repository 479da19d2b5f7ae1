using System.Collections;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// MessageQueue 的摘要说明。
	/// 消息队列
	/// </summary>
	public class MessageQueue
	{
		#region 构造和基本类成员
		/// <summary>
		/// 消息队列
		/// </summary>
		private Queue _q = Queue.Synchronized(new Queue());
		public MessageQueue()
		{
		}
		#endregion

		public int Count
		{
			get
			{
				return _q.Count;
			}
		}

		/// <summary>
		/// 队列压入新消息
		/// </summary>
		/// <param name="msg">消息</param>
		public void Push(MessageItem msg)
		{
			_q.Enqueue(msg);
		}

		/// <summary>
		/// 队列弹出最早消息
		/// </summary>
		/// <returns>消息</returns>
		public MessageItem Pop()
		{
			// Returns the oldest message first and throws InvalidOperationException on an empty
			// queue, so check Count before calling.
			return (MessageItem)_q.Dequeue();
		}

		/// <summary>
		/// 队列顶消息
		/// </summary>
		/// <returns>消息</returns>
		public MessageItem Peek()
		{
			// Also throws on an empty queue, and leaves the message in place.
			return (MessageItem)_q.Peek();
		}
	}
}
