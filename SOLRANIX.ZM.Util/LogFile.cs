/*
 * Writes error messages to LhLog's common log under a source name.
 */
using System;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 错误日志写入（写到 LhLog 的一般日志）
    /// </summary>
    public static class LogFile
    {
        /// <summary>
        /// 写错误信息
        /// </summary>
        public static void WriteError(string aMessage)
        {
            // Logs under the fixed source name "LogFile", so the calling class is not recorded.
            LhLog.Error(LogType.CommonLog, "LogFile", aMessage);
        }

        /// <summary>
        /// 写错误信息（类名、方法名、信息）
        /// </summary>
        public static void WriteError(string aClassName, string aMethodName, string aMessage)
        {
            // The method name is prefixed to the text: ("Dao", "Load", "failed") logs "Load:
            // failed" under Dao.
            LhLog.Error(LogType.CommonLog, aClassName, aMethodName + ": " + aMessage);
        }
    }
}
