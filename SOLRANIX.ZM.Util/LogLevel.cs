namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// Severity of a log entry. Numbers do not rank severity: Error is zero, Debug one.
    /// </summary>
    public  enum  LogLevel
    {
        /// <summary>
        /// 普通错误
        /// </summary>
        Error = 0,

        /// <summary>
        /// 调试日志
        /// </summary>
        Debug = 1,

        /// <summary>
        /// 警告日志
        /// </summary>
        Warning = 2,

        /// <summary>
        /// 一般信息日志
        /// </summary>
        Info = 3
    }
}
