/*
 * Holds one record as ninety-three private fields of strings, decimals, integers and dates, some
 * of them nullable, each read and written through a public property that stores and returns the
 * value unchanged. No property checks, converts or links values to one another, so any ranges or
 * consistency between related values must be kept by the callers. Copies are made with Clone, and
 * the Serializable attribute lets the whole field set be written out and restored by .NET
 * serializers that honour it. Nothing here needs a particular order of calls: any property can be
 * set or read at any time after construction.
 */
using System;

namespace SOLRANIX.ZM.Data
{
	/// <summary>
	/// Marks the class for field-based serialization, so the serialized shape follows the private
	/// field names below rather than the property names; renaming a field changes that shape even
	/// when the property keeps its name.
	/// </summary>
	[Serializable]
	public class VipInfo : ICloneable
	{
		/// <summary>
		/// Non-nullable decimal fields like this one start at 0 on a new instance, so a value of 0
		/// cannot be told apart from one that was never set.
		/// </summary>
		private decimal _acc_amt;
		/// <summary>
		/// String fields start as null, not as an empty string, until something assigns them.
		/// </summary>
		private string _acc_flag;
		private decimal _acc_num;
		private string _annex_property1;
		private string _annex_property10;
		private string _annex_property2;
		private string _annex_property3;
		private string _annex_property4;
		private string _annex_property5;
		private string _annex_property6;
		private string _annex_property7;
		private string _annex_property8;
		private string _annex_property9;
		/// <summary>
		/// Nullable date: null means no value, and this differs from the non-nullable DateTime
		/// fields, which hold DateTime.MinValue when never assigned.
		/// </summary>
		private DateTime? _birthday;
		private string _blood_type;
		private string _branch_no;
		private string _bth_flag;
		private string _card_id;
		private string _card_no;
		private string _card_status;
		private string _card_type;
		private string _characteristics;
		private string _com_flag;
		private string _company;
		/// <summary>
		/// This amount and the count below are nullable, so callers summing or comparing them must
		/// handle null; adding null to a decimal? yields null, not the other operand.
		/// </summary>
		private decimal? _consum_amt;
		private int? _consum_count;
		private decimal _dec_num;
		private string _degree;
		private decimal _discount;
		private string _duty;
		private string _father_card;
		private string _favor;
		private decimal? _height;
		private string _homeplace;
		private string _ic_type;
		private decimal? _item_amt;
		private string _item_flag;
		/// <summary>
		/// Plain decimal with no link to remain_amt in this class; copying one into the other is
		/// left to callers.
		/// </summary>
		private decimal _last_remain_amt;
		private decimal? _limit_times;
		private string _live_place;
		private string _marriage;
		private string _memo;
		private string _mobile;
		/// <summary>
		/// Non-nullable, so a fresh instance reports 0001-01-01 00:00:00 here until a caller sets a
		/// real date.
		/// </summary>
		private DateTime _modify_date;
		private string _nation;
		private decimal _now_acc_num;
		private DateTime _oper_date;
		/// <summary>
		/// The two nullable operator dates beside the non-nullable oper_date mean each can be
		/// absent independently; only oper_date always holds some value.
		/// </summary>
		private DateTime? _oper_date_gi;
		private DateTime? _oper_date_make;
		private string _oper_id;
		private string _oper_id_gi;
		private string _oper_id_make;
		private string _pass;
		private string _photo;
		private string _picture_type;
		/// <summary>
		/// Integer code with default 0; the class puts no limit on which values are allowed.
		/// </summary>
		private int _price_type;
		private string _pur_hobbies;
		private string _reg_place;
		private decimal _remain_amt;
		/// <summary>
		/// Kept as a string while remain_amt is a decimal, so any sum or comparison with it needs
		/// parsing first and can fail on text that is not a number.
		/// </summary>
		private string _residual_amt;
		private string _salary_level;
		private decimal _sale_amt;
		private string _sale_way;
		/// <summary>
		/// Start and end dates are independent fields; nothing here checks that the end falls after
		/// the start or that both are set together.
		/// </summary>
		private DateTime? _sav_end_date;
		private DateTime? _sav_start_date;
		private decimal? _save_amt;
		private string _saving_flag;
		private string _social_id;
		private string _source_card_id;
		private string _type_name;
		private decimal? _update_acc;
		private decimal? _update_amt;
		/// <summary>
		/// Plain int defaulting to 0; increments done by callers can overflow past int.MaxValue
		/// without any check in this class.
		/// </summary>
		private int _use_num;
		private string _vip_add;
		private string _vip_add1;
		private string _vip_add2;
		private string _vip_credentials;
		private string _vip_email;
		/// <summary>
		/// Like vip_start_date, non-nullable and defaulting to DateTime.MinValue, so an unset end
		/// date compares earlier than any real date.
		/// </summary>
		private DateTime _vip_end_date;
		private string _vip_intent;
		private string _vip_name;
		private string _vip_rem;
		private string _vip_sex;
		private DateTime? _vip_spec_date1;
		private DateTime? _vip_spec_date2;
		private DateTime? _vip_spec_date3;
		private DateTime _vip_start_date;
		private decimal _vip_tax;
		private string _vip_tel;
		private string _vip_trade;
		private string _vip_work;
		private string _vip_zip;
		/// <summary>
		/// Last field; the class declares no constructor, so every field keeps its type default
		/// until assigned.
		/// </summary>
		private decimal? _weight;

