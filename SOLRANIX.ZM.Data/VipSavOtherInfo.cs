/*
 * Stores one record's values in twenty private fields, each exposed through a public property
 * whose getter and setter pass the field straight through with no validation. No field is computed
 * from another, and no method here changes them, so every value is whatever the last caller
 * assigned. Unset strings read as null, numbers as 0 and dates as DateTime.MinValue.
 */
using System;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    ///  VipSavOtherInfo 的摘要说明。
    /// </summary>
    [Serializable]
    public  class VipSavOtherInfo : ICloneable
    {
        #region ICloneable 成员

        public object Clone()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// flow_id starts at 0, so a record never given an id cannot be told from one whose id
        /// really is 0.
        /// </summary>
        int _flow_id;				
		public int flow_id
		{
			get{return _flow_id;}
			set{_flow_id = value;}
		}

		string _card_id;				
		public string card_id
		{
			get{return _card_id;}
			set{_card_id = value;}
		}

		string _sav_type;				
		public string sav_type
		{
			get{return _sav_type;}
			set{_sav_type = value;}
		}

		string _item_clsno;				
		public string item_clsno
		{
			get{return _item_clsno;}
			set{_item_clsno = value;}
		}

		decimal _sav_amt;				
		public decimal sav_amt
		{
			get{return _sav_amt;}
			set{_sav_amt = value;}
		}

		decimal _com_amt;				
		public decimal com_amt
		{
			get{return _com_amt;}
			set{_com_amt = value;}
		}

		/// <summary>
		/// begin_date and end_date are set independently; nothing here keeps begin_date on or
		/// before end_date.
		/// </summary>
		DateTime _begin_date;				
		public DateTime begin_date
		{
			get{return _begin_date;}
			set{_begin_date = value;}
		}

		DateTime _end_date;				
		public DateTime end_date
		{
			get{return _end_date;}
			set{_end_date = value;}
		}

		DateTime _oper_date;				
		public DateTime oper_date
		{
			get{return _oper_date;}
			set{_oper_date = value;}
		}

		string _oper_id;				
		public string oper_id
		{
			get{return _oper_id;}
			set{_oper_id = value;}
		}

		string _branch_no;				
		public string branch_no
		{
			get{return _branch_no;}
			set{_branch_no = value;}
		}

		string _memo;				
		public string memo
		{
			get{return _memo;}
			set{_memo = value;}
		}

		/// <summary>
		/// num1 through num4 are bare decimal slots with no behavior attached; their meaning comes
		/// only from the code that fills and reads them.
		/// </summary>
		decimal _num1;				
		public decimal num1
		{
			get{return _num1;}
			set{_num1 = value;}
		}

		decimal _num2;				
		public decimal num2
		{
			get{return _num2;}
			set{_num2 = value;}
		}

		decimal _num3;				
		public decimal num3
		{
			get{return _num3;}
			set{_num3 = value;}
		}

		decimal _num4;				
		public decimal num4
		{
			get{return _num4;}
			set{_num4 = value;}
		}

		/// <summary>
		/// cur_amt is a separate value, not derived from sav_amt or com_amt.
		/// </summary>
		decimal _cur_amt;				
		public decimal cur_amt
		{
			get{return _cur_amt;}
			set{_cur_amt = value;}
		}

		string _item_clsname;				
		public string item_clsname
		{
			get{return _item_clsname;}
			set{_item_clsname = value;}
		}

		/// <summary>
		/// The setters do not cap this_time_use_amt by this_time_max_amt, so for example use 80
		/// with max 50 is stored exactly as given.
		/// </summary>
		decimal _this_time_use_amt;				
		public decimal this_time_use_amt
		{
			get{return _this_time_use_amt;}
			set{_this_time_use_amt = value;}
		}

		decimal _this_time_max_amt;				
		public decimal this_time_max_amt
		{
			get{return _this_time_max_amt;}
			set{_this_time_max_amt = value;}
		}
    }
}
