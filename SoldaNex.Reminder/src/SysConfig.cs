/*
 * Central application settings. Each property reads a key from the .config file beside the
 * executable and falls back to a fixed default when that key is absent. Directory and file
 * defaults are built under the startup path. The setters write back through the same AppConfig
 * object, and Reload re-reads it. Embedded resources are opened by name from the running assembly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SoldaNex.TypeLib;

namespace SoldaNex.Reminder
{
	public class SysConfig
	{
		public static string AppName = "ShopEx小信使 3.2";

		/// <summary>
		/// Created once when the type is first used. Every getter below reads through this single
		/// instance.
		/// </summary>
		private static AppConfig appConfig = new AppConfig(Application.ExecutablePath + ".config");

        /// <summary>
        /// Three plain static strings that start empty. Nothing in this class reads or sets them.
        /// </summary>
        public static string TaskConfigVersion = "";        //当前任务配置的版本
        public static string TaskConfigFileUrl = "";        //任务配置的URL，没有就为空
        public static string TaskConfigFileCRC = "";        //任务配置的版本

		#region 提醒工具的URL
		/// <summary>
		/// 小助手的更新信息URL
		/// </summary>
		public static string ReminderUpdateInfoUrl {
			get {
				if (appConfig["ReminderUpdateInfoUrl"] != null)
					return appConfig["ReminderUpdateInfoUrl"];
				return "http://update.example/version/program/";
			}
		}

		/// <summary>
		/// 小助手的黄页URL
		/// </summary>
		public static string ReminderADUrl {
			get {
				if (appConfig["ReminderADUrl"] != null)
					return appConfig["ReminderADUrl"];
				return "http://update.example/version/program/";
			}
		}
		#endregion

		#region 提醒工具的各种相关目录
		/// <summary>
		/// 小助手的模版文件存放目录
		/// </summary>
		public static string ShopDataTemplateDir {
			get {
				if (appConfig["ShopDataTemplateDir"] != null)
					return appConfig["ShopDataTemplateDir"];
				return Path.Combine(Application.StartupPath, "template");
			}
			set {
				// Saving goes through the shared config object, so later reads of
				// ShopDataTemplateDir go through it too.
				appConfig.Save("ShopDataTemplateDir", value, true, true);
			}
		}

		/// <summary>
		/// 小助手的各种数据文件存放目录
		/// </summary>
		public static string ShopDataDir {
			get {
				if (appConfig["ShopDataDir"] != null)
					return appConfig["ShopDataDir"];
				return Path.Combine(Application.StartupPath, "shop");
			}
			set {
				appConfig.Save("ShopDataDir", value, true, true);
			}
		}
		#endregion
		
		/// <summary>
		/// 小助手的配置文件存放目录
		/// </summary>
		public static string ConfigPath {
			get {
				if (appConfig["ConfigPath"] != null)
					return appConfig["ConfigPath"];
				return Path.Combine(Application.StartupPath, "config");
			}
		}

		public static bool LogDebug {
			get {
				// True only when the key exists and parses as true. A missing key or an unparsable
				// value both give false.
				return (appConfig["LogDebug"] != null && ConvertHelper.ParseBool(appConfig["LogDebug"], false));
			}
		}

		/// <summary>
		/// 小助手的临时文件存放目录
		/// </summary>
		public static string ReminderTempDir {
			get {
				if (appConfig["ReminderTempDir"] != null)
					return appConfig["ReminderTempDir"];
				return Path.Combine(Application.StartupPath, "temp");
			}
		}

		#region 个人设置使用的数据文件的路径
		/// <summary>
		/// 小助手的个人设置库文件
		/// </summary>
		public static string AssisDataFile {
			get {
				if (appConfig["AssisDataFile"] != null)
					return appConfig["AssisDataFile"];
				return Path.Combine(Application.StartupPath, "assis.mdb");
			}
		}

		/// <summary>
		/// 小助手的信息提醒日志文件
		/// </summary>
		public static string ReminderDataFile {
			get {
				if (appConfig["ReminderDataFile"] != null)
					return appConfig["ReminderDataFile"];
				return Path.Combine(Application.StartupPath, "reminder.mdb");
			}
		}
		#endregion

		#region 信息提醒器的配置
		/// <summary>
		/// 小助手检测新信息的缺省时间间隔, 秒
		/// </summary>
		public static int DefaultCheckIntervalSeconds {
			get {
				if (appConfig["DefaultCheckIntervalSeconds"] != null)
					return ConvertHelper.ParseInt(appConfig["DefaultCheckIntervalSeconds"], 30);
				return 30;
			}
		}

		/// <summary>
		/// 小助手检测新信息的缺省超时时间, 秒, 这是公用的了(除了何时启动检查)
		/// </summary>
		public static int DefaultCheckTimeoutSeconds {
			get {
				if (appConfig["DefaultCheckTimeoutSeconds"] != null)
					return ConvertHelper.ParseInt(appConfig["DefaultCheckTimeoutSeconds"], 0);
				return 0;
			}
		}

		/// <summary>
		/// 查到新消息后的缺省提醒声音
		/// </summary>
		public static string DefaultNotifySound {
			get {
				if (appConfig["DefaultNotifySound"] != null)
					return appConfig["DefaultNotifySound"];
				return Path.Combine(Application.StartupPath, "notify.wav");
			}
		}
		#endregion

		#region 消息提示相关的配置
		/// <summary>
		/// 查看消息是否过期的时间
		/// </summary>
		public static int NotifyMessageCheckIntervalSeconds {
			get {
				if (appConfig["NotifyMessageCheckIntervalSeconds"] != null)
					return ConvertHelper.ParseInt(appConfig["NotifyMessageCheckIntervalSeconds"], 3);
				return 3;
			}
		}

		/// <summary>
		/// 提醒处理策略的名称
		/// </summary>
		public static string NotifyPolicy {
			get {
				if (appConfig["NotifyPolicy"] != null)
					return appConfig["NotifyPolicy"];
				// "Single" is the default policy name when no setting is stored.
				return "Single";
			}
			set {
				appConfig.Save("NotifyPolicy", value, true, true);
			}
		}

		/// <summary>
		/// 提醒显示风格的名称
		/// </summary>
		public static string NotifyStyle {
			get {
				if (appConfig["NotifyStyle"] != null)
					return appConfig["NotifyStyle"];
				return "MSN";
			}
			set {
				appConfig.Save("NotifyStyle", value, true, true);
			}
		}
		#endregion

		#region 消息处理器类的配置
		/// <summary>
		/// 消息检测器类的时间间隔
		/// </summary>
		public static int InspectorCheckIntervalMilliseconds {
			get {
				if (appConfig["InspectorCheckIntervalMilliseconds"] != null)
					return ConvertHelper.ParseInt(appConfig["InspectorCheckIntervalMilliseconds"], 500);
				return 500;
			}
		}
		#endregion

		#region 日志相关
		/// <summary>
		/// 本地日志保留天数
		/// </summary>
		public static int RemainSysLogDays {
			get {
				if (appConfig["RemainSysLogDays"] != null)
					return ConvertHelper.ParseInt(appConfig["RemainSysLogDays"], 7);
				return 7;
			}
		}

		public static string ClientStatUrl {
			get {
				if (appConfig["ClientStatUrl"] != null)
					return appConfig["ClientStatUrl"];
				return "http://service.example/class.client.php";
			}
		}
		#endregion

		public static Stream GetResFileStream(string filename) {
			Assembly asm = Assembly.GetExecutingAssembly();
			// The resource name is built as "SoldaNex.Reminder.res." plus the file name. For
			// example, "notify.wav" looks up "SoldaNex.Reminder.res.notify.wav".
			// GetManifestResourceStream returns null when no resource has that name.
			return asm.GetManifestResourceStream("SoldaNex.Reminder.res." + filename);
		}

        public static void Reload()
        {
            // Re-reads the shared config object. The getters read through it on every access, so
            // later reads go through the reloaded instance.
            appConfig.Reload();
        }
	}
}
