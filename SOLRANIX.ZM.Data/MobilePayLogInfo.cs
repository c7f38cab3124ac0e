/*
 * Stores one record's values in thirteen private fields, each behind a public property that reads
 * or writes the field directly with no checks or conversion. State lives only in these fields, so
 * no call order is needed, and unset members keep their type defaults: null for strings and 0 for
 * numbers.
 */
using System;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 消费流水表(mobile_pay_log)实体类
    /// </summary>
    [Serializable]
    public class MobilePayLogInfo : ICloneable
    {
        #region ICloneable 成员

        public object Clone()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Because the class is marked Serializable, the runtime serializes these private fields by
        /// name rather than the properties, so renaming a field stops data serialized before the
        /// rename from loading.
        /// </summary>
        int _com_no;				
		public int com_no
		{
			get{return _com_no;}
			set{_com_no = value;}
		}

		string _pay_way;				
		public string pay_way
		{
			get{return _pay_way;}
			set{_pay_way = value;}
		}

		string _flow_no;				
		public string flow_no
		{
			get{return _flow_no;}
			set{_flow_no = value;}
		}								

		/// <summary>
		/// Until assigned, oper_date reads as DateTime.MinValue, which consumers must tell apart
		/// from a real date.
		/// </summary>
		DateTime _oper_date;				
		public DateTime oper_date
		{
			get{return _oper_date;}
			set{_oper_date = value;}
		}

		string _m_flow_no;				
		public string m_flow_no
		{
			get{return _m_flow_no;}
			set{_m_flow_no = value;}
		}

		/// <summary>
		/// The setter accepts any int, so this class gives no meaning to 0 or 1.
		/// </summary>
		int _success;				
		public int success
		{
			get{return _success;}
			set{_success = value;}
		}

		string _memo;				
		public string memo
		{
			get{return _memo;}
			set{_memo = value;}
		}

		string _com_flag;				
		public string com_flag
		{
			get{return _com_flag;}
			set{_com_flag = value;}
		}

		string _branch_no;				
		public string branch_no
		{
			get{return _branch_no;}
			set{_branch_no = value;}
		}

		string _posid;				
		public string posid
		{
			get{return _posid;}
			set{_posid = value;}
		}

		string _pay_flag;				
		public string pay_flag
		{
			get{return _pay_flag;}
			set{_pay_flag = value;}
		}

		string _r_flow_no;				
		public string r_flow_no
		{
			get{return _r_flow_no;}
			set{_r_flow_no = value;}
		}

		/// <summary>
		/// As a decimal, 12.30 keeps its exact base-10 value; negative amounts are stored as given.
		/// </summary>
		decimal _pay_amt;				
		public decimal pay_amt
		{
			get{return _pay_amt;}
			set{_pay_amt = value;}
		}
    }
}
