/*
 * Records one change to a member card's item quantity as a serializable record. Each property
 * reads and writes its own private field, and Clone returns a field-by-field copy. The entry holds
 * both the change and a resulting balance, but nothing in the class links them: for example,
 * change_qty -2 with stock_qty 5 is stored exactly so, whatever the earlier balance was.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class VipPosStockLogInfo:ICloneable
    {
        #region ICloneable 成员

        /// <summary>
        /// Every field is a value type or a string, so the copy can be changed without touching the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
        #region Model
        private int _id;
		private string _card_id;
		private string _item_no;
		private decimal _change_qty;
		private string _flow_no;
		private int _flow_id;
		private string _oper_id;
		private DateTime _oper_date;
		private string _memo;
		private string _branch_no;
		private string _voucher_no;
		private string _sale_man;
		private decimal _stock_qty;
		/// <summary>
		/// 序号ID
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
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
		/// 变动数量
		/// </summary>
		public decimal change_qty
		{
			set{ _change_qty=value;}
			get{return _change_qty;}
		}
		/// <summary>
		/// 变动单据号
		/// </summary>
		public string flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 关联流水ID
		/// </summary>
		public int flow_id
		{
			// This is an int, so an entry with no related flow line reads 0, and no lookup against
			// ImFlowInfo.flow_id happens here.
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		/// <summary>
		/// 操作员
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 操作时间
		/// </summary>
		public DateTime oper_date
		{
			// Unset, this reads DateTime.MinValue.
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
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
		/// 销售单据号
		/// </summary>
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		/// <summary>
		/// 导购员
		/// </summary>
		public string sale_man
		{
			set{ _sale_man=value;}
			get{return _sale_man;}
		}
		/// <summary>
		/// 结存数量
		/// </summary>
		public decimal stock_qty
		{
			set{ _stock_qty=value;}
			get{return _stock_qty;}
		}
		#endregion Model

	}
}