		/// <summary>
		/// Returns a new instance as object, so callers must cast it back to VipInfo.
		/// </summary>
		public object Clone()
		{
			// MemberwiseClone copies every field value into a new object. All fields are value
			// types, nullable value types or strings, and strings cannot be changed in place, so
			// later sets on the copy or on the original never show up in the other.
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Every property below follows this pattern: the getter returns the backing field and the
		/// setter overwrites it with no validation, rounding or change notification.
		/// </summary>
		public decimal acc_amt
		{
			get
			{
				return this._acc_amt;
			}
			set
			{
				this._acc_amt = value;
			}
		}

		public string acc_flag
		{
			get
			{
				return this._acc_flag;
			}
			set
			{
				this._acc_flag = value;
			}
		}

		public decimal acc_num
		{
			get
			{
				return this._acc_num;
			}
			set
			{
				this._acc_num = value;
			}
		}

		public string annex_property1
		{
			get
			{
				return this._annex_property1;
			}
			set
			{
				this._annex_property1 = value;
			}
		}

		public string annex_property10
		{
			get
			{
				return this._annex_property10;
			}
			set
			{
				this._annex_property10 = value;
			}
		}

		public string annex_property2
		{
			get
			{
				return this._annex_property2;
			}
			set
			{
				this._annex_property2 = value;
			}
		}

		public string annex_property3
		{
			get
			{
				return this._annex_property3;
			}
			set
			{
				this._annex_property3 = value;
			}
		}

		public string annex_property4
		{
			get
			{
				return this._annex_property4;
			}
			set
			{
				this._annex_property4 = value;
			}
		}

		public string annex_property5
		{
			get
			{
				return this._annex_property5;
			}
			set
			{
				this._annex_property5 = value;
			}
		}

		public string annex_property6
		{
			get
			{
				return this._annex_property6;
			}
			set
			{
				this._annex_property6 = value;
			}
		}

		public string annex_property7
		{
			get
			{
				return this._annex_property7;
			}
			set
			{
				this._annex_property7 = value;
			}
		}

		public string annex_property8
		{
			get
			{
				return this._annex_property8;
			}
			set
			{
				this._annex_property8 = value;
			}
		}

		public string annex_property9
		{
			get
			{
				return this._annex_property9;
			}
			set
			{
				this._annex_property9 = value;
			}
		}

		/// <summary>
		/// Accepts null to clear the date; the getter returns the nullable value, so readers need
		/// HasValue or a null check before using .Value.
		/// </summary>
		public DateTime? birthday
		{
			get
			{
				return this._birthday;
			}
			set
			{
				this._birthday = value;
			}
		}

