using System; 

namespace SOLRANIX.ZM.Data 
{
    /// <summary>
    /// 类别档案
    /// </summary>
    [Serializable]
    public class ItemClsInfo : ICloneable
    {
        /// <summary>
        /// Shallow copy is enough here: every member is a string, decimal, nullable decimal or
        /// bool, so the copy shares no mutable state with the original.
        /// </summary>
        public object Clone()
        {
            // IsNew is copied as it stands, so a copy of a saved category still reports IsNew as
            // false.
            return this.MemberwiseClone();
        }


        /// <summary>
        /// 上级类别
        /// </summary>
        public string cls_parent { get; set; }
        /// <summary>
        /// 抽佣比率，当“商户账务账号档案”中的“扣率取值方式”为“指定扣率”时，本字段有效，
        /// </summary>
        public decimal comp_rate { get; set; }
        /// <summary>
        /// 显示标志，Y——显示于POS机上，N——不显示
        /// </summary>
        public string display_flag { get; set; }
        /// <summary>
        /// 是否是新节点（还未存储到数据库中）
        /// </summary>
        public bool IsNew { get; set; } = true;
        /// <summary>
        /// 类别名称
        /// </summary>
        public string item_clsname { get; set; }
        /// <summary>
        /// 类别编码
        /// </summary>
        public string item_clsno { get; set; }
        /// <summary>
        /// 商品标志，一般销售、一般退货
        /// </summary>
        public string item_flag { get; set; }
        /// <summary>
        /// 退货抽点比上级
        /// </summary>
        public decimal? return_rate { get; set; }
        /// <summary>
        /// 交易标志，Y——允许交易，N——不允许交易
        /// </summary>
        public string trans_flag { get; set; }
    }
}
