/*
 * Holds one row of the t_bd_branch_info table as properties, on top of BaseEntity's key-based
 * equality. Each property is a plain get/set over its own backing field, with no checks. The class
 * is marked Serializable. Clone builds a field-by-field copy. Decimal and DateTime columns are
 * nullable, so a null column value stays null rather than becoming zero or DateTime.MinValue.
 */
using System;
namespace SOLRANIX.ZM.Setting.Data
{
	/// <summary>
	/// t_bd_branch_info:实体类
	/// </summary>
	[Serializable]
	public class t_bd_branch_info_model : BaseEntity ,ICloneable
	{
		#region Model
		/// <summary>
		/// Reference and nullable fields start as null, so a fresh instance reads as an all-null
		/// row until each property is assigned.
		/// </summary>
		private string _branch_no;
		private string _branch_clsno;
		private string _branch_name;
		private decimal? _pi_limited;
		private string _num_oper;
		private string _property;
		private string _zip;
		private string _address;
		private string _branch_tel;
		private string _branch_man;
		private string _query_local_flag;
		private string _dc_no;
		private DateTime? _init_date;
		private string _price_option;
		private decimal? _price_ratio;
		private decimal? _area;
		private string _acc_flag;
		private string _operator_flag;
		private string _branch_fax;
		private DateTime? _com_date_up;
		private DateTime? _com_date_down;
		private string _com_grant;
		private string _com_oper_up;
		private string _com_oper_down;
		private string _account;
		private string _indep_bal;
		private string _display_flag;
		private decimal? _dec_rate;
		private string _vip_flag;
		private decimal? _vip_quota;
		private string _vip_type;
		private string _com_init;
		private string _trade_type;
		private string _version_flag;
		private string _zbtg_flag;
		private string _branch_email;
		/// <summary>
		/// Unlike the other fields this one is a plain bool; it starts false and changes only
		/// through IsNew.
		/// </summary>
		private bool _isNew;
		/// <summary>
		/// IsNew
		/// </summary>
		public bool IsNew
		{
			set{ _isNew=value;}
			get{return _isNew;}
		}