		public string blood_type
		{
			get
			{
				return this._blood_type;
			}
			set
			{
				this._blood_type = value;
			}
		}

		public string branch_no
		{
			get
			{
				return this._branch_no;
			}
			set
			{
				this._branch_no = value;
			}
		}

		public string bth_flag
		{
			get
			{
				return this._bth_flag;
			}
			set
			{
				this._bth_flag = value;
			}
		}

		/// <summary>
		/// card_id, card_no and source_card_id are separate strings; the class does not keep them
		/// equal or unique.
		/// </summary>
		public string card_id
		{
			get
			{
				return this._card_id;
			}
			set
			{
				this._card_id = value;
			}
		}

		public string card_no
		{
			get
			{
				return this._card_no;
			}
			set
			{
				this._card_no = value;
			}
		}

		public string card_status
		{
			get
			{
				return this._card_status;
			}
			set
			{
				this._card_status = value;
			}
		}

		public string card_type
		{
			get
			{
				return this._card_type;
			}
			set
			{
				this._card_type = value;
			}
		}

		public string characteristics
		{
			get
			{
				return this._characteristics;
			}
			set
			{
				this._characteristics = value;
			}
		}

		public string com_flag
		{
			get
			{
				return this._com_flag;
			}
			set
			{
				this._com_flag = value;
			}
		}

		public string company
		{
			get
			{
				return this._company;
			}
			set
			{
				this._company = value;
			}
		}

		/// <summary>
		/// Setting null here stores null, which is distinct from 0 for this nullable amount.
		/// </summary>
		public decimal? consum_amt
		{
			get
			{
				return this._consum_amt;
			}
			set
			{
				this._consum_amt = value;
			}
		}

		public int? consum_count
		{
			get
			{
				return this._consum_count;
			}
			set
			{
				this._consum_count = value;
			}
		}

		public decimal dec_num
		{
			get
			{
				return this._dec_num;
			}
			set
			{
				this._dec_num = value;
			}
		}

		public string degree
		{
			get
			{
				return this._degree;
			}
			set
			{
				this._degree = value;
			}
		}

		/// <summary>
		/// Stored exactly as given; a decimal keeps its scale, so 0.9 and 0.90 round-trip as
		/// written.
		/// </summary>
		public decimal discount
		{
			get
			{
				return this._discount;
			}
			set
			{
				this._discount = value;
			}
		}

		public string duty
		{
			get
			{
				return this._duty;
			}
			set
			{
				this._duty = value;
			}
		}

		public string father_card
		{
			get
			{
				return this._father_card;
			}
			set
			{
				this._father_card = value;
			}
		}

		public string favor
		{
			get
			{
				return this._favor;
			}
			set
			{
				this._favor = value;
			}
		}

		public decimal? height
		{
			get
			{
				return this._height;
			}
			set
			{
				this._height = value;
			}
		}

		public string homeplace
		{
			get
			{
				return this._homeplace;
			}
			set
			{
				this._homeplace = value;
			}
		}

		public string ic_type
		{
			get
			{
				return this._ic_type;
			}
			set
			{
				this._ic_type = value;
			}
		}

		public decimal? item_amt
		{
			get
			{
				return this._item_amt;
			}
			set
			{
				this._item_amt = value;
			}
		}

		public string item_flag
		{
			get
			{
				return this._item_flag;
			}
			set
			{
				this._item_flag = value;
			}
		}

		public decimal last_remain_amt
		{
			get
			{
				return this._last_remain_amt;
			}
			set
			{
				this._last_remain_amt = value;
			}
		}

		public decimal? limit_times
		{
			get
			{
				return this._limit_times;
			}
			set
			{
				this._limit_times = value;
			}
		}

		public string live_place
		{
			get
			{
				return this._live_place;
			}
			set
			{
				this._live_place = value;
			}
		}

		public string marriage
		{
			get
			{
				return this._marriage;
			}
			set
			{
				this._marriage = value;
			}
		}

		public string memo
		{
			get
			{
				return this._memo;
			}
			set
			{
				this._memo = value;
			}
		}

