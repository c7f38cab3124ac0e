/*
 * Sends info, debug and error messages to LhLog's persistence log, always under the source name
 * "Logger". Entries therefore cannot be told apart by calling class.
 */
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Common
{
    /// <summary>
    /// 持久化层日志（写到 LhLog 的持久化日志）
    /// </summary>
    public static class Logger
    {
        public static void Info(string aMessage)
        {
            LhLog.Info(LogType.PersistenceLog, "Logger", aMessage);
        }

        public static void Debug(string aMessage)
        {
            LhLog.Debug(LogType.PersistenceLog, "Logger", aMessage);
        }

        public static void Error(string aMessage)
        {
            LhLog.Error(LogType.PersistenceLog, "Logger", aMessage);
        }
    }
}
