namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 設備錯誤信息(非 SUCCESS 時即為顯示給收銀員的信息)
    /// </summary>
    public static class ErrorCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const string SUCCESS = "0";

        /// <summary>
        /// 電子秤端口打開失敗
        /// </summary>
        public const string OF_WEIGHING_DEVICE_ERROR_CONFIG = "电子秤连接失败，请检查电子秤及端口设置";

        /// <summary>
        /// 電子秤參數未設置或啟動失敗
        /// </summary>
        public const string OF_WEIGHING_DEVICE_ERROR_GRAPH_SET_START_FAILED = "电子秤参数未设置或电子秤启动失败";

        /// <summary>
        /// DJ-PS1 清零失敗
        /// </summary>
        public const string OF_WEIGHING_DEVICE_ERROR_CONFIG_PS_ONE_ZERO_CLEAR_FAILED = "电子秤清零失败";
    }
}
