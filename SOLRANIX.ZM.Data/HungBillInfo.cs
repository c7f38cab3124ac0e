/*
 * Holds seven settable values, six strings and one decimal, as a serializable record with no logic
 * of its own.
 */
using System; 

namespace SOLRANIX.ZM.Data 
{ 
    [Serializable]
    public class HungBillInfo 
    {
        public string counter_no { get; set; }
        public string flow_no { get; set; }
        public string sale_man { get; set; }
        public string vip_cardid { get; set; }
        /// <summary>
        /// The only non-string value; left unset, it is zero, while the string values are null.
        /// </summary>
        public decimal vip_discount { get; set; }
        public string vip_mode { get; set; }
        public string vip_saleway { get; set; }
    }
}
