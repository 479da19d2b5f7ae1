/*
 * Appends timestamped error and debug lines to a per-day text file under a configured directory,
 * and swallows any I/O failure so logging never throws to the caller. The public write methods
 * funnel into Write, which asks GetLogFile for the current day's path; GetLogFile creates the
 * directory and, when the day's file is new, writes a title header into it first. The Delay
 * variants throttle repeats: when logDistinct is set, a message that differs from the previous one
 * is written at once, and otherwise a write happens only after delaySeconds have passed since the
 * last write of that kind. Debug output, including separators, is dropped unless logDebug was set
 * at construction.
 */
using System;
using System.IO;

namespace SoldaNex.Log
{
    /// <summary>
    /// Level tag; GetAppLogTypeDescription turns it into the text that starts each written line.
    /// </summary>
    public enum AppLogType
    {
        ERROR, DEBUG
    }
    public interface IAppLog
    {
        void DelayWriteException(Exception ex, int delaySeconds, bool logDistinct);
        void DelayWriteDebug(string message, int delaySeconds, bool logDistinct);
        void WriteException(Exception ex);
        void WriteException(string prefix, Exception ex);//允许添加前缀
        void WriteDebug(string message);
        void WriteSeparator();
    }
    public class AppLog : IAppLog
    {
        private string _logTitle;
        private string _logpath;
        /// <summary>
        /// Same as the four-argument constructor with an empty file-name prefix.
        /// </summary>
        public AppLog(string logTitle, string logpath, bool logDebug)
            : this(logTitle, logpath, logDebug, "")
        {
        }

        private string _lastExceptionMessage = string.Empty;
        private string _lastDebugMessage = string.Empty;
        private bool _logDebug = false;
        private string _logFilePrefix = "";//日志文件名的前缀

        public AppLog(string logTitle, string logpath, bool logDebug, string logFilePrefix)
        {
            _logTitle = logTitle;
            _logpath = logpath;
            _logDebug = logDebug;
            _logFilePrefix = logFilePrefix;//允许修改文件名的前缀
        }

        /// <summary>
        /// These are static, so every AppLog instance shares the throttle times, while each
        /// instance keeps its own last-message fields.
        /// </summary>
        static DateTime _lastLogDebugTime = DateTime.MinValue;
        static DateTime _lastLogErrorTime = DateTime.MinValue;

        private static string GetAppLogTypeDescription(AppLogType type)
        {
            switch (type)
            {
                case AppLogType.ERROR:
                    return "ERROR";
                case AppLogType.DEBUG:
                    return "DEBUG";
                default:
                    return "";
            }
        }
        public virtual void DelayWriteException(Exception ex, int delaySeconds, bool logDistinct)
        {
            // With delaySeconds 60, the same message at 0s, 30s and 61s is written at 0s as new
            // text, skipped at 30s, and written at 61s because 61 > 60. Before any write the time
            // is MinValue, so the elapsed check passes on the first call even when logDistinct is
            // false.
            if (logDistinct && ex.Message != _lastExceptionMessage)
            {
                _lastExceptionMessage = ex.Message;
                _lastLogErrorTime = DateTime.Now;
                WriteException(ex);
            }
            else if ((DateTime.Now - _lastLogErrorTime).TotalSeconds > delaySeconds)
            {
                _lastLogErrorTime = DateTime.Now;
                WriteException(ex);
            }
        }
        public virtual void DelayWriteDebug(string message, int delaySeconds, bool logDistinct)
        {
            // Checked before the throttle, so while debug logging is off the last debug message
            // and time stay unchanged.
            if (_logDebug)
            {
                if (logDistinct && message != _lastDebugMessage)
                {
                    _lastDebugMessage = message;
                    _lastLogDebugTime = DateTime.Now;
                    WriteDebug(message);
                }
                else if ((DateTime.Now - _lastLogDebugTime).TotalSeconds > delaySeconds)
                {
                    _lastLogDebugTime = DateTime.Now;
                    WriteDebug(message);
                }
            }
        }
        /// <summary>
        /// 写异常日志
        /// </summary>
        public virtual void WriteException(Exception ex)
        {
            Write(AppLogType.ERROR, ex.Message + "\r\n" + ex.StackTrace);
        }
        //写异常日志 允许添加前缀
        public virtual void WriteException(string prefix, Exception ex)
        {
            Write(AppLogType.ERROR, prefix + ex.Message + "\r\n" + ex.StackTrace);
        }
        /// <summary>
        /// 写调试输出日志
        /// </summary>
        public virtual void WriteDebug(string message)
        {
            if (_logDebug)
            {
                Write(AppLogType.DEBUG, message);
            }
        }
        /// <summary>
        /// 写系统日志
        /// </summary>
        private void Write(AppLogType type, string message)
        {
            try
            {
                // GetLogFile runs inside the try, so a failure while creating the directory or the
                // header is swallowed too. The writer appends, and the line has the form "ERROR:
                // [local time] message".
                StreamWriter sw = new StreamWriter(GetLogFile(), true);
                sw.WriteLine(GetAppLogTypeDescription(type) + ": [" + DateTime.Now.ToString() + "] " + message);
                sw.Close();
            }
            catch
            {
                //捕捉异常，防止写记录时抛出异常终止应用
            }
        }

        //写分隔符
        public void WriteSeparator()
        {
            if (_logDebug)
            {
                try
                {
                    StreamWriter sw = new StreamWriter(GetLogFile(), true);
                    sw.WriteLine("--------------------------------------------------------------------------------------------------");
                    sw.Close();
                }
                catch
                {
                    //捕捉异常，防止写记录时抛出异常终止应用
                }
            }
        }
        private string GetLogFile()
        {
            if (!Directory.Exists(_logpath))
            {
                Directory.CreateDirectory(_logpath);
            }
            // The name is the prefix plus the local date as yyyyMMdd, so a new file starts each
            // day; with prefix "svc_" it is "svc_" followed by the eight-digit date and ".log".
            string fileName = Path.Combine(_logpath, _logFilePrefix + DateTime.Now.ToString("yyyyMMdd") + ".log");//日志文件加入前缀
            // A new file gets the title and an asterisk rule before its first entry.
            if (!File.Exists(fileName))
            {
                StreamWriter sw = new StreamWriter(fileName, true);
                sw.WriteLine(_logTitle);
                sw.WriteLine("**************************************************************************************************");
                sw.Close();
            }
            return fileName;
        }
    }
}
