/*
 * Records one settlement line of a sale: the store, till, shift and operator, the payment way and
 * amount, change, a currency code and rate with a converted amount, and member, card, voucher and
 * scan-payment references. The class also takes on the IPrintPay contract and ICloneable, so the
 * same record can be handed to code that expects either. Every property is a plain pass-through to
 * a private field, so nothing is computed, checked or kept in step between fields.
 */
using System;
namespace SOLRANIX.ZM.Data
{
	/// <summary>
	/// 结算流水
	/// </summary>
	[Serializable]
	public class PayflowInfo : SOLRANIX.ZM.Common.IPrintPay, ICloneable
	{
		#region 方法

		/// <summary>
		/// Makes a shallow copy with MemberwiseClone. Every field is a string, decimal or DateTime,
		/// so the clone holds independent values, and editing it leaves the source record
		/// unchanged.
		/// </summary>
		public object Clone()
		{
			object o = null;
			try
			{

				o = this.MemberwiseClone();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return o;
		}

		#endregion


		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public PayflowInfo()
		{
		}
		#endregion
		#region 属性
		/// <summary>
		/// 门店编号
		/// </summary>
		public string branch_no
		{
			get { return this._branch_no; }
			set { this._branch_no = value; }
		}
		/// <summary>
		/// 会员
		/// </summary>
		public string card_id
		{
			get { return this._card_id; }
			set { this._card_id = value; }
		}
		/// <summary>
		/// 会员卡卡号
		/// </summary>
		public string card_no
		{
			get { return this._card_no; }
			set { this._card_no = value; }
		}
		/// <summary>
		/// 收银员名称
		/// </summary>
		public string cashier_no
		{
			get { return this._cashier_no; }
			set { this._cashier_no = value; }
		}
		/// <summary>
		/// 找零金额
		/// </summary>
		public decimal chg_amt
		{
			// Change, sale and pay amounts are independent fields; no property keeps chg_amt equal
			// to the pay amount minus the sale amount, so callers that edit one must update the
			// others themselves.
			get { return this._chg_amt; }
			set { this._chg_amt = value; }
		}
		/// <summary>
		/// 币种编号(如：RMB为人民币)
		/// </summary>
		public string coin_no
		{
			get { return this._coin_no; }
			set { this._coin_no = value; }
		}
		/// <summary>
		/// 币种汇率(RMB:1 USD:7.1 等)
		/// </summary>
		public decimal coin_rate
		{
			get { return this._coin_rate; }
			set { this._coin_rate = value; }
		}
		/// <summary>
		/// 是否为公务卡
		/// </summary>
		public string com_flag
		{
			get { return this._com_flag; }
			set { this._com_flag = value; }
		}
		/// <summary>
		/// 公务卡号
		/// </summary>
		public decimal com_no
		{
			get { return this._com_no; }
			set { this._com_no = value; }
		}
		/// <summary>
		/// 支付金额转化成RMB6的金额
		/// </summary>
		public decimal convert_amt
		{
			// convert_amt is not derived here from pay_amount and coin_rate; it only holds what
			// the caller assigned, so changing either of those leaves it as it was.
			get { return this._convert_amt; }
			set { this._convert_amt = value; }
		}
		/// <summary>
		/// 收银机编号
		/// </summary>
		public string counter_no
		{
			get { return this._counter_no; }
			set { this._counter_no = value; }
		}
		/// <summary>
		/// 流水id
		/// </summary>
		public decimal flow_id
		{
			get { return this._flow_id; }
			set { this._flow_id = value; }
		}
		/// <summary>
		/// 对应流水号
		/// </summary>
		public string flow_no
		{
			get { return this._flow_no; }
			set { this._flow_no = value; }
		}
		/// <summary>
		/// 是否可积分
		/// </summary>
		public string jf_flag
		{
			get { return this._jf_flag; }
			set { this._jf_flag = value; }
		}
		/// <summary>
		/// 付款备注
		/// </summary>
		public string memo
		{
			get { return this._memo; }
			set { this._memo = value; }
		}
		/// <summary>
		/// 结算日期
		/// </summary>
		public DateTime oper_date
		{
			// DateTime is a value type, so an unset record reports DateTime.MinValue rather than
			// null; code that checks for a missing date has to compare against that value.
			get { return this._oper_date; }
			set { this._oper_date = value; }
		}
		/// <summary>
		/// 操作员
		/// </summary>
		public string oper_id
		{
			get { return this._oper_id; }
			set { this._oper_id = value; }
		}
		/// <summary>
		/// 付款金额
		/// </summary>
		public decimal pay_amount
		{
			get { return this._pay_amount; }
			set { this._pay_amount = value; }
		}
		/// <summary>
		/// 付款方式名称
		/// </summary>
		public string pay_name
		{
			get { return this._pay_name; }
			set { this._pay_name = value; }
		}
		/// <summary>
		/// 付款方式编号
		/// </summary>
		public string pay_way
		{
			get { return this._pay_way; }
			set { this._pay_way = value; }
		}
		/// <summary>
		/// 余额
		/// </summary>
		public decimal remain_amt
		{
			// The balance is stored as given and is not reduced when pay_amount changes; it can be
			// negative or zero, since no setter checks its range.
			get { return this._remain_amt; }
			set { this._remain_amt = value; }
		}
		/// <summary>
		/// 消费金额
		/// </summary>
		public decimal sale_amount
		{
			get { return this._sale_amount; }
			set { this._sale_amount = value; }
		}
		/// <summary>
		/// 销售员
		/// </summary>
		public string sale_man
		{
			get { return this._sale_man; }
			set { this._sale_man = value; }
		}
		/// <summary>
		/// 销售类型
		/// </summary>
		public string sell_way
		{
			get { return this._sell_way; }
			set { this._sell_way = value; }
		}
		/// <summary>
		/// 班次号
		/// </summary>
		public string shift_no
		{
			get { return this._shift_no; }
			set { this._shift_no = value; }
		}
		/// <summary>
		/// 会员姓名
		/// </summary>
		public string vip_name
		{
			get { return this._vip_name; }
			set { this._vip_name = value; }
		}
		/// <summary>
		/// 会员卡号
		/// </summary>
		public string vip_no
		{
			get { return this._vip_no; }
			set { this._vip_no = value; }
		}
		/// <summary>
		/// 券号
		/// </summary>
		public string voucher_no
		{
			get { return this._voucher_no; }
			set { this._voucher_no = value; }
		}
		/// <summary>
		/// 卡号
		/// </summary>
		public string kz_no
		{
			get { return this._kz_no; }
			set { this._kz_no = value; }
		}
		/// <summary>
		/// 扫码支付交易号
		/// </summary>
		public string pay_trade_no
		{
			get { return this._pay_trade_no; }
			set { this._pay_trade_no = value; }
		}
		#endregion
		#region 属性变量
		/// <summary>
		/// These backing fields are declared after the properties, and C# member order has no
		/// effect. Under [Serializable], binary serialization writes these fields, not the
		/// properties.
		/// </summary>
		private string _branch_no;
		private string _card_id;
		private string _card_no;
		private string _cashier_no;
		private decimal _chg_amt;
		private string _coin_no;
		private decimal _coin_rate;
		private string _com_flag;
		private decimal _com_no;
		private decimal _convert_amt;
		private string _counter_no;
		private decimal _flow_id;
		private string _flow_no;
		private string _jf_flag;
		private string _memo;
		private DateTime _oper_date;
		private string _oper_id;
		private decimal _pay_amount;
		private string _pay_name;
		private string _pay_way;
		private decimal _remain_amt;
		private decimal _sale_amount;
		private string _sale_man;
		private string _sell_way;
		private string _shift_no;
		private string _vip_name;
		private string _vip_no;
		private string _voucher_no;
		private string _kz_no;
		private string _pay_trade_no;
		#endregion
	}
}
