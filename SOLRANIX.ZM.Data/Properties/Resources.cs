/*
 * Compile-time string constants for the data layer. They hold the display names of record kinds
 * used in messages, short type codes, and user-facing prompt texts. Because they are const, each
 * value is baked in at every place that uses it.
 */
namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 数据层的字符串资源（类名称、类型代码、提示信息）
    /// </summary>
    internal static partial class Resources
    {
        #region 类名称

        internal const string COUPON_CLASS_NAME = "礼券方案";
        internal const string DEPOSIT_CLASS_NAME = "订金";
        internal const string FUNCTION_CLASS_NAME = "功能键";
        internal const string GIFTCERT_CLASS_NAME = "礼券";
        internal const string TABLE_BRANCH_CLASS_NAME = "机构";
        internal const string TABLE_COUPONCLSPP_CLASS_NAME = "礼券类别品牌";
        internal const string TABLE_PRESTOCK_CLASS_NAME = "会员寄存";
        internal const string TABLE_SALEFLOW_CLASS_NAME = "销售流水";
        internal const string TABLE_SUPPLIER_CLASS_NAME = "会员储值明细";
        internal const string VIP_COUPON_CLASS_NAME = "会员礼券换券记录";

        #endregion

        #region 类型代码

        /// <summary>
        /// Type codes are strings, so compare them with string equality, for example "0" rather
        /// than the number 0.
        /// </summary>
        internal const string FUNC_TYPE_MAIN = "0";
        internal const string FUNC_TYPE_PAY = "1";
        internal const string TERMINAL_NO = "POS";
        /// <summary>
        /// Tender type codes, again strings: "1" for the item kind and "2" for the amount kind.
        /// </summary>
        internal const string TEND_TYPE_ITEM = "1";
        internal const string TEND_TYPE_AMOUNT = "2";
        internal const string LOG_TYPE_RECHARGE = "充值";
        internal const string LOG_TYPE_SPEND = "消费";

        #endregion

        #region 提示信息

        internal const string VIP_TEND_SUCCESS = "";
        internal const string AMT_TEND_NOT_FIND = "该会员没有可用的储值金额！";
        internal const string ITEM_TEND_NOT_FIND = "该会员没有可用的指定商品！";
        internal const string VIP_CARD_NOT_FIND = "会员卡不存在！";
        internal const string VIP_CONSUME_FAIL = "会员消费失败！";
        /// <summary>
        /// Format pattern with two placeholders; string.Format(VIP_HANG_LOG_ADD, "A", "B") gives
        /// "[A:B]".
        /// </summary>
        internal const string VIP_HANG_LOG_ADD = "[{0}:{1}]";
        internal const string VIP_NOLOST_CARD = "未找到挂失卡！";
        /// <summary>
        /// Takes one argument, the available points, inserted at {0}.
        /// </summary>
        internal const string VIP_SCORE_ENOUGH_WARN = "会员积分不足，可用积分：{0}";
        internal const string VIP_TENDTYPE_NOT_FIND = "会员储值方式不存在！";
        internal const string VIP_TEND_RECHARGE_FAIL = "会员充值失败！";
        internal const string VIP_CHANGE_LOG = "换卡";

        #endregion
    }
}
