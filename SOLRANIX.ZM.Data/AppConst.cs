namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 程序常量
    /// </summary>
    public static class AppConst
    {
        #region 会员卡状态

        /// <summary>
        /// 会员卡状态：有效（已启用）
        /// </summary>
        public const string VIP_CARD_STATUS_SET_USED = "0";

        /// <summary>
        /// 会员卡状态：无效（未激活）
        /// </summary>
        public const string VIP_CARD_STATUS_NOT_ACTIVE = "1";

        /// <summary>
        /// 会员卡状态：暂停（挂失）
        /// </summary>
        public const string VIP_CARD_STATUS_SET_LOSS = "2";

        /// <summary>
        /// 会员卡状态：坏卡（已过期）
        /// </summary>
        public const string VIP_CARD_STATUS_EXPIRE = "3";

        /// <summary>
        /// 会员卡状态：黑名单
        /// </summary>
        public const string VIP_CARD_STATUS_BLACK_NAME = "9";

        #endregion
    }
}
