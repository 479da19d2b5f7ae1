/*
 * Starts the reminder client: Main creates the shared log, routes unhandled and UI-thread
 * exceptions to it, reports a start event, runs a topmost MainForm until it closes, then reports
 * an end event with the session length in seconds. Exception logging goes through LogException,
 * which holds a lock and first deletes old R_ log files when more than a day has passed since the
 * last sweep. SubmitStat sends usage reports as an HTTP GET on a new thread.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO ;
using System.Threading;


using SoldaNex;
using SoldaNex.Log ;
using SoldaNex.Biz;
using SoldaNex.NativeLib;
using SoldaNex.NetLib;



namespace SoldaNex.Reminder 
{
	/// <summary>
	/// Basic class of the application.
	/// </summary>
	public class App
	{
		static IAppLog _log = null;
		/// <summary>
		/// MinValue makes the first logged exception start a log sweep.
		/// </summary>
		static DateTime _lastCleanLogTime = DateTime.MinValue;

		static object _syncRoot = new Object();

		/// <summary>
		/// Application main entry.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// The log is created before the handlers are attached because LogException ignores
			// calls while _log is null.
			_log = new AppLog(Assembly.GetExecutingAssembly().GetName().ToString(), System.IO.Path.Combine(Application.StartupPath,"log"), SysConfig.LogDebug, "R_");
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

			DateTime oldTime = DateTime.Now ;

			SubmitStat("", "", StatActionType.StartClient, 0);

			MainForm frm = new MainForm();
			frm.TopLevel = true;
			frm.TopMost = true;
			Application.Run(frm) ;

			// Measured from before the start report to after the form closes, so it covers the
			// whole session.
			TimeSpan stan = DateTime.Now - oldTime ;
			SubmitStat("", "", SoldaNex.Biz.StatActionType.EndClient, stan.TotalSeconds );
		}

		public static string GetLogFile()
		{
			return System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath,"log"), "R_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
		}

		public static IAppLog GetAppLog()
		{
			return _log;
		}

		public static void LogException(string prefix, Exception e)
		{
			lock(_syncRoot)
			{
				if(_log!=null && !(e is System.Threading.ThreadAbortException))
				{
					try
					{
						// Sweep errors are swallowed so that the exception itself is still
						// written.
						TimeSpan ts = DateTime.Now - _lastCleanLogTime;
						if(ts.TotalHours > 24)
						{
							CleanLogs();
						}
					}
					catch
					{
					
					}
					_log.WriteException(prefix, e);
				}
			}
		}

		public static void LogException(Exception e)
		{
			LogException("", e);	
		}

		public static void CleanLogs()
		{
			// The time is stamped before scanning, so a failed sweep is not retried until another
			// day has passed.
			_lastCleanLogTime = DateTime.Now;
			string strLogPath = Path.Combine(Application.StartupPath, "log");
			if(Directory.Exists(strLogPath))
			{
				DateTime dt = DateTime.Now - new TimeSpan(SysConfig.RemainSysLogDays,0,0,0);
				string strCmpDt = dt.ToString("yyyyMMdd");
				foreach(string strLog in Directory.GetFiles(strLogPath, "R_*.log"))
				{
					string strFileName = Path.GetFileName(strLog);
					// A name of the form R_yyyyMMdd.log is 14 characters long, so Substring(2, 8)
					// yields the eight-digit date, and digit strings of equal width compare in
					// date order.
					string strLogDt = strFileName.Substring(2, strFileName.Length - 6);
					if(strLogDt.CompareTo(strCmpDt) < 0)
					{
						try
						{
							File.Delete(strLog);
						}
						catch
						{}
					}
				}

			}
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if(e.ExceptionObject is Exception)
			{
				Exception exObj = e.ExceptionObject as Exception ;
				LogException(exObj);
			}
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			LogException(e.Exception);
			MessageBox.Show(ErrorHelper.TransMessage(e.Exception.Message), AppInfo.Caption , MessageBoxButtons.OK, MessageBoxIcon.Error ) ;
		}	
		
		public static void DoSystemPerformance()
		{
			GC.Collect() ;
		}

		private class StatClass
		{
			private string _statUrl;

			public StatClass(string certid, string shopUrl, SoldaNex.Biz.StatActionType actType, double onlineTime)
			{
				// The URL is built on the calling thread; Run only sends the request.
				_statUrl = ClientStat.CombineStatUrl(PlatformHelper.GetMac(), SysConfig.ClientStatUrl, StatClientType.Reminder, Application.ProductVersion, certid, shopUrl, actType, onlineTime);
			}

			public void Run()
			{
				try
				{
					HttpSimulation http = new HttpSimulation(null);
					http.Get(this._statUrl, false, System.Text.Encoding.UTF8);
				}
				catch(Exception ep)
				{
					App.LogException(ep);
				}
			}
		}

		public static void SubmitStat(string certid, string shopUrl, SoldaNex.Biz.StatActionType actType, double onlineTime)
		{
			try
			{
				StatClass stat = new StatClass(certid, shopUrl, actType, onlineTime);
				// Each report gets its own thread, and failures inside Run are logged there and
				// never reach the caller.
				Thread thread = new Thread(new ThreadStart(stat.Run));
				thread.Start();
			}
			catch(Exception e)
			{
				App.LogException(e);
			}
		}
	}
}
