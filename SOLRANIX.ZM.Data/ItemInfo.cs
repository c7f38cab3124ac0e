/*
 * Serializable record of one item from the local item table t_item, with property names matching
 * the column names. Prices and the tax rate are held as decimal, measure_flag and combine_sta as
 * int, and the other flags as strings.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 商品档（本地商品库 t_item 的一行）
    /// </summary>
    [Serializable]
    public class ItemInfo : ICloneable
    {
        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string item_subname { get; set; }
        public string item_rem { get; set; }
        public string item_clsno { get; set; }
        public string item_brand { get; set; }
        public string unit_no { get; set; }
        public string item_size { get; set; }
        public decimal price { get; set; }
        public decimal in_price { get; set; }
        public decimal cost_price { get; set; }
        public decimal sale_price { get; set; }
        public decimal min_price { get; set; }
        public decimal vip_price { get; set; }
        public decimal vip_price2 { get; set; }
        public decimal vip_price3 { get; set; }
        public decimal vip_price4 { get; set; }
        public decimal vip_price5 { get; set; }
        public int measure_flag { get; set; }
        public string change_price { get; set; }
        public string en_dis { get; set; }
        public string vip_acc_flag { get; set; }
        public string item_stock { get; set; }
        public int combine_sta { get; set; }
        public string promote_flag { get; set; }
        public string spec_flag { get; set; }
        public string gift_flag { get; set; }
        public decimal sale_duty_rate { get; set; }
        public string status { get; set; }

        /// <summary>
        /// Returns a shallow copy, so a caller can change a copy's prices or flags without touching
        /// the original object.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field; since all fields are strings, decimals or ints,
            // the copy shares no mutable state with the original.
            return this.MemberwiseClone();
        }
    }
}
