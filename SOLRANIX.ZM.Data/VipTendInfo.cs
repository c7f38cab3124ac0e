/*
 * Carries one record of card, item, quantity, price, amount and date values as plain properties
 * over private fields, with Clone giving a shallow copy; nothing checks that real_qty stays within
 * limit_qty or that the fields agree with each other.
 */
using System;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Serializable marks the private backing fields, not the properties, as the stored data, so
    /// renaming a field changes what existing serialized records map to.
    /// </summary>
    [Serializable]
    public class VipTendInfo : ICloneable
    {
		#region ICloneable 成员

		/// <summary>
		/// 克隆对象
		/// </summary>
		public object Clone()
		{
            // A field-by-field copy; every field here is a string, decimal or DateTime, so the
            // copy shares no mutable state with the original and edits to either stay separate.
            return this.MemberwiseClone();
		}

		#endregion


		private string card_id_Value;
        public string card_id
	    {
		    get {return card_id_Value;}
		    set {card_id_Value = value;}
	    }
        private string card_no_Value;
        public string card_no
        {
            get { return card_no_Value; }
            set { card_no_Value = value; }
        }   
        private string item_no_Value;
        public string item_no
        {
            get { return item_no_Value; }
            set { item_no_Value = value; }
        }   
        /// <summary>
        /// Decimal fields start at zero and DateTime fields at DateTime.MinValue, so an unset value
        /// cannot be told apart from a real zero or the minimum date.
        /// </summary>
        private decimal limit_qty_Value;
        public decimal limit_qty
        {
            get { return limit_qty_Value; }
            set { limit_qty_Value = value; }
        }      
        private decimal real_qty_Value;
        public decimal real_qty
        {
            get { return real_qty_Value; }
            set { real_qty_Value = value; }
        }    
        private decimal sale_price_Value;
        public decimal sale_price
        {
            get { return sale_price_Value; }
            set { sale_price_Value = value; }
        } 
        private decimal limit_amt_Value;
        public decimal limit_amt
        {
            get { return limit_amt_Value; }
            set { limit_amt_Value = value; }
        }      
        private string comments_Value;
        public string comments
        {
            get { return comments_Value; }
            set { comments_Value = value; }
        }      
        private string com_flag_Value;
        public string com_flag
        {
            get { return com_flag_Value; }
            set { com_flag_Value = value; }
        }      
        private DateTime start_date_Value;
        public DateTime start_date
        {
            get { return start_date_Value; }
            set { start_date_Value = value; }
        } 
        private DateTime real_operdate_Value;
        public DateTime real_operdate
        {
            get { return real_operdate_Value; }
            set { real_operdate_Value = value; }
        }
        private string tend_type_Value;
        public string tend_type
        {
            get { return tend_type_Value; }
            set { tend_type_Value = value; }
        }
        /// <summary>
        /// Set separately from tend_type; neither setter updates the other.
        /// </summary>
        private string tend_type_str_Value;
        public string tend_type_str
        {
            get { return tend_type_str_Value; }
            set { tend_type_str_Value = value; }
        }
        private string item_name_Value;
        public string item_name
        {
            get { return item_name_Value; }
            set { item_name_Value = value; }
        }
    }
}
