namespace SOLRANIX.ZM.Common
{
    /// <summary>
    /// 小票收款信息
    /// </summary>
    public interface IPrintPay
    {
        /// <summary>
        /// 门店号
        /// </summary>
        string branch_no { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        string card_no { get; set; }
        /// <summary>
        /// 找零金额
        /// </summary>
        decimal chg_amt { get; set; }
        /// <summary>
        /// 小票打印的金额（只限积分抵现使用）
        /// </summary>
        decimal convert_amt { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        decimal pay_amount { get; set; }
        /// <summary>
        /// 付款名称
        /// </summary>
        string pay_name { get; set; }
        /// <summary>
        /// 付款编号
        /// </summary>
        string pay_way { get; set; }
        /// <summary>
        /// 剩余金额(充值卡类支付用)
        /// </summary>
        decimal remain_amt { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        string vip_name { get; set; }
    }
}
