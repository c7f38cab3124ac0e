using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 設備日志(寫入 LhLog 一般日志; 信息已帶類名)
    /// </summary>
    public static class Logging
    {
        /// <summary>
        /// 類名
        /// </summary>
        public static readonly string CLASS_NAME = "SOLRANIX.ZM.Device";

        /// <summary>
        /// 信息日志
        /// </summary>
        /// <param name="aMessage">日志內容</param>
        public static void Info(string aMessage)
        {
            LhLog.Info(LogType.CommonLog, CLASS_NAME, aMessage);
        }

        /// <summary>
        /// 錯誤日志
        /// </summary>
        /// <param name="aMessage">日志內容</param>
        public static void Error(string aMessage)
        {
            LhLog.Error(LogType.CommonLog, CLASS_NAME, aMessage);
        }
    }
}
