namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 促销统计Model: 用于统计促销时间内的统计汇总
    /// </summary>
    public class MarketingStatInfo
    {
        /// <summary>
        /// Starts as an empty string rather than null, so comparisons against it do not need a null
        /// check.
        /// </summary>
        public string mStatNo = "";            //统计编号,按最大分组统计
        /// <summary>
        /// Default zero. Money and quantity are kept separately, so one stat can carry both totals.
        /// </summary>
        public decimal mTotalMoney;     //统计金额
        public decimal mTotalQty;       //统计数量
    }
}
