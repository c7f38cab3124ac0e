using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// On a new instance the decimal rates start at 0 and IsNew at false.
    /// </summary>
    [Serializable]
    public class SaleManInfo : ICloneable
    {
        /// <summary>
        /// Every field is a string, bool or decimal, so this shallow copy already gives an
        /// independent copy, since strings are immutable.
        /// </summary>
        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// 机构
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 是否是新营业员
        /// </summary>
        public bool IsNew { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 返点比例
        /// </summary>
        public decimal return_rate{ get; set; }
        /// <summary>
        /// 销售帐号
        /// </summary>
        public string sale_duty { get; set; }
        /// <summary>
        /// 提成扣率
        /// </summary>
        public decimal sale_duty_rate { get; set; }
        /// <summary>
        /// 销售帐号ID
        /// </summary>
        public string sale_id { get; set; }
        /// <summary>
        /// 销售帐号姓名
        /// </summary>
        public string sale_name { get; set; }
        /// <summary>
        /// 销售帐号状态
        /// </summary>
        public string sale_status { get; set; }      
}
}
