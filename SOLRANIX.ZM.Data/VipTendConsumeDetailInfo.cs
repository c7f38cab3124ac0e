/*
 * Stores one record's values in sixteen private fields, each exposed through a public property
 * that reads or writes the field directly. Quantities, prices and remaining amounts are held as
 * independent decimals with no arithmetic between them, so totals must be computed and kept in
 * step by whoever fills the object. Unset strings read as null and unset numbers as 0.
 */
using System;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    ///  VipTendConsumeDetailInfo 的摘要说明。
    /// </summary>
    [Serializable]
    public  class VipTendConsumeDetailInfo : ICloneable
    {
        #region ICloneable 成员

        public object Clone()
        {
            return null;
        }

        #endregion

        int _flow_id;				
		public int flow_id
		{
			get{return _flow_id;}
			set{_flow_id = value;}
		}

		string _branch_no;				
		public string branch_no
		{
			get{return _branch_no;}
			set{_branch_no = value;}
		}

		string _flow_no;				
		public string flow_no
		{
			get{return _flow_no;}
			set{_flow_no = value;}
		}

		/// <summary>
		/// card_id and card_no are two separate strings; no link between them is kept here.
		/// </summary>
		string _card_id;				
		public string card_id
		{
			get{return _card_id;}
			set{_card_id = value;}
		}

		string _card_no;				
		public string card_no
		{
			get{return _card_no;}
			set{_card_no = value;}
		}

		string _item_no;				
		public string item_no
		{
			get{return _item_no;}
			set{_item_no = value;}
		}

		string _item_name;				
		public string item_name
		{
			get{return _item_name;}
			set{_item_name = value;}
		}

		/// <summary>
		/// None of real_qty, sale_price, remain_qty or remain_amt is computed from another, so qty
		/// 3 at price 10 does not set any amount to 30.
		/// </summary>
		decimal _real_qty;				
		public decimal real_qty
		{
			get{return _real_qty;}
			set{_real_qty = value;}
		}

		decimal _sale_price;				
		public decimal sale_price
		{
			get{return _sale_price;}
			set{_sale_price = value;}
		}

		decimal _remain_qty;				
		public decimal remain_qty
		{
			get{return _remain_qty;}
			set{_remain_qty = value;}
		}

		decimal _remain_amt;				
		public decimal remain_amt
		{
			get{return _remain_amt;}
			set{_remain_amt = value;}
		}

		string _oper_id;				
		public string oper_id
		{
			get{return _oper_id;}
			set{_oper_id = value;}
		}

		/// <summary>
		/// oper_date reads as DateTime.MinValue until assigned.
		/// </summary>
		DateTime _oper_date;				
		public DateTime oper_date
		{
			get{return _oper_date;}
			set{_oper_date = value;}
		}

		string _sale_man;				
		public string sale_man
		{
			get{return _sale_man;}
			set{_sale_man = value;}
		}

		/// <summary>
		/// comments holds free text and, like every string field here, is null until set.
		/// </summary>
		string _comments;				
		public string comments
		{
			get{return _comments;}
			set{_comments = value;}
		}

		string _com_flag;				
		public string com_flag
		{
			get{return _com_flag;}
			set{_com_flag = value;}
		}
    }
}
