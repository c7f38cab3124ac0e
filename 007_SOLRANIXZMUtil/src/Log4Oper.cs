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

        public Log4Oper(LogType aLogType)
        {
        }

        public void WriteLog(LogLevel logLevel, String message, Exception ex)
        {
        }
    }
}
