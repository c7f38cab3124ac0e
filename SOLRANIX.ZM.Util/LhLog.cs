/*
 * Routes log calls to one of six per-category Log4Oper instances and prefixes each message with
 * the caller's class name. The static constructor builds every instance up front, and GetLog picks
 * one by LogType. The four public methods differ only in the LogLevel they pass to
 * Log4Oper.WriteLog.
 */
using System;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 日志写入
    /// </summary>
    public class LhLog
    {
        /// <summary>
        /// Each field holds one category's logger. The fields are set only by the static
        /// constructor and read only by GetLog.
        /// </summary>
        private static Log4Oper mCommonLog;
        private static Log4Oper mPayLog;
        private static Log4Oper mBllLog;
        private static Log4Oper mCheckoutLog;
        private static Log4Oper mPersistenceLog;
        private static Log4Oper mSystemLog;

        /// <summary>
        /// The static constructor runs once, before the first use of any LhLog member. Each LogType
        /// then shares one Log4Oper for the whole process.
        /// </summary>
        static LhLog()
        {
            mCommonLog = new Log4Oper(LogType.CommonLog);
            mPayLog = new Log4Oper(LogType.PayLog);
            mBllLog = new Log4Oper(LogType.BllLog);
            mCheckoutLog = new Log4Oper(LogType.CheckoutLog);
            mPersistenceLog = new Log4Oper(LogType.PersistenceLog);
            mSystemLog = new Log4Oper(LogType.System);
        }

        /// <summary>
        /// 按日志类别取得日志对象
        /// </summary>
        private static Log4Oper GetLog(LogType aLogType)
        {
            switch (aLogType)
            {
                case LogType.PayLog:
                    return mPayLog;
                case LogType.BllLog:
                    return mBllLog;
                case LogType.CheckoutLog:
                    return mCheckoutLog;
                case LogType.PersistenceLog:
                    return mPersistenceLog;
                case LogType.System:
                    return mSystemLog;
                // CommonLog and any LogType value not listed above both go to the common log.
                default:
                    return mCommonLog;
            }
        }

        /// <summary>
        /// The ex parameter is optional, so callers can log a plain message without an exception.
        /// </summary>
        public static void Error(LogType aLogType, string aClassName, string aMessage, Exception ex = null)
        {
            // ex may be null, and it is passed to Log4Oper along with the formatted message.
            GetLog(aLogType).WriteLog(LogLevel.Error, FormatMessage(aClassName, aMessage), ex);
        }

        /// <summary>
        /// Warning follows the same path as Error at its own level, and Info and Debug below work
        /// the same way.
        /// </summary>
        public static void Warning(LogType aLogType, string aClassName, string aMessage, Exception ex = null)
        {
            GetLog(aLogType).WriteLog(LogLevel.Warning, FormatMessage(aClassName, aMessage), ex);
        }

        public static void Info(LogType aLogType, string aClassName, string aMessage, Exception ex = null)
        {
            GetLog(aLogType).WriteLog(LogLevel.Info, FormatMessage(aClassName, aMessage), ex);
        }

        public static void Debug(LogType aLogType, string aClassName, string aMessage, Exception ex = null)
        {
            GetLog(aLogType).WriteLog(LogLevel.Debug, FormatMessage(aClassName, aMessage), ex);
        }

        private static string FormatMessage(string aClassName, string aMessage)
        {
            // Class "LHIniFile" with message "SetLocalSysParam" gives "[LHIniFile]
            // SetLocalSysParam".
            return "[" + aClassName + "] " + aMessage;
        }
    }
}
