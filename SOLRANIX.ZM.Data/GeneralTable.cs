/*
 * Three plain data holders, SaleSpeInfo, TendVipInfo and VipAccListInfo, each keep private fields
 * exposed one-for-one through public get/set properties, and they do nothing beyond storing and
 * copying. Values pass straight in and out, so whatever a caller stores is exactly what the next
 * reader gets. No property depends on another, and the calls need no particular order. Each class
 * has a Clone method built on MemberwiseClone, which gives a shallow copy; in practice the copy is
 * independent, because every field is a string, a value type or a nullable value type. Only
 * VipAccListInfo is marked Serializable.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// SaleSpeInfo has no constructor, so a new instance starts with every string null, flow_id and
    /// sale_amt at 0, oper_date at DateTime.MinValue and each nullable field null.
    /// </summary>
    public class SaleSpeInfo
    {
        private string branchNo;
        private string comFlag;
        private string custAddr;
        private string custMan;
        private string custName;
        private string custOther1;
        private string custOther2;
        private string custTel;
        /// <summary>
        /// flowId is a plain decimal, so an unset flow_id reads as 0 rather than null, and this
        /// property cannot tell an unset id from an id that was actually set to 0.
        /// </summary>
        private decimal flowId;
        private string flowNo;
        /// <summary>
        /// operDate is non-nullable, so it is never absent; an instance whose oper_date was never
        /// assigned reports DateTime.MinValue, which is not later than any other DateTime.
        /// </summary>
        private DateTime operDate;
        private string operId;
        /// <summary>
        /// payAmt, payDate and payedAmt are nullable, unlike saleAmt and operDate, so null here
        /// stays distinct from 0 or MinValue; reading .Value on one that is null throws
        /// InvalidOperationException, so readers check HasValue or use GetValueOrDefault.
        /// </summary>
        private decimal? payAmt;
        private DateTime? payDate;
        private string payFlag;
        private string payNo;
        private string payOper;
        private string payWay;
        private decimal? payedAmt;
        private decimal saleAmt;
        private string tempCustNo;

        /// <summary>
        /// MemberwiseClone copies each field, and strings are immutable, so the copy and the
        /// original can change separately: if a is cloned to b and b.sale_amt is then set to 12.50,
        /// a.sale_amt keeps its old value, and setting b.cust_name leaves a.cust_name on its
        /// previous string.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public string branch_no
        {
            // Setters store the value as given, with no trimming, null check or validation.
            get
            {
                return this.branchNo;
            }
            set
            {
                this.branchNo = value;
            }
        }

        public string com_flag
        {
            get
            {
                return this.comFlag;
            }
            set
            {
                this.comFlag = value;
            }
        }

        public string cust_addr
        {
            get
            {
                return this.custAddr;
            }
            set
            {
                this.custAddr = value;
            }
        }

        public string cust_man
        {
            get
            {
                return this.custMan;
            }
            set
            {
                this.custMan = value;
            }
        }

        public string cust_name
        {
            get
            {
                return this.custName;
            }
            set
            {
                this.custName = value;
            }
        }

        public string cust_other1
        {
            get
            {
                return this.custOther1;
            }
            set
            {
                this.custOther1 = value;
            }
        }

        public string cust_other2
        {
            get
            {
                return this.custOther2;
            }
            set
            {
                this.custOther2 = value;
            }
        }

        public string cust_tel
        {
            get
            {
                return this.custTel;
            }
            set
            {
                this.custTel = value;
            }
        }

        public decimal flow_id
        {
            get
            {
                return this.flowId;
            }
            set
            {
                this.flowId = value;
            }
        }

        public string flow_no
        {
            get
            {
                return this.flowNo;
            }
            set
            {
                this.flowNo = value;
            }
        }

        public DateTime oper_date
        {
            get
            {
                return this.operDate;
            }
            set
            {
                this.operDate = value;
            }
        }

        public string oper_id
        {
            get
            {
                return this.operId;
            }
            set
            {
                this.operId = value;
            }
        }

        public decimal? pay_amt
        {
            get
            {
                return this.payAmt;
            }
            set
            {
                this.payAmt = value;
            }
        }

        public DateTime? pay_date
        {
            get
            {
                return this.payDate;
            }
            set
            {
                this.payDate = value;
            }
        }

        public string pay_flag
        {
            get
            {
                return this.payFlag;
            }
            set
            {
                this.payFlag = value;
            }
        }

        public string pay_no
        {
            get
            {
                return this.payNo;
            }
            set
            {
                this.payNo = value;
            }
        }

        public string pay_oper
        {
            get
            {
                return this.payOper;
            }
            set
            {
                this.payOper = value;
            }
        }

        public string pay_way
        {
            get
            {
                return this.payWay;
            }
            set
            {
                this.payWay = value;
            }
        }

        /// <summary>
        /// payed_amt is stored separately from pay_amt and sale_amt; nothing here computes one from
        /// another, so keeping them consistent is left to the callers.
        /// </summary>
        public decimal? payed_amt
        {
            get
            {
                return this.payedAmt;
            }
            set
            {
                this.payedAmt = value;
            }
        }

        public decimal sale_amt
        {
            get
            {
                return this.saleAmt;
            }
            set
            {
                this.saleAmt = value;
            }
        }

        public string temp_cust_no
        {
            get
            {
                return this.tempCustNo;
            }
            set
            {
                this.tempCustNo = value;
            }
        }
    }

    /// <summary>
    /// TendVipInfo implements ICloneable, so it can be copied through that interface as well as
    /// directly; it has no constructor and no checks, so any amount, rate or quantity, negatives
    /// included, is kept exactly as given.
    /// </summary>
    public class TendVipInfo : ICloneable
    {
        private string cardId;
        private string cardNo;
        private string comFlag;
        private string commentsText;
        private bool isNew;
        private string itemNo;
        /// <summary>
        /// limitAmt and limitQty are nullable while useQty and salePrice are not, so a limit that
        /// was never set shows as null, but a use quantity that was never set shows as 0.
        /// </summary>
        private decimal? limitAmt;
        private decimal? limitQty;
        private DateTime? realOperdate;
        private decimal? realQty;
        private decimal useMoney;
        private decimal returnRate;
        private decimal saleDutyRate;
        private decimal salePrice;
        private decimal useQty;
        private string saleId;

        /// <summary>
        /// Property names in this class mix casing, with Use_Money, Return_Rate, Sale_Duty_Rate and
        /// Sale_ID beside lower-case names such as sale_price; C# names are case-sensitive, so code
        /// that looks members up by name must match these exactly.
        /// </summary>
        public decimal Use_Money
        {
            get
            {
                return this.useMoney;
            }
            set
            {
                this.useMoney = value;
            }
        }

        public decimal Return_Rate
        {
            get
            {
                return this.returnRate;
            }
            set
            {
                this.returnRate = value;
            }
        }

        public decimal Sale_Duty_Rate
        {
            get
            {
                return this.saleDutyRate;
            }
            set
            {
                this.saleDutyRate = value;
            }
        }

        public decimal sale_price
        {
            get
            {
                return this.salePrice;
            }
            set
            {
                this.salePrice = value;
            }
        }

        public decimal use_qty
        {
            get
            {
                return this.useQty;
            }
            set
            {
                this.useQty = value;
            }
        }

        public string card_id
        {
            get
            {
                return this.cardId;
            }
            set
            {
                this.cardId = value;
            }
        }

        public string card_no
        {
            get
            {
                return this.cardNo;
            }
            set
            {
                this.cardNo = value;
            }
        }

        public string com_flag
        {
            get
            {
                return this.comFlag;
            }
            set
            {
                this.comFlag = value;
            }
        }

        public string comments
        {
            get
            {
                return this.commentsText;
            }
            set
            {
                this.commentsText = value;
            }
        }

        /// <summary>
        /// IsNew defaults to false, and nothing in this class sets it, so it changes only when a
        /// caller assigns it.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return this.isNew;
            }
            set
            {
                this.isNew = value;
            }
        }

        public string item_no
        {
            get
            {
                return this.itemNo;
            }
            set
            {
                this.itemNo = value;
            }
        }

        public decimal? limit_amt
        {
            get
            {
                return this.limitAmt;
            }
            set
            {
                this.limitAmt = value;
            }
        }

        public decimal? limit_qty
        {
            get
            {
                return this.limitQty;
            }
            set
            {
                this.limitQty = value;
            }
        }

        public DateTime? real_operdate
        {
            get
            {
                return this.realOperdate;
            }
            set
            {
                this.realOperdate = value;
            }
        }

        public decimal? real_qty
        {
            get
            {
                return this.realQty;
            }
            set
            {
                this.realQty = value;
            }
        }

        public string Sale_ID
        {
            get
            {
                return this.saleId;
            }
            set
            {
                this.saleId = value;
            }
        }

        /// <summary>
        /// Clone copies all sixteen fields, IsNew included, so a copy taken from an instance with
        /// IsNew true also reports true until a caller changes it on the copy.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Serializable lets formatters that honour this attribute write every field; all sixteen are
    /// strings, decimals, a bool or nullable value types, which are themselves serializable. Those
    /// formatters work on fields, not properties, so renaming or retyping a private field changes
    /// the serialized shape.
    /// </summary>
    [Serializable]
    public class VipAccListInfo : ICloneable
    {
        /// <summary>
        /// acc_num and ope_date are nullable and start as null, while consum_amt and flow_id are
        /// plain decimals that start at 0.
        /// </summary>
        private decimal? accNum;
        private string branchNo;
        private string cardId;
        private string cardNo;
        private string cardType;
        private string comFlag;
        private decimal consumAmt;
        private decimal flowId;
        private string flowNo;
        private bool isNew;
        private string memoText;
        private string newCardno;
        private DateTime? opeDate;
        private string operDes;
        private string operId;
        private string operType;

        public decimal? acc_num
        {
            get
            {
                return this.accNum;
            }
            set
            {
                this.accNum = value;
            }
        }

        public string branch_no
        {
            get
            {
                return this.branchNo;
            }
            set
            {
                this.branchNo = value;
            }
        }

        public string card_id
        {
            get
            {
                return this.cardId;
            }
            set
            {
                this.cardId = value;
            }
        }

        public string card_no
        {
            get
            {
                return this.cardNo;
            }
            set
            {
                this.cardNo = value;
            }
        }

        public string card_type
        {
            get
            {
                return this.cardType;
            }
            set
            {
                this.cardType = value;
            }
        }

        public string com_flag
        {
            get
            {
                return this.comFlag;
            }
            set
            {
                this.comFlag = value;
            }
        }

        public decimal consum_amt
        {
            get
            {
                return this.consumAmt;
            }
            set
            {
                this.consumAmt = value;
            }
        }

        public decimal flow_id
        {
            get
            {
                return this.flowId;
            }
            set
            {
                this.flowId = value;
            }
        }

        public string flow_no
        {
            get
            {
                return this.flowNo;
            }
            set
            {
                this.flowNo = value;
            }
        }

        public bool IsNew
        {
            get
            {
                return this.isNew;
            }
            set
            {
                this.isNew = value;
            }
        }

        public string memo
        {
            get
            {
                return this.memoText;
            }
            set
            {
                this.memoText = value;
            }
        }

        /// <summary>
        /// new_cardno is stored apart from card_no; setting one never updates the other.
        /// </summary>
        public string new_cardno
        {
            get
            {
                return this.newCardno;
            }
            set
            {
                this.newCardno = value;
            }
        }

        public DateTime? ope_date
        {
            get
            {
                return this.opeDate;
            }
            set
            {
                this.opeDate = value;
            }
        }

        public string oper_des
        {
            get
            {
                return this.operDes;
            }
            set
            {
                this.operDes = value;
            }
        }

        public string oper_id
        {
            get
            {
                return this.operId;
            }
            set
            {
                this.operId = value;
            }
        }

        public string oper_type
        {
            get
            {
                return this.operType;
            }
            set
            {
                this.operType = value;
            }
        }

        /// <summary>
        /// Clone returns the shallow copy typed as object, so callers cast it back to
        /// VipAccListInfo; the cast always succeeds because MemberwiseClone keeps the runtime type
        /// of the instance.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
