namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 公共常量
    /// </summary>
    public static class ZmConstant
    {
        /// <summary>选择结果：是</summary>
        public const int COMMON_RESULT_INT_YES = 1;
        /// <summary>选择结果：否</summary>
        public const int COMMON_RESULT_INT_NO = 0;
    }
}
