using System;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// NotifyPolicyFactory 的摘要说明。
	/// 
	/// 通知策略工厂类:
	/// 根据策略类型的不同，生成相应的通知策略类
	/// </summary>
	public class NotifyPolicyFactory
	{
		#region 构造
		public NotifyPolicyFactory()
		{
		}
		#endregion

		#region 工厂方法
		/// <summary>
		/// 根据策略类型，生成相应的通知策略类
		/// </summary>
		/// <param name="policy">策略类型</param>
		/// <returns>通知策略</returns>
		public static INotifyPolicy GetNotifyPolicy(string policy)
		{
			// A null policy throws NullReferenceException. Matching is case-insensitive, and any
			// unknown value falls back to the single-message policy.
			switch(policy.ToUpper())
			{
				case "BATCH"://每次提醒多条消息的策略
					return new BatchNotifyPolicy();

				case "SINGLE"://每次只提醒一条最早来的消息的策略
				default:
					return new SingleNotifyPolicy();
			}
		}
		#endregion
	}
}
