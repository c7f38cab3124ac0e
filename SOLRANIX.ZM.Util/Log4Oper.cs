/*
 * Sets up one log4net logger per LogType in code, with no config file, and forwards messages to it
 * at the requested level. The constructor attaches a daily rolling UTF-8 file appender only when
 * the logger has none. So building a second instance for the same category reuses the existing
 * setup.
 */
using System;
using SOLRANIX.ZM.Util;
using log4net;
using log4net.Core;
using Level = log4net.Core.Level;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// Wraps one log4net ILog chosen by LogType.
    /// </summary>
    public class Log4Oper
    {
        private ILog mLog;

        /// <summary>
        /// 日志目录（运行目录下的 Log，PosInit 建立）
        /// </summary>
        public static readonly string LOG_DIR = System.IO.Path.GetFullPath("Log");

        /// <summary>
        /// 每个日志类别一个按日期滚动的文件：Log/类别.log
        /// </summary>
        public Log4Oper(LogType aLogType)
        {
            // The logger is named after the enum value, for example "PayLog", in this assembly's
            // repository.
            mLog = LogManager.GetLogger(typeof(Log4Oper).Assembly, aLogType.ToString());
            log4net.Repository.Hierarchy.Logger tLogger = (log4net.Repository.Hierarchy.Logger)mLog.Logger;
            // Setup is skipped when appenders already exist, so events are not written twice to
            // the same file.
            if (tLogger.Appenders.Count == 0)
            {
                log4net.Layout.PatternLayout tLayout = new log4net.Layout.PatternLayout("%date [%thread] %-5level %message%newline%exception");
                tLayout.ActivateOptions();

                log4net.Appender.RollingFileAppender tAppender = new log4net.Appender.RollingFileAppender();
                // An example is Log/PayLog.log. With Date rolling, files from earlier days get a
                // yyyyMMdd suffix.
                tAppender.File = System.IO.Path.Combine(LOG_DIR, aLogType.ToString() + ".log");
                tAppender.AppendToFile = true;
                tAppender.RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Date;
                tAppender.DatePattern = "yyyyMMdd";
                tAppender.Encoding = System.Text.Encoding.UTF8;
                // MinimalLock opens the file only for each write, so other processes can write to
                // it between events.
                tAppender.LockingModel = new log4net.Appender.FileAppender.MinimalLock();
                tAppender.Layout = tLayout;
                tAppender.ActivateOptions();

                tLogger.AddAppender(tAppender);
                tLogger.Level = Level.All;
                // Turning off additivity keeps these events away from any root appenders.
                tLogger.Additivity = false;
                tLogger.Repository.Configured = true;
            }
        }

        public void WriteLog(LogLevel logLevel, String message, Exception ex)
        {
            switch (logLevel)
            {
                case LogLevel.Error:
                    mLog.Error(message, ex);
                    break;
                case LogLevel.Warning:
                    mLog.Warn(message, ex);
                    break;
                case LogLevel.Info:
                    mLog.Info(message, ex);
                    break;
                // LogLevel.Debug and any other value are logged at Debug.
                default:
                    mLog.Debug(message, ex);
                    break;
            }
        }
    }
}
