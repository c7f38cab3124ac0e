/*
 * Holds one sale line's data as a mutable, serializable record exposed through the IPrintSale
 * members. Each value lives in a private field behind a property whose getter and setter pass it
 * through unchanged. The class does no validation, rounding or derivation, so whatever a caller
 * assigns is exactly what later readers see. Four auto-properties sit outside the explicit field
 * list and have their own compiler-generated storage. Clone makes a shallow copy: the plan object
 * and the plan lists are shared between an original and its copies, while numbers, dates and flags
 * are copied by value. No member depends on another having been set first.
 */
using System.Collections.Generic;
using System;
using System.Data.SqlClient;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Binary serialization of an instance writes every field, including the auto-property backing
    /// fields. When CurPlan, ListPlan, TotPlan or MorePlan hold non-null values, PlanMasterExtend
    /// and PlanMasterInfo must also be serializable, or the formatter throws a
    /// SerializationException.
    /// </summary>
    [Serializable]
    public class SaleFlowInfo : IPrintSale
    {
        /// <summary>
        /// These four auto-properties are null on a new instance and are copied by Clone like the
        /// explicit fields. No other member of the class reads or writes them.
        /// </summary>
        public string unit_no { get; set; }
        public string item_size { get; set; }
        public string OriInputItemNo { get; set; }
        /// <summary>
        /// sale_man_name is stored apart from sale_man further down. Assigning one leaves the other
        /// unchanged, so the two can disagree unless a caller sets both.
        /// </summary>
        public string sale_man_name { get; set; }
        
        /// <summary>
        /// Returns object, so callers cast the result back to SaleFlowInfo. For example, after var
        /// copy = (SaleFlowInfo)line.Clone(), setting copy.sale_qnty = 3 leaves line.sale_qnty
        /// unchanged. But copy.ListPlan.Add(p) also shows up in line.ListPlan, because both point
        /// at one list. Assigning a new list to copy.ListPlan ends that sharing for the copy only.
        /// </summary>
        public System.Object Clone()
        {
            // MemberwiseClone copies every field, the auto-property backing fields included,
            // without running a constructor. Strings are shared but immutable, so only CurPlan and
            // the three lists end up aliased between the copies.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Each private field backs exactly one property below and starts at its type default: 0
        /// for decimal and int fields, and null for strings, the plan object and the lists.
        /// </summary>
        private decimal _accNum;
        private string _allowFlag;
        private string _branchNo;
        private decimal _brandRate;
        private string _cardId;
        private string _cardNo;
        private string _changePrice;
        private decimal _clssRate;
        private string _comFlag;
        private decimal _comNo;
        private int _combineSta;
        private decimal _costPrice;
        /// <summary>
        /// Holds a reference, not a copy. The CurPlan setter stores the caller's object, so later
        /// changes the caller makes to it are visible through this line and through any clone of
        /// it.
        /// </summary>
        private PlanMasterExtend _curPlan;
        private decimal _decRate;
        private string _dpfmType;
        private string _enDis;
        private decimal _flowId;
        private string _flowNo;
        private decimal _inPrice;
        private string _itemBrand;
        private string _itemClsno;
        private string _itemName;
        private string _itemNo;
        private string _itemStock;
        private string _itemSubname;
        private string _itemSubno;
        private string _lastItemName;
        /// <summary>
        /// The lists are never created here. ListPlan, TotPlan and MorePlan read as null until a
        /// caller assigns them, so code that adds entries has to assign a list first.
        /// </summary>
        private List<PlanMasterExtend> _listPlan;
        private List<PlanMasterExtend> _totPlan;
        private List<PlanMasterInfo> _morePlan;
        private int _measureFlag;
        /// <summary>
        /// With no assignment, oper_date reads as DateTime.MinValue rather than any current time.
        /// </summary>
        private DateTime _operDate;
        private string _operId;
        private string _planNo;
        private string _posId;
        private decimal _prefAmt;
        private decimal _price;
        private int _proId;
        private string _promoteFlag;
        private decimal _saleDutyRate;
        /// <summary>
        /// sale_flag, combine_sta, measure_flag and pro_id are plain ints with no range checks. Any
        /// value, negatives included, is kept as given.
        /// </summary>
        private int _saleFlag;
        private string _saleMan;
        private decimal _saleMoney;
        private decimal _salePrice;
        private decimal _saleQnty;
        private decimal _saleRate;
        private string _sellWay;
        private string _serialsNo;
        private decimal _shiftNo;
        private decimal _sourceMoney;
        private decimal _sourcePrice;
        private string _vipAccFlag;
        private string _specFlag;
        /// <summary>
        /// source_vip_price and the five vip price fields are independent values. None is computed
        /// from another or from price, so each reads 0 until it is set explicitly.
        /// </summary>
        private decimal _sourceVipPrice;
        private decimal _vipAccNum;
        private decimal _vipPrice;
        private decimal _vipPrice2;
        private decimal _vipPrice3;
        private decimal _vipPrice4;
        private decimal _vipPrice5;

        #region IPrintSale 成员

        /// <summary>
        /// Like every property in this region, the getter and setter only read and write the
        /// backing field. There are no side effects, notifications or checks, so a negative acc_num
        /// is stored as given.
        /// </summary>
        public decimal acc_num
        {
            get
            {
                return this._accNum;
            }
            set
            {
                this._accNum = value;
            }
        }
        public string allow_flag
        {
            get
            {
                return this._allowFlag;
            }
            set
            {
                this._allowFlag = value;
            }
        }
        public string branch_no
        {
            get
            {
                return this._branchNo;
            }
            set
            {
                this._branchNo = value;
            }
        }
        /// <summary>
        /// Brand_rate breaks the lower-case naming of its neighbours. Reflection lookups by name
        /// are case-sensitive by default, so code that finds it by name must use this exact
        /// spelling.
        /// </summary>
        public decimal Brand_rate
        {
            get
            {
                return this._brandRate;
            }
            set
            {
                this._brandRate = value;
            }
        }
        /// <summary>
        /// card_id and card_no are separate strings with separate fields. Setting one does not fill
        /// in the other.
        /// </summary>
        public string card_id
        {
            get
            {
                return this._cardId;
            }
            set
            {
                this._cardId = value;
            }}

        public string card_no
        {
            get
            {
                return this._cardNo;
            }
            set
            {
                this._cardNo = value;
            }
        }
        /// <summary>
        /// change_price is a string, not a decimal like the price fields, so no numeric conversion
        /// or check is applied to it.
        /// </summary>
        public string change_price 
        { 
            get
            {
                return this._changePrice;
            }
            set
            {
                this._changePrice = value;
            }

        }
        public decimal clss_rate { 
            get
            {
                return this._clssRate;
            }
            set
            {
                this._clssRate = value;
            }
        
        }
        public string com_flag { 
            get
            {
                return this._comFlag;
            }
            set
            {
                this._comFlag = value;
            }
        
        }
        public decimal com_no { 
            get
            {
                return this._comNo;
            }
            set
            {
                this._comNo = value;
            }
        
        }
        public int combine_sta { 
            get
            {
                return this._combineSta;
            }
            set
            {
                this._combineSta = value;
            }
        
        }
        public decimal cost_price { 
            get
            {
                return this._costPrice;
            }
            set
            {
                this._costPrice = value;
            }
        
        }
        /// <summary>
        /// Returns the stored reference itself. A caller that modifies the returned plan changes
        /// this line's plan directly.
        /// </summary>
        public PlanMasterExtend CurPlan { 
            get
            {
                return this._curPlan;
            }
            set
            {
                this._curPlan = value;
            }
        
        }
        public decimal dec_rate { 
            get
            {
                return this._decRate;
            }
            set
            {
                this._decRate = value;
            }
        
        }
        public string dpfm_type { 
            get
            {
                return this._dpfmType;
            }
            set
            {
                this._dpfmType = value;
            }
        
        }
        public string en_dis { 
            get
            {
                return this._enDis;
            }
            set
            {
                this._enDis = value;
            }
        
        }
        public decimal flow_id { 
            get
            {
                return this._flowId;
            }
            set
            {
                this._flowId = value;
            }
        
        }
        public string flow_no { 
            get
            {
                return this._flowNo;
            }
            set
            {
                this._flowNo = value;
            }
        
        }
        public decimal in_price { 
            get
            {
                return this._inPrice;
            }
            set
            {
                this._inPrice = value;
            }
        
        }
        public string item_brand { 
            get
            {
                return this._itemBrand;
            }
            set
            {
                this._itemBrand = value;
            }
        
        }
        public string item_clsno { 
            get
            {
                return this._itemClsno;
            }
            set
            {
                this._itemClsno = value;
            }
        
        }
        public string item_name { 
            get
            {
                return this._itemName;
            }
            set
            {
                this._itemName = value;
            }
        
        }
        public string item_no { 
            get
            {
                return this._itemNo;
            }
            set
            {
                this._itemNo = value;
            }
        
        }
        public string item_stock { 
            get
            {
                return this._itemStock;
            }
            set
            {
                this._itemStock = value;
            }
        
        }
        public string item_subname { 
            get
            {
                return this._itemSubname;
            }
            set
            {
                this._itemSubname = value;
            }
        
        }
        public string item_subno { 
            get
            {
                return this._itemSubno;
            }
            set
            {
                this._itemSubno = value;
            }
        
        }
        /// <summary>
        /// ListPlan and TotPlan hand out the stored list directly. A caller holding the list can
        /// add or remove entries without going through the setter.
        /// </summary>
        public List<PlanMasterExtend> ListPlan { 
            get
            {
                return this._listPlan;
            }
            set
            {
                this._listPlan = value;
            }
        
        }
        public int measure_flag { 
            get
            {
                return this._measureFlag;
            }
            set
            {
                this._measureFlag = value;
            }
        
        }
        /// <summary>
        /// MorePlan holds PlanMasterInfo items, while ListPlan and TotPlan hold PlanMasterExtend.
        /// The three lists are unrelated, and none is filled from another.
        /// </summary>
        public List<PlanMasterInfo> MorePlan { 
            get
            {
                return this._morePlan;
            }
            set
            {
                this._morePlan = value;
            }
        
        }
        public DateTime oper_date { 
            get
            {
                return this._operDate;
            }
            set
            {
                this._operDate = value;
            }
        
        }
        public string oper_id { 
            get
            {
                return this._operId;
            }
            set
            {
                this._operId = value;
            }
        
        }
        public string plan_no { 
            get
            {
                return this._planNo;
            }
            set
            {
                this._planNo = value;
            }
        
        }
        /// <summary>
        /// The property is spelled posid while its field is _posId; both refer to the same value.
        /// </summary>
        public string posid { 
            get
            {
                return this._posId;
            }
            set
            {
                this._posId = value;
            }
        
        }
        public decimal pref_amt { 
            get
            {
                return this._prefAmt;
            }
            set
            {
                this._prefAmt = value;
            }
        
        }
        /// <summary>
        /// price, sale_price and source_price are stored independently. Assigning one never adjusts
        /// the others.
        /// </summary>
        public decimal price { 
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        
        }
        public int pro_id { 
            get
            {
                return this._proId;
            }
            set
            {
                this._proId = value;
            }
        
        }
        public string promote_flag { 
            get
            {
                return this._promoteFlag;
            }
            set
            {
                this._promoteFlag = value;
            }
        
        }
        public decimal sale_duty_rate { 
            get
            {
                return this._saleDutyRate;
            }
            set
            {
                this._saleDutyRate = value;
            }
        
        }
        public int sale_flag { 
            get
            {
                return this._saleFlag;
            }
            set
            {
                this._saleFlag = value;
            }
        
        }
        public string sale_man { 
            get
            {
                return this._saleMan;
            }
            set
            {
                this._saleMan = value;
            }
        
        }
        /// <summary>
        /// sale_money is never derived from sale_price and sale_qnty. Setting sale_price to 2.50
        /// and sale_qnty to 4 on a new instance leaves sale_money at 0 until the caller assigns
        /// 10.00 or some other total itself.
        /// </summary>
        public decimal sale_money { 
            get
            {
                return this._saleMoney;
            }
            set
            {
                this._saleMoney = value;
            }
        
        }
        public decimal sale_price { 
            get
            {
                return this._salePrice;
            }
            set
            {
                this._salePrice = value;
            }
        
        }
        /// <summary>
        /// sale_qnty is a decimal, so a fractional quantity such as 0.75 is stored as given. The
        /// class does not consult measure_flag or reject zero or negative quantities.
        /// </summary>
        public decimal sale_qnty { 
            get
            {
                return this._saleQnty;
            }
            set
            {
                this._saleQnty = value;
            }
        
        }
        public decimal sale_rate { 
            get
            {
                return this._saleRate;
            }
            set
            {
                this._saleRate = value;
            }
        
        }
        public string sell_way { 
            get
            {
                return this._sellWay;
            }
            set
            {
                this._sellWay = value;
            }
        
        }
        public string serials_no { 
            get
            {
                return this._serialsNo;
            }
            set
            {
                this._serialsNo = value;
            }
        
        }
        public decimal shift_no { 
            get
            {
                return this._shiftNo;
            }
            set
            {
                this._shiftNo = value;
            }
        
        }
        /// <summary>
        /// source_money, like sale_money, is only stored. Nothing here recomputes pref_amt when
        /// either of them changes.
        /// </summary>
        public decimal source_money { 
            get
            {
                return this._sourceMoney;
            }
            set
            {
                this._sourceMoney = value;
            }
        
        }
        public decimal source_price { 
            get
            {
                return this._sourcePrice;
            }
            set
            {
                this._sourcePrice = value;
            }
        
        }
        public decimal source_vip_price { 
            get
            {
                return this._sourceVipPrice;
            }
            set
            {
                this._sourceVipPrice = value;
            }
        
        }
        public string spec_flag { 
            get
            {
                return this._specFlag;
            }
            set
            {
                this._specFlag = value;
            }
        
        }
        public List<PlanMasterExtend> TotPlan { 
            get
            {
                return this._totPlan;
            }
            set
            {
                this._totPlan = value;
            }
        
        }
        public string vip_acc_flag { 
            get
            {
                return this._vipAccFlag;
            }
            set
            {
                this._vipAccFlag = value;
            }
        
        }
        public decimal vip_acc_num { 
            get
            {
                return this._vipAccNum;
            }
            set
            {
                this._vipAccNum = value;
            }
        
        }
        public decimal vip_price { 
            get
            {
                return this._vipPrice;
            }
            set
            {
                this._vipPrice = value;
            }
        
        }
        public decimal vip_price2 { 
            get
            {
                return this._vipPrice2;
            }
            set
            {
                this._vipPrice2 = value;
            }
        
        }
        public decimal vip_price3 { 
            get
            {
                return this._vipPrice3;
            }
            set
            {
                this._vipPrice3 = value;
            }
        
        }
        /// <summary>
        /// vip_price4 and the two properties after it use compact one-line accessors. They behave
        /// the same as the longer ones above: a straight read and write of the field.
        /// </summary>
        public decimal vip_price4 {
            get { return this._vipPrice4; }
            set { this._vipPrice4 = value; }
        }
        /// <summary>
        /// last_item_name is stored apart from item_name. Changing item_name does not copy the old
        /// value here, so callers that want the previous name must set it themselves.
        /// </summary>
        public string last_item_name
        {
            get { return this._lastItemName; }
            set { this._lastItemName = value; }
        }
        public decimal vip_price5
        {
            get { return this._vipPrice5; }
            set { this._vipPrice5 = value; }
        }
        #endregion
    }
}
