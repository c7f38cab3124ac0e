namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 程序提示信息
    /// </summary>
    public static class AppMessage
    {
        /// <summary>
        /// 数据库连接失败
        /// </summary>
        public const string MSG0005 = "连接总部数据库失败！";

        /// <summary>
        /// 会员卡未激活
        /// </summary>
        public const string MSG0515 = "该会员卡无效（未激活）！";

        /// <summary>
        /// 会员卡已挂失
        /// </summary>
        public const string MSG0516 = "该会员卡已暂停使用（挂失）！";

        /// <summary>
        /// 会员卡已过期
        /// </summary>
        public const string MSG0517 = "该会员卡已过期！";

        /// <summary>
        /// 会员卡在黑名单中
        /// </summary>
        public const string MSG0532 = "该会员卡已列入黑名单！";
    }
}
