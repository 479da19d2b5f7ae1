using System;
using System.Collections;
using System.Windows.Forms;
using SoldaNex.Task;
using SoldaNex.DB;
using SoldaNex.WebService.beldevan;

namespace SoldaNex.Reminder
{
	#region 自定义事件定义
	/// <summary>
	/// 监控检测事件的委托定义
	/// </summary>
	public delegate void MonitorCheckEventHandler(Monitor m, MonitorCheckEventArgs e);
	#endregion

	#region 自定义事件参数
	/// <summary>
	/// 网店监控检测事件参数
	/// </summary>
	public class MonitorCheckEventArgs : EventArgs
	{
		/// <summary>
		/// 网店ID
		/// </summary>
		private int _shopId;
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="shopId">网店ID</param>
		public MonitorCheckEventArgs(int shopId)
		{
			_shopId = shopId;
		}
		/// <summary>
		/// 网店ID
		/// </summary>
		public int ShopId
		{
			get
			{
				return _shopId;
			}
		}
	}
	#endregion

	/// <summary>
	/// Monitor 的摘要说明。
	/// 网店监控小任务
	/// </summary>
	public class Monitor
	{
		#region 定制的事件以及触发
		/// <summary>
		/// 监控检测事件
		/// </summary>
		public event MonitorCheckEventHandler MonitorCheck;
		#endregion

		#region 构造与变量定义

		/// <summary>
		/// 调度器列表
		/// </summary>
		private Hashtable _schdList = new Hashtable();
		/// <summary>
		/// 发送WEB服务请求时的最后错误信息表 (key为网店ID)
		/// </summary>
		private Hashtable _lasterrors = new Hashtable();
		/// <summary>
		/// (每个网店的)消息配置表
		/// </summary>
		private Hashtable _configs = new Hashtable();
		/// <summary>
		/// WEB服务引用
		/// </summary>
		private Hashtable _services = new Hashtable();
		/// <summary>
		/// 通知组件经理
		/// </summary>
		private Control _notifyContainer;

		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="notifyContainer">通知组件经理</param>
		public Monitor(Control notifyContainer)
		{
			// Every scheduler created in AddShop is given this control.
			_notifyContainer = notifyContainer;
		}
		#endregion

		/// <summary>
		/// 获取某网店(企业)的消息提醒配置
		/// </summary>
		/// <param name="shopId">网店ID</param>
		/// <returns>消息配置行</returns>
		public ReminderDataSet.ConfigRow GetConfig(int shopId)
		{
			if (_configs.ContainsKey(shopId))
				return (ReminderDataSet.ConfigRow)_configs[shopId];

			return null;
		}

		/// <summary>
		/// 获取某网店(企业)的WEB服务引用
		/// </summary>
		/// <param name="shopId">网店ID</param>
		/// <returns>WEB服务引用</returns>
		public shopexapiwsdlWse GetService(int shopId)
		{
			if (_services.Contains(shopId))
				return (shopexapiwsdlWse)_services[shopId];

			return null;
		}

		/// <summary>
		/// 监控队列中是否包含指定ID的网店?
		/// </summary>
		/// <param name="shopId">网店ID</param>
		/// <returns>true-包含; false-不包含</returns>
		public bool ContainsShop(int shopId)
		{
			return _schdList.ContainsKey(shopId);
		}

		/// <summary>
		/// 向监控队列中添加网店
		/// </summary>
		/// <param name="shopId">网店ID</param>
		/// <param name="configRow">网店(企业)消息配置</param>
		/// <param name="service">调用用的WEB服务</param>
		public void AddShop(int shopId, ReminderDataSet.ConfigRow configRow, shopexapiwsdlWse service)
		{
			// A duplicate shop ID is ignored, keeping the first config and service. Config and
			// service are stored before the scheduler because StartOne reads _configs for every
			// scheduled shop.
			if (!_schdList.ContainsKey(shopId))
			{
				_configs.Add(shopId, configRow);
				_services.Add(shopId, service);
				Scheduler sdl = new Scheduler(_notifyContainer, new TaskNotifyHandler(SchdulerTaskComplete), new TaskExceptionHandler(SchdulerTaskException));
				_schdList.Add(shopId, sdl);
			}
		}

		/// <summary>
		/// 从监控队列中删除网店
		/// </summary>
		/// <param name="shopId">网店ID</param>
		public void RemoveShop(int shopId)
		{
			// EndTask is not called here, so stop a running shop with StopOne before removing it.
			// Its last error entry is kept.
			if (_schdList.ContainsKey(shopId))
			{
				_schdList.Remove(shopId);
				_configs.Remove(shopId);
				_services.Remove(shopId);
			}
		}

