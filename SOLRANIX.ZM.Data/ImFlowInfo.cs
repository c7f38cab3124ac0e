/*
 * Carries one stock-flow record between layers as a plain serializable object. Each public
 * property reads and writes its own private field with no validation, conversion or derived value,
 * and Clone gives a field-by-field copy. Because the class is marked Serializable, formatters that
 * honour that attribute write the private fields, so renaming or retyping a field changes the
 * serialized shape. The quantity, price and amount fields, and the branch, supplier and operator
 * codes, are independent values that callers keep consistent themselves.
 */
using System;

namespace SOLRANIX.ZM.Data
{
	[Serializable]
	public class ImFlowInfo:ICloneable
	{
        #region ICloneable 成员

        /// <summary>
        /// MemberwiseClone copies every field. All fields here are value types or immutable
        /// strings, so later setter calls on the copy leave the original untouched. A field of a
        /// mutable reference type would instead be shared between both objects.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Model
        /// <summary>
        /// Until set, the int and decimal fields hold 0, the string fields hold null and the
        /// DateTime fields hold DateTime.MinValue, since nothing here initializes them otherwise.
        /// </summary>
        private int _flow_id;
		private string _voucher_no;
		private DateTime _oper_date;
		private string _item_no;
		private decimal _real_qty;
		private decimal _price;
		private decimal _cost_price;
		private decimal _sale_price;
		private decimal _sheet_amt;
		private string _branch_no;
		private string _d_branch_no;
		private string _trans_no;
		private string _db_no;
		private string _supcust_no;
		private string _sale_way;
		private string _oper_id;
		private decimal _pre_qnty;
		private DateTime _valid_date;
		private DateTime _acc_date;
		private string _memo;
		private string _com_flag;
		private decimal _sup_ly_rate;
		private string _pay_flag;
		private string _sup_sale_way;
		private string _sup_no;
		private int _pos_id;
		private string _dpfm_type;
		private decimal _return_rate;
		private string _cls_no;
		private decimal _cls_rate;
		private string _pp_no;
		private decimal _pp_rate;
		private string _order_man;
		private string _combine_sta;
		private string _sheet_item;
		private string _re_flag;
		private DateTime _produce_date;
		private string _item_barcode;
		private string _color_code;
		private string _size_code;
		private string _sup_ly_paid;
		private DateTime _upload_date;
		private decimal _nosale_amt;
		private string _dd_flag;
		/// <summary>
		/// 流水ID 
		/// </summary>
		public int flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		/// <summary>
		/// 单据号（与单头关联） 
		/// </summary>
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		/// <summary>
		/// 操作日期 
		/// </summary>
		public DateTime oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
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
		/// 实际数量 
		/// </summary>
		public decimal real_qty
		{
			// Stored as given with no sign or range check, so a negative quantity passes through
			// unchanged. sheet_amt is not recomputed when this changes.
			set{ _real_qty=value;}
			get{return _real_qty;}
		}
		/// <summary>
		/// 货品在此交易的核算价 
		/// </summary>
		public decimal price
		{
			// price, cost_price and sale_price are three separate values, and none is derived from
			// another here. For example, setting price to 12.50 leaves cost_price at whatever it
			// held, which is 0 by default.
			set{ _price=value;}
			get{return _price;}
		}
		/// <summary>
		/// 成本价 
		/// </summary>
		public decimal cost_price
		{
			set{ _cost_price=value;}
			get{return _cost_price;}
		}
		/// <summary>
		/// 销售原价 
		/// </summary>
		public decimal sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		/// <summary>
		/// 交易货品的金额 
		/// </summary>
		public decimal sheet_amt
		{
			// The amount is not computed from real_qty and price. With real_qty 3 and price 2.00,
			// sheet_amt still reads 0 until a caller sets 6.00 or any other figure.
			set{ _sheet_amt=value;}
			get{return _sheet_amt;}
		}
		/// <summary>
		/// 对于销售交易就是销售部门，对于采购交易就是收货部门，对于调拨就是调入部门 
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 对于销售交易就是销售部门，对于采购交易就是收货部门，对于调拨就是调入部门 
		/// </summary>
		public string d_branch_no
		{
			set{ _d_branch_no=value;}
			get{return _d_branch_no;}
		}
		/// <summary>
		/// 对于销售交易就是销货员编码，对于采购交易就是补定价确定后的采购员，对于调拨补定价确定后的调拨员； 
		/// </summary>
		public string trans_no
		{
			set{ _trans_no=value;}
			get{return _trans_no;}
		}
		/// <summary>
		/// 非仓管员，登入操作员，POS号等可以从数据库里直接反映出来的信息，但是为了加快检索速度，可以把这些信息直接保存到相应的单据信息和流水信息里边 
		/// </summary>
		public string db_no
		{
			set{ _db_no=value;}
			get{return _db_no;}
		}
		/// <summary>
		/// 如果销售是针对客户的那么这个就是Customer，如果采购是从供应商那边进来的，那么这个就是供应商,VIP销售，该字段为会员编号 
		/// </summary>
		public string supcust_no
		{
			set{ _supcust_no=value;}
			get{return _supcust_no;}
		}
		/// <summary>
		/// 销售方式（赊销、现销等），为最大化利润呈现日报表、流水表的不同统计布局，在出库、入库和查询流水、报表时会用上这个属性信息。 
		/// </summary>
		public string sale_way
		{
			set{ _sale_way=value;}
			get{return _sale_way;}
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
		/// 预执行数量，其他功能可以用来表示在业务单据中要执行为流水时,本次执行数量.是一个临时用数量 
		/// </summary>
		public decimal pre_qnty
		{
			// Kept apart from real_qty, since nothing in the class copies one into the other.
			set{ _pre_qnty=value;}
			get{return _pre_qnty;}
		}
		/// <summary>
		/// 货品在这里的保持过期时间,(放在流水表上#是批量输入流水(根据单据中包含的销货单,采购单等识别为具体的交易))，保证与上一笔是一致的 
		/// </summary>
		public DateTime valid_date
		{
			// Being a non-nullable DateTime, an unset date reads as DateTime.MinValue rather than
			// null. The same holds for oper_date, acc_date, produce_date and upload_date.
			set{ _valid_date=value;}
			get{return _valid_date;}
		}
		/// <summary>
		/// 账务日期 
		/// </summary>
		public DateTime acc_date
		{
			set{ _acc_date=value;}
			get{return _acc_date;}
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
		/// 核销标志 
		/// </summary>
		public string com_flag
		{
			set{ _com_flag=value;}
			get{return _com_flag;}
		}
		/// <summary>
		/// 供应商返利率 
		/// </summary>
		public decimal sup_ly_rate
		{
			// Rates such as sup_ly_rate, return_rate, cls_rate and pp_rate are stored as raw
			// decimals. The class neither bounds them nor applies them to any price or amount.
			set{ _sup_ly_rate=value;}
			get{return _sup_ly_rate;}
		}
		/// <summary>
		/// 对账标志 
		/// </summary>
		public string pay_flag
		{
			set{ _pay_flag=value;}
			get{return _pay_flag;}
		}
		/// <summary>
		/// 供应商销售方式 
		/// </summary>
		public string sup_sale_way
		{
			set{ _sup_sale_way=value;}
			get{return _sup_sale_way;}
		}
		/// <summary>
		/// 供应商编号 
		/// </summary>
		public string sup_no
		{
			set{ _sup_no=value;}
			get{return _sup_no;}
		}
		/// <summary>
		/// POS号 
		/// </summary>
		public int pos_id
		{
			// Unlike the string codes, pos_id is an int, so an unset value reads as 0 rather than
			// null.
			set{ _pos_id=value;}
			get{return _pos_id;}
		}
		/// <summary>
		/// 分销仓单据类型,如销售订单，发出商品单，其他功能模块使用视为单据类型 
		/// </summary>
		public string dpfm_type
		{
			set{ _dpfm_type=value;}
			get{return _dpfm_type;}
		}
		/// <summary>
		/// 退货返利率 
		/// </summary>
		public decimal return_rate
		{
			set{ _return_rate=value;}
			get{return _return_rate;}
		}
		/// <summary>
		/// 类别编码 
		/// </summary>
		public string cls_no
		{
			set{ _cls_no=value;}
			get{return _cls_no;}
		}
		/// <summary>
		/// 类别折扣 
		/// </summary>
		public decimal cls_rate
		{
			set{ _cls_rate=value;}
			get{return _cls_rate;}
		}
		/// <summary>
		/// 品牌编号 
		/// </summary>
		public string pp_no
		{
			set{ _pp_no=value;}
			get{return _pp_no;}
		}
		/// <summary>
		/// 品牌折扣 
		/// </summary>
		public decimal pp_rate
		{
			set{ _pp_rate=value;}
			get{return _pp_rate;}
		}
		/// <summary>
		/// 预定业务员 
		/// </summary>
		public string order_man
		{
			set{ _order_man=value;}
			get{return _order_man;}
		}
		/// <summary>
		/// 合并标志 
		/// </summary>
		public string combine_sta
		{
			set{ _combine_sta=value;}
			get{return _combine_sta;}
		}
		/// <summary>
		/// modify 1.0.9.5#支持组合套餐销售 
		/// </summary>
		public string sheet_item
		{
			set{ _sheet_item=value;}
			get{return _sheet_item;}
		}
		/// <summary>
		/// modify 1.0.9.5#退货标志 
		/// </summary>
		public string re_flag
		{
			set{ _re_flag=value;}
			get{return _re_flag;}
		}
		/// <summary>
		/// modify 1.0.9.5#生产日期 
		/// </summary>
		public DateTime produce_date
		{
			set{ _produce_date=value;}
			get{return _produce_date;}
		}
		/// <summary>
		/// modify 1.0.9.5#条码 
		/// </summary>
		public string item_barcode
		{
			set{ _item_barcode=value;}
			get{return _item_barcode;}
		}
		/// <summary>
		/// modify 1.0.9.5#颜色 
		/// </summary>
		public string color_code
		{
			set{ _color_code=value;}
			get{return _color_code;}
		}
		/// <summary>
		/// modify 1.0.9.5#尺码 
		/// </summary>
		public string size_code
		{
			set{ _size_code=value;}
			get{return _size_code;}
		}
		/// <summary>
		/// modify 1.0.9.5#是否支付返利 
		/// </summary>
		public string sup_ly_paid
		{
			set{ _sup_ly_paid=value;}
			get{return _sup_ly_paid;}
		}
		/// <summary>
		/// modify 1.0.9.5#上传数据日期 
		/// </summary>
		public DateTime upload_date
		{
			set{ _upload_date=value;}
			get{return _upload_date;}
		}
		/// <summary>
		/// modify 1.0.9.5#非促销折扣金额 
		/// </summary>
		public decimal nosale_amt
		{
			// Held as its own figure; it is not subtracted from or checked against sheet_amt here.
			set{ _nosale_amt=value;}
			get{return _nosale_amt;}
		}
		/// <summary>
		/// modify 1.0.9.5#是否代销 
		/// </summary>
		public string dd_flag
		{
			// dd_flag, like the other flag fields, is a free string, and no set of allowed values
			// is enforced.
			set{ _dd_flag=value;}
			get{return _dd_flag;}
		}
		#endregion Model

	}
}
