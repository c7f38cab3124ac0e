/*
 * Serializable record of one customer display device from the local t_pos_display table, with
 * property names matching its columns; num_digits is the only numeric setting. Clone returns a
 * shallow copy that is fully independent of the original, because every field is a string or an
 * int.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 客显设备（本地 t_pos_display 的一行）
    /// </summary>
    [Serializable]
    public class PosDisplayInfo : ICloneable
    {
        public string branch_no { get; set; }
        public string pos_id { get; set; }
        public string dev_name { get; set; }
        public string dev_model { get; set; }
        public string pc_name { get; set; }
        public string payment_no { get; set; }
        public int num_digits { get; set; }
        public string line1 { get; set; }
        public string line2 { get; set; }
        public string bar_code1 { get; set; }
        public string bar_code2 { get; set; }
        public string float1 { get; set; }
        public string float2 { get; set; }
        public string string1 { get; set; }
        public string string2 { get; set; }
        public string popconstr { get; set; }
        public string popparams { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