		public string mobile
		{
			get
			{
				return this._mobile;
			}
			set
			{
				this._mobile = value;
			}
		}

		/// <summary>
		/// Not updated by any other setter, so it changes only when a caller assigns it.
		/// </summary>
		public DateTime modify_date
		{
			get
			{
				return this._modify_date;
			}
			set
			{
				this._modify_date = value;
			}
		}

		public string nation
		{
			get
			{
				return this._nation;
			}
			set
			{
				this._nation = value;
			}
		}

		public decimal now_acc_num
		{
			get
			{
				return this._now_acc_num;
			}
			set
			{
				this._now_acc_num = value;
			}
		}

		public DateTime oper_date
		{
			get
			{
				return this._oper_date;
			}
			set
			{
				this._oper_date = value;
			}
		}

		public DateTime? oper_date_gi
		{
			get
			{
				return this._oper_date_gi;
			}
			set
			{
				this._oper_date_gi = value;
			}
		}

		public DateTime? oper_date_make
		{
			get
			{
				return this._oper_date_make;
			}
			set
			{
				this._oper_date_make = value;
			}
		}

		public string oper_id
		{
			get
			{
				return this._oper_id;
			}
			set
			{
				this._oper_id = value;
			}
		}

		public string oper_id_gi
		{
			get
			{
				return this._oper_id_gi;
			}
			set
			{
				this._oper_id_gi = value;
			}
		}

		public string oper_id_make
		{
			get
			{
				return this._oper_id_make;
			}
			set
			{
				this._oper_id_make = value;
			}
		}

		/// <summary>
		/// Plain string read and written as is, with no transformation in either direction.
		/// </summary>
		public string pass
		{
			get
			{
				return this._pass;
			}
			set
			{
				this._pass = value;
			}
		}

		public string photo
		{
			get
			{
				return this._photo;
			}
			set
			{
				this._photo = value;
			}
		}

		public string picture_type
		{
			get
			{
				return this._picture_type;
			}
			set
			{
				this._picture_type = value;
			}
		}

		public int price_type
		{
			get
			{
				return this._price_type;
			}
			set
			{
				this._price_type = value;
			}
		}

		public string pur_hobbies
		{
			get
			{
				return this._pur_hobbies;
			}
			set
			{
				this._pur_hobbies = value;
			}
		}

		public string reg_place
		{
			get
			{
				return this._reg_place;
			}
			set
			{
				this._reg_place = value;
			}
		}

		public decimal remain_amt
		{
			get
			{
				return this._remain_amt;
			}
			set
			{
				this._remain_amt = value;
			}
		}

		/// <summary>
		/// Returns the raw stored text; this property does no numeric formatting or parsing.
		/// </summary>
		public string residual_amt
		{
			get
			{
				return this._residual_amt;
			}
			set
			{
				this._residual_amt = value;
			}
		}

		public string salary_level
		{
			get
			{
				return this._salary_level;
			}
			set
			{
				this._salary_level = value;
			}
		}

		public decimal sale_amt
		{
			get
			{
				return this._sale_amt;
			}
			set
			{
				this._sale_amt = value;
			}
		}

		public string sale_way
		{
			get
			{
				return this._sale_way;
			}
			set
			{
				this._sale_way = value;
			}
		}

		public DateTime? sav_end_date
		{
			get
			{
				return this._sav_end_date;
			}
			set
			{
				this._sav_end_date = value;
			}
		}

		public DateTime? sav_start_date
		{
			get
			{
				return this._sav_start_date;
			}
			set
			{
				this._sav_start_date = value;
			}
		}

		public decimal? save_amt
		{
			get
			{
				return this._save_amt;
			}
			set
			{
				this._save_amt = value;
			}
		}

		public string saving_flag
		{
			get
			{
				return this._saving_flag;
			}
			set
			{
				this._saving_flag = value;
			}
		}

		public string social_id
		{
			get
			{
				return this._social_id;
			}
			set
			{
				this._social_id = value;
			}
		}

		public string source_card_id
		{
			get
			{
				return this._source_card_id;
			}
			set
			{
				this._source_card_id = value;
			}
		}

