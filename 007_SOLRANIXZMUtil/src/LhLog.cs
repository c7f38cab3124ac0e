using System;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 日志写入
    /// </summary>
    public class LhLog
    {
        private static Log4Oper mCommonLog;
        private static Log4Oper mPayLog;
        private static Log4Oper mBllLog;
        private static Log4Oper mCheckoutLog;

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
        }

        /// <summary>
        /// The ex parameter is optional, so callers can log a plain message without an exception.
        /// </summary>
        public static void Error(LogType aLogType, string aClassName, string aMessage, Exception ex = null)
        {
        }

        public static void Warning(LogType aLogType, string aClassName, string aMessage, Exception ex = null)
        {
        }

        public static void Info(LogType aLogType, string aClassName, string aMessage, Exception ex = null)
        {
        }

        public static void Debug(LogType aLogType, string aClassName, string aMessage, Exception ex = null)
        {
        }

        private static string FormatMessage(string aClassName, string aMessage)
        {
            return null;
        }
    }
}