		/// <summary>
		/// 全部网店启动监控
		/// </summary>
		public void StartAll()
		{
			// StartOne does not add or remove keys, so enumerating _schdList while starting is
			// allowed.
			foreach (int shopId in _schdList.Keys)
			{
				this.StartOne(shopId);
			}
		}

		/// <summary>
		/// 某一网店启动监控
		/// </summary>
		/// <param name="shopId">网店ID</param>
		public void StartOne(int shopId)
		{
			if (_schdList.ContainsKey(shopId))
			{
				Scheduler sdl = (Scheduler)_schdList[shopId];
				// Any running task is ended first, so calling this again restarts the shop with
				// the current config.
				if (sdl.TaskRunning)
					sdl.EndTask();
				ReminderDataSet.ConfigRow configRow = (ReminderDataSet.ConfigRow)_configs[shopId];
				// A null interval or timeout in the config falls back to the SysConfig defaults.
				sdl.BeginTaskInterval(new System.Threading.ThreadStart( new MainTaskClass(shopId, this).MainTask ),
					configRow.IsCheckIntervalSecondsNull() ? SysConfig.DefaultCheckIntervalSeconds : configRow.CheckIntervalSeconds,
					configRow.IsCheckTimeoutSecondsNull() ? SysConfig.DefaultCheckTimeoutSeconds : configRow.CheckTimeoutSeconds);
			}
		}

		/// <summary>
		/// 全部网店停止监控
		/// </summary>
		public void StopAll()
		{
			foreach (int shopId in _schdList.Keys)
			{
				this.StopOne(shopId);
			}
		}

		/// <summary>
		/// 某一网店停止监控
		/// </summary>
		/// <param name="shopId">网店ID</param>
		public void StopOne(int shopId)
		{
			// An unknown shop ID is ignored.
			if (_schdList.ContainsKey(shopId))
			{
				Scheduler sdl = (Scheduler)_schdList[shopId];
				sdl.EndTask();
			}
		}

		/// <summary>
		/// 某一网店是否处于监控状态?
		/// </summary>
		/// <param name="shopId">网店ID</param>
		/// <returns></returns>
		public bool IsMonitoring(int shopId)
		{
			if (_schdList.ContainsKey(shopId))
			{
				Scheduler sdl = (Scheduler)_schdList[shopId];
				// This reports DemonRunning, which is a different flag from the TaskRunning flag
				// checked in StartOne.
				return sdl.DemonRunning;
			}
			return false;
		}

		/// <summary>
		/// 设置发送WEB服务请求时的最后错误信息
		/// </summary>
		/// <param name="shopId">网店ID</param>
		/// <param name="errorMsg">最后错误信息</param>
		public void SetLastError(int shopId, string errorMsg)
		{
			// Only the most recent message per shop is kept.
			if (_lasterrors.Contains(shopId))
				_lasterrors[shopId] = errorMsg;
			else
				_lasterrors.Add(shopId, errorMsg);
		}

		/// <summary>
		/// 获取发送WEB服务请求时的最后错误信息
		/// </summary>
		/// <param name="shopId">网店ID</param>
		/// <returns>最后错误信息</returns>
		public string GetLastError(int shopId)
		{
			// A shop with no recorded error gets an empty string. A null errorMsg stored by
			// SetLastError would make ToString throw here.
			if (!_lasterrors.ContainsKey(shopId))
				return "";
			return _lasterrors[shopId].ToString();
		}
		#region 任务完成或失败后的回调函数
		/// <summary>
		/// 调度器任务异常时的回调函数
		/// </summary>
		private void SchdulerTaskException(Scheduler s, System.Threading.ThreadStart task, Exception ex)
		{
			// Exceptions are only logged, and the shop's scheduler stays registered.
			App.LogException(ex);
		}

		/// <summary>
		/// 调度器某一任务完成时的回调函数
		/// </summary>
		private void SchdulerTaskComplete(Scheduler s, System.Threading.ThreadStart task)
		{
		}
		#endregion
		#region 任务
		/// <summary>
		/// 任务体(检测新消息任务)
		/// </summary>
		private class MainTaskClass
		{
			/// <summary>
			/// Holds the shop ID for the task, because ThreadStart takes no arguments.
			/// </summary>
			private int _shopId;
			private Monitor _m;
			public MainTaskClass(int shopId, Monitor m)
			{
				_shopId = shopId;
				_m = m;
			}
			/// <summary>
			/// 检测新消息任务
			/// </summary>
			public void MainTask()
			{
				// With no subscribers, a tick does nothing.
				if (_m.MonitorCheck != null)
				{
					_m.MonitorCheck(_m, new MonitorCheckEventArgs(_shopId));
				}
			}
		}
		#endregion
	}
}
