namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// Categories a log entry belongs to; values are explicit so each category keeps its number if
    /// members are added or reordered.
    /// </summary>
    public enum LogType
    {

        /// <summary>
        /// 一般日志
        /// </summary>
        CommonLog = 0,

        /// <summary>
        /// 支付日志
        /// </summary>
        PayLog = 1,

        /// <summary>
        /// 业务逻辑日志
        /// </summary>
        BllLog = 2,

        /// <summary>
        /// 买单专用日志
        /// </summary>
        CheckoutLog = 3,

        /// <summary>
        /// 持久化日志
        /// </summary>
        PersistenceLog=4,

        /// <summary>
        /// 系统日志（启动、初始化）
        /// </summary>
        System = 5
    }
}
