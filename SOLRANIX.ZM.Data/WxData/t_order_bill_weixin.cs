using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 微信订单（总部表 t_order_bill_weixin）
    /// </summary>
    [Serializable]
    public class t_order_bill_weixin
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }

        /// <summary>
        /// 微信支付流水号
        /// </summary>
        public string weixin_no { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string machine_no { get; set; }

        /// <summary>
        /// 微信支付金额
        /// </summary>
        public decimal wx_money { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime paydate { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int status { get; set; }
    }
}

namespace SOLRANIX.ZM.Data.WxData
{
    // 微信数据的命名空间（FormDeposit 引用）
}