        /// <summary>
        /// Returns a new instance filled by plain assignment of every property. Strings are
        /// immutable and decimal?/DateTime? are value types, so original and copy share no state.
        /// The copy comes from the parameterless constructor and its Key is never assigned, so it
        /// stays null. Under BaseEntity.Equals such a copy equals only itself, not the original,
        /// and GetHashCode falls back to the object hash.
        /// </summary>
        public object Clone()
        {
            t_bd_branch_info_model model = new t_bd_branch_info_model();
            model.acc_flag = this.acc_flag;
            model.account = this.account;
            model.address = this.address;
            model.area = this.area;
            model.branch_clsno = this.branch_clsno;
            model.branch_email = this.branch_email;
            model.branch_fax = this.branch_fax;
            model.branch_man = this.branch_man;
            model.branch_name = this.branch_name;
            model.branch_no = this.branch_no;
            model.branch_tel = this.branch_tel;
            model.com_date_down = this.com_date_down;
            model.com_date_up = this.com_date_up;
            model.com_grant = this.com_grant;
            model.com_init = this.com_init;
            model.com_oper_down = this.com_oper_down;
            model.com_oper_up = this.com_oper_up;
            model.dc_no = this.dc_no;
            model.dec_rate = this.dec_rate;
            model.display_flag = this.display_flag;
            model.indep_bal = this.indep_bal;
            model.init_date = this.init_date;
            // IsNew is copied too, so a clone of an unsaved row still reports itself as new.
            model.IsNew = this.IsNew;
            model.num_oper = this.num_oper;
            model.operator_flag = this.operator_flag;
            model.pi_limited = this.pi_limited;
            model.price_option = this.price_option;
            model.price_ratio = this.price_ratio;
            model.property = this.property;
            model.query_local_flag = this.query_local_flag;
            model.trade_type = this.trade_type;
            model.version_flag = this.version_flag;
            model.vip_flag = this.vip_flag;
            model.vip_quota = this.vip_quota;
            model.vip_type = this.vip_type;
            model.zbtg_flag = this.zbtg_flag;
            model.zip = this.zip;
            // Returned as object, as ICloneable requires, so callers cast it back to
            // t_bd_branch_info_model.
            return model;
        }
		/// <summary>
		/// Every property below is a direct pass-through. A null, an empty string or a padded value
		/// is stored exactly as given, with no trimming, length or format check, so any column
		/// limits must be checked by whoever writes the value.
		/// </summary>
		public string acc_flag
		{
			set{ _acc_flag=value;}
			get{return _acc_flag;}
		}
		public string account
		{
			set{ _account=value;}
			get{return _account;}
		}
		public string address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public decimal? area
		{
			set{ _area=value;}
			get{return _area;}
		}
		/// <summary>
		/// 总部增加
		/// </summary>
		public string branch_clsno
		{
			set{ _branch_clsno=value;}
			get{return _branch_clsno;}
		}
		public string branch_email
		{
			set{ _branch_email=value;}
			get{return _branch_email;}
		}
		public string branch_fax
		{
			set{ _branch_fax=value;}
			get{return _branch_fax;}
		}
		public string branch_man
		{
			set{ _branch_man=value;}
			get{return _branch_man;}
		}
		public string branch_name
		{
			set{ _branch_name=value;}
			get{return _branch_name;}
		}
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public string branch_tel
		{
			set{ _branch_tel=value;}
			get{return _branch_tel;}
		}
		/// <summary>
		/// Like com_date_up and init_date, this is nullable; reading .Value while it is unset
		/// throws, so check HasValue first.
		/// </summary>
		public DateTime? com_date_down
		{
			set{ _com_date_down=value;}
			get{return _com_date_down;}
		}
		public DateTime? com_date_up
		{
			set{ _com_date_up=value;}
			get{return _com_date_up;}
		}
		public string com_grant
		{
			set{ _com_grant=value;}
			get{return _com_grant;}
		}
		public string com_init
		{
			set{ _com_init=value;}
			get{return _com_init;}
		}
		public string com_oper_down
		{
			set{ _com_oper_down=value;}
			get{return _com_oper_down;}
		}
		public string com_oper_up
		{
			set{ _com_oper_up=value;}
			get{return _com_oper_up;}
		}
		public string dc_no
		{
			set{ _dc_no=value;}
			get{return _dc_no;}
		}
		public decimal? dec_rate
		{
			set{ _dec_rate=value;}
			get{return _dec_rate;}
		}
		/// <summary>
		/// 总部增加
		/// </summary>
		public string display_flag
		{
			set{ _display_flag=value;}
			get{return _display_flag;}
		}
		public string indep_bal
		{
			set{ _indep_bal=value;}
			get{return _indep_bal;}
		}
		public DateTime? init_date
		{
			set{ _init_date=value;}
			get{return _init_date;}
		}
		public string num_oper
		{
			set{ _num_oper=value;}
			get{return _num_oper;}
		}
		public string operator_flag
		{
			set{ _operator_flag=value;}
			get{return _operator_flag;}
		}
		/// <summary>
		/// pi_limited, price_ratio, dec_rate, vip_quota and area are decimal?, and C# lifted
		/// arithmetic on them yields null whenever any operand is null.
		/// </summary>
		public decimal? pi_limited
		{
			set{ _pi_limited=value;}
			get{return _pi_limited;}
		}
		public string price_option
		{
			set{ _price_option=value;}
			get{return _price_option;}
		}
		public decimal? price_ratio
		{
			set{ _price_ratio=value;}
			get{return _price_ratio;}
		}
		public string property
		{
			set{ _property=value;}
			get{return _property;}
		}
		public string query_local_flag
		{
			set{ _query_local_flag=value;}
			get{return _query_local_flag;}
		}
		/// <summary>
		/// 总部增加
		/// </summary>
		public string trade_type
		{
			set{ _trade_type=value;}
			get{return _trade_type;}
		}
		public string version_flag
		{
			set{ _version_flag=value;}
			get{return _version_flag;}
		}
		public string vip_flag
		{
			set{ _vip_flag=value;}
			get{return _vip_flag;}
		}
		public decimal? vip_quota
		{
			set{ _vip_quota=value;}
			get{return _vip_quota;}
		}
		/// <summary>
		/// 总部增加
		/// </summary>
		public string vip_type
		{
			set{ _vip_type=value;}
			get{return _vip_type;}
		}
		/// <summary>
		/// 总部增加
		/// </summary>
		public string zbtg_flag
		{
			set{ _zbtg_flag=value;}
			get{return _zbtg_flag;}
		}
		public string zip
		{
			set{ _zip=value;}
			get{return _zip;}
		}
		#endregion Model

	}
}
