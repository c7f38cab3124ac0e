namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 管理参数
    /// </summary>
    public static class ManagePara
    {
        /// <summary>
        /// 金额、汇率显示的小数位数
        /// </summary>
        public static int NumPointLen = 2;
    }
}
