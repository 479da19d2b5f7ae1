/*
 * Starts the assistant. Main creates the log, hooks both unhandled-exception events and posts a
 * start statistic. It then runs MainForm until that form closes and finally posts an end statistic
 * with the session length in seconds. Each statistic is sent on its own thread, so a slow request
 * holds up neither startup nor exit, and failures are only logged.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

using SoldaNex.Log;
using SoldaNex.Biz;
using SoldaNex.NativeLib;
using SoldaNex.NetLib;
using DevComponents.DotNetBar;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 助理程序入口：日志、未处理异常和使用统计，主窗口为 MainForm。
	/// </summary>
	public class App
	{
		static IAppLog _log = null;

		static object _syncRoot = new Object();

		/// <summary>
		/// Application main entry.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// The log is created before the handlers are hooked, because LogException silently
			// drops entries while _log is null.
			_log = new AppLog(Assembly.GetExecutingAssembly().GetName().ToString(), System.IO.Path.Combine(Application.StartupPath, "log"), SysConfig.LogDebug);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

			DateTime oldTime = DateTime.Now;

			SubmitStat("", "", StatActionType.StartClient, 0);

			Application.Run(new MainForm());

			// The timer brackets Application.Run; for example, a 90-minute session reports 5400
			// seconds.
			TimeSpan stan = DateTime.Now - oldTime;
			SubmitStat("", "", StatActionType.EndClient, stan.TotalSeconds);
		}

		public static IAppLog GetAppLog()
		{
			return _log;
		}

		public static void LogException(string prefix, Exception e)
		{
			lock (_syncRoot)
			{
				// The lock serializes writes from the UI thread, statistic threads and the domain
				// handler. ThreadAbortException is never logged.
				if (_log != null && !(e is System.Threading.ThreadAbortException))
				{
					_log.WriteException(prefix, e);
				}
			}
		}

		public static void LogException(Exception e)
		{
			LogException("", e);
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// An exception object that is not an Exception is ignored.
			if (e.ExceptionObject is Exception)
			{
				LogException((Exception)e.ExceptionObject);
			}
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			LogException(e.Exception);
			// This handler covers the UI thread: it logs the error, shows its message and lets the
			// application keep running.
			MessageBoxEx.Show(e.Exception.Message, SysConfig.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private class StatClass
		{
			private string _statUrl;

			public StatClass(string certid, string shopUrl, StatActionType actType, double onlineTime)
			{
				// The URL is built on the calling thread, so the worker thread only performs the
				// request.
				_statUrl = ClientStat.CombineStatUrl(PlatformHelper.GetMac(), SysConfig.ClientStatUrl, StatClientType.assistant, Application.ProductVersion, certid, shopUrl, actType, onlineTime);
			}

			public void Run()
			{
				try
				{
					HttpSimulation http = new HttpSimulation(null);
					// The response is discarded. Catching here keeps an error from escaping the
					// worker thread, which would reach the domain handler and end the process.
					http.Get(this._statUrl, false, System.Text.Encoding.UTF8);
				}
				catch (Exception ep)
				{
					App.LogException(ep);
				}
			}
		}

		/// <summary>
		/// 在线统计，在单独的线程中提交
		/// </summary>
		public static void SubmitStat(string certid, string shopUrl, StatActionType actType, double onlineTime)
		{
			try
			{
				StatClass stat = new StatClass(certid, shopUrl, actType, onlineTime);
				// IsBackground is not set, so the thread is a foreground thread. The end statistic
				// can therefore keep the process alive after Main returns until its request
				// finishes.
				Thread thread = new Thread(new ThreadStart(stat.Run));
				thread.Start();
			}
			catch (Exception e)
			{
				App.LogException(e);
			}
		}
	}
}
