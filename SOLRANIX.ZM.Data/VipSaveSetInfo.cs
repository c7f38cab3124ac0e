/*
 * Stores one record's values in fourteen private fields, each behind a public property that
 * assigns and returns the field with no checks. Ranges, dates and code/name pairs are held side by
 * side but never checked against each other here, so consistency is up to the code that sets them.
 */
using System;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// VipSaveSetInfo 的摘要说明。
    /// </summary>
    [Serializable]
    public  class VipSaveSetInfo : ICloneable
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

		/// <summary>
		/// start_amt and end_amt are stored as given, so a range such as start 500 with end 100 is
		/// accepted; any ordering check falls to callers.
		/// </summary>
		decimal _start_amt;				
		public decimal start_amt
		{
			get{return _start_amt;}
			set{_start_amt = value;}
		}

		decimal _end_amt;				
		public decimal end_amt
		{
			get{return _end_amt;}
			set{_end_amt = value;}
		}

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

		decimal _send_amt;				
		public decimal send_amt
		{
			get{return _send_amt;}
			set{_send_amt = value;}
		}

		string _branch_no;				
		public string branch_no
		{
			get{return _branch_no;}
			set{_branch_no = value;}
		}

		string _set_type;				
		public string set_type
		{
			get{return _set_type;}
			set{_set_type = value;}
		}

		string _item_clsno;				
		public string item_clsno
		{
			get{return _item_clsno;}
			set{_item_clsno = value;}
		}

		string _item_no;				
		public string item_no
		{
			get{return _item_no;}
			set{_item_no = value;}
		}

		/// <summary>
		/// valid_day has no bounds check; 0, its default, and negative values are both kept.
		/// </summary>
		int _valid_day;				
		public int valid_day
		{
			get{return _valid_day;}
			set{_valid_day = value;}
		}

		string _item_clsname;				
		public string item_clsname
		{
			get{return _item_clsname;}
			set{_item_clsname = value;}
		}

		/// <summary>
		/// item_name and branch_name are not looked up from item_no or branch_no; each pair is set
		/// separately and can disagree.
		/// </summary>
		string _item_name;				
		public string item_name
		{
			get{return _item_name;}
			set{_item_name = value;}
		}

		string _branch_name;				
		public string branch_name
		{
			get{return _branch_name;}
			set{_branch_name = value;}
		}
    }
}