		public string type_name
		{
			get
			{
				return this._type_name;
			}
			set
			{
				this._type_name = value;
			}
		}

		/// <summary>
		/// Nullable like update_amt below; the two are stored independently and may be null apart
		/// from each other.
		/// </summary>
		public decimal? update_acc
		{
			get
			{
				return this._update_acc;
			}
			set
			{
				this._update_acc = value;
			}
		}

		public decimal? update_amt
		{
			get
			{
				return this._update_amt;
			}
			set
			{
				this._update_amt = value;
			}
		}

		public int use_num
		{
			get
			{
				return this._use_num;
			}
			set
			{
				this._use_num = value;
			}
		}

		public string vip_add
		{
			get
			{
				return this._vip_add;
			}
			set
			{
				this._vip_add = value;
			}
		}

		public string vip_add1
		{
			get
			{
				return this._vip_add1;
			}
			set
			{
				this._vip_add1 = value;
			}
		}

		public string vip_add2
		{
			get
			{
				return this._vip_add2;
			}
			set
			{
				this._vip_add2 = value;
			}
		}

		public string vip_credentials
		{
			get
			{
				return this._vip_credentials;
			}
			set
			{
				this._vip_credentials = value;
			}
		}

		public string vip_email
		{
			get
			{
				return this._vip_email;
			}
			set
			{
				this._vip_email = value;
			}
		}

		/// <summary>
		/// Reads DateTime.MinValue if never set, so comparisons against the current date treat an
		/// unset record as already past this date.
		/// </summary>
		public DateTime vip_end_date
		{
			get
			{
				return this._vip_end_date;
			}
			set
			{
				this._vip_end_date = value;
			}
		}

		public string vip_intent
		{
			get
			{
				return this._vip_intent;
			}
			set
			{
				this._vip_intent = value;
			}
		}

		public string vip_name
		{
			get
			{
				return this._vip_name;
			}
			set
			{
				this._vip_name = value;
			}
		}

		public string vip_rem
		{
			get
			{
				return this._vip_rem;
			}
			set
			{
				this._vip_rem = value;
			}
		}

		public string vip_sex
		{
			get
			{
				return this._vip_sex;
			}
			set
			{
				this._vip_sex = value;
			}
		}

		public DateTime? vip_spec_date1
		{
			get
			{
				return this._vip_spec_date1;
			}
			set
			{
				this._vip_spec_date1 = value;
			}
		}

		public DateTime? vip_spec_date2
		{
			get
			{
				return this._vip_spec_date2;
			}
			set
			{
				this._vip_spec_date2 = value;
			}
		}

		public DateTime? vip_spec_date3
		{
			get
			{
				return this._vip_spec_date3;
			}
			set
			{
				this._vip_spec_date3 = value;
			}
		}

		/// <summary>
		/// Paired with vip_end_date by name only; no rule here keeps the start before the end.
		/// </summary>
		public DateTime vip_start_date
		{
			get
			{
				return this._vip_start_date;
			}
			set
			{
				this._vip_start_date = value;
			}
		}

		public decimal vip_tax
		{
			get
			{
				return this._vip_tax;
			}
			set
			{
				this._vip_tax = value;
			}
		}

		public string vip_tel
		{
			get
			{
				return this._vip_tel;
			}
			set
			{
				this._vip_tel = value;
			}
		}

		public string vip_trade
		{
			get
			{
				return this._vip_trade;
			}
			set
			{
				this._vip_trade = value;
			}
		}

		public string vip_work
		{
			get
			{
				return this._vip_work;
			}
			set
			{
				this._vip_work = value;
			}
		}

		public string vip_zip
		{
			get
			{
				return this._vip_zip;
			}
			set
			{
				this._vip_zip = value;
			}
		}

		/// <summary>
		/// Nullable decimal like height; both default to null on a new instance and on
		/// serialization round trips keep null as null.
		/// </summary>
		public decimal? weight
		{
			get
			{
				return this._weight;
			}
			set
			{
				this._weight = value;
			}
		}
	}
}
