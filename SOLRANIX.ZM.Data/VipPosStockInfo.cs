/*
 * Holds a member card's remaining quantity of one item at one branch as a serializable record. Its
 * properties read and write private fields directly, and Clone gives an independent field-by-field
 * copy.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class VipPosStockInfo:ICloneable
    {
        #region ICloneable 成员

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        #region Model
        private string _card_id;
		private string _item_no;
		private decimal _stock_qty;
		private string _branch_no;
		private string _flow_no;
		private DateTime _valid_date;
		/// <summary>
		/// 会员卡号
		/// </summary>
		public string card_id
		{
			set{ _card_id=value;}
			get{return _card_id;}
		}
		/// <summary>
		/// 货号
		/// </summary>
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		/// <summary>
		/// 剩余数量
		/// </summary>
		public decimal stock_qty
		{
			// Stored as set. Nothing here adjusts it from change entries or stops it going below
			// zero.
			set{ _stock_qty=value;}
			get{return _stock_qty;}
		}
		/// <summary>
		/// 部门编号
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 单据号
		/// </summary>
		public string flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 有效日期
		/// </summary>
		public DateTime valid_date
		{
			// Reads DateTime.MinValue when never assigned, since the field is not nullable.
			set{ _valid_date=value;}
			get{return _valid_date;}
		}
		#endregion Model

	}
}
