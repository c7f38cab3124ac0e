/*
 * Holds one record of 32 fields: customer number, name, address and phone, item, branch and
 * counter numbers, several prices, quantity and amounts, two dates, operator, shift, and a set of
 * flag and extra string fields. Every property is a plain pass-through to its private field, so
 * the class stores values without checking or deriving them. For example, sale_money is never
 * computed here from sale_price and sale_qnty. It implements ICloneable, so a record can be copied
 * with Clone and the copy edited on its own, but unlike the two operator classes it carries no
 * Serializable attribute.
 */
using System;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Because the type lacks the Serializable attribute, BinaryFormatter-style serializers throw
    /// SerializationException when asked to serialize an instance.
    /// </summary>
    public class OrderSaleFlowInfo:ICloneable
    {
        /// <summary>
        /// flowNo is a string while flowId is a decimal. They are separate fields, and nothing here
        /// keeps them in step.
        /// </summary>
        private string flowNo;
        private string custNo;
        private string custAddr;
        private decimal flowId;
        private string comFlag;
        private string memo_;
        private string custName;
        private string custTel;
        private string chrStan;
        /// <summary>
        /// cvStatus is an int that defaults to 0, and no set of allowed values is enforced.
        /// </summary>
        private int cvStatus;
        private decimal comNo;
        private string counterNo;
        /// <summary>
        /// All decimal prices and amounts default to 0 when unset, so a zero cannot be told apart
        /// from a missing value.
        /// </summary>
        private decimal inPrice;
        private string branchNo;
        private string itemNo;
        private decimal sourcePrice;
        /// <summary>
        /// Both operDate and outDate are non-nullable and read as DateTime.MinValue until assigned,
        /// and no check ties one date to the other.
        /// </summary>
        private DateTime operDate;
        private string operId;
        private decimal orderAmt;
        private string specFlag;
        private string shiftNo;
        private DateTime outDate;
        private decimal prefAmt;
        private string other1_;
        private string sellWay;
        private decimal salePrice;
        private decimal saleQnty;
        private decimal nStan;
        private string other2_;
        private string remoteFlag;
        private decimal saleMoney;
        private string saleMan;

        /// <summary>
        /// Makes a shallow copy through MemberwiseClone. With only string, int, decimal and
        /// DateTime fields, changing the copy leaves the source untouched. Callers cast the
        /// returned object to OrderSaleFlowInfo.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        public string branch_no {
            get
            {
                return this.branchNo;
            }
            set
            {
                this.branchNo = value;
            }
        }

        public string chr_stan {
            get
            {
                return this.chrStan;
            }
            set
            {
                this.chrStan = value;
            }
        }

        public string com_flag {
            get
            {
                return this.comFlag;
            }
            set
            {
                this.comFlag = value;
            }
        }

        public decimal com_no {
            get
            {
                return this.comNo;
            }
            set
            {
                this.comNo = value;
            }
        }

        public string counter_no {
            get
            {
                return this.counterNo;
            }
            set
            {
                this.counterNo = value;
            }
        }

        public string cust_addr {
            get
            {
                return this.custAddr;
            }
            set
            {
                this.custAddr = value;
            }
        }

        public string cust_name {
            get
            {
                return this.custName;
            }
            set
            {
                this.custName = value;
            }
        }

        public string cust_no {
            get
            {
                return this.custNo;
            }
            set
            {
                this.custNo = value;
            }
        }

        public string cust_tel {
            get
            {
                return this.custTel;
            }
            set
            {
                this.custTel = value;
            }
        }

        public int cv_status {
            get
            {
                return this.cvStatus;
            }
            set
            {
                this.cvStatus = value;
            }
        }

        public decimal flow_id {
            get
            {
                return this.flowId;
            }
            set
            {
                this.flowId = value;
            }
        }

        public string flow_no {
            get
            {
                return this.flowNo;
            }
            set
            {
                this.flowNo = value;
            }
        }

        public decimal in_price {
            get
            {
                return this.inPrice;
            }
            set
            {
                this.inPrice = value;
            }
        }

        public string item_no {
            get
            {
                return this.itemNo;
            }
            set
            {
                this.itemNo = value;
            }
        }

        public string memo {
            get
            {
                return this.memo_;
            }
            set
            {
                this.memo_ = value;
            }
        }

        public decimal n_stan {
            get
            {
                return this.nStan;
            }
            set
            {
                this.nStan = value;
            }
        }

        public DateTime oper_date {
            get
            {
                return this.operDate;
            }
            set
            {
                this.operDate = value;
            }
        }

        public string oper_id {
            get
            {
                return this.operId;
            }
            set
            {
                this.operId = value;
            }
        }

        /// <summary>
        /// This order_amt is a property on this class and has no link in code to OrderInfo's public
        /// order_amt field, so copying between them is up to callers.
        /// </summary>
        public decimal order_amt {
            get
            {
                return this.orderAmt;
            }
            set
            {
                this.orderAmt = value;
            }
        }

        /// <summary>
        /// other1 and other2 accept any string, including null or empty, and no format is enforced
        /// on them here.
        /// </summary>
        public string other1 {
            get
            {
                return this.other1_;
            }
            set
            {
                this.other1_ = value;
            }
        }

        public string other2 {
            get
            {
                return this.other2_;
            }
            set
            {
                this.other2_ = value;
            }
        }

        public DateTime out_date {
            get
            {
                return this.outDate;
            }
            set
            {
                this.outDate = value;
            }
        }

        /// <summary>
        /// pref_amt is stored as given, and nothing subtracts it from sale_money or checks it
        /// against source_price.
        /// </summary>
        public decimal pref_amt {
            get
            {
                return this.prefAmt;
            }
            set
            {
                this.prefAmt = value;
            }
        }

        /// <summary>
        /// remote_flag, com_flag and spec_flag are strings, so any text, including null or empty,
        /// is accepted, and no set of allowed values is defined here.
        /// </summary>
        public string remote_flag {
            get
            {
                return this.remoteFlag;
            }
            set
            {
                this.remoteFlag = value;
            }
        }

        public string sale_man {
            get
            {
                return this.saleMan;
            }
            set
            {
                this.saleMan = value;
            }
        }

        /// <summary>
        /// For example, with sale_price 2.5 and sale_qnty 4, sale_money stays 0 until a caller sets
        /// it, because no setter derives it.
        /// </summary>
        public decimal sale_money {
            get
            {
                return this.saleMoney;
            }
            set
            {
                this.saleMoney = value;
            }
        }

        public decimal sale_price {
            get
            {
                return this.salePrice;
            }
            set
            {
                this.salePrice = value;
            }
        }

        /// <summary>
        /// Quantity is a decimal, so fractional quantities such as 0.5 are kept exactly, and a
        /// negative value is also accepted.
        /// </summary>
        public decimal sale_qnty {
            get
            {
                return this.saleQnty;
            }
            set
            {
                this.saleQnty = value;
            }
        }

        public string sell_way {
            get
            {
                return this.sellWay;
            }
            set
            {
                this.sellWay = value;
            }
        }

        public string shift_no {
            get
            {
                return this.shiftNo;
            }
            set
            {
                this.shiftNo = value;
            }
        }

        public decimal source_price {
            get
            {
                return this.sourcePrice;
            }
            set
            {
                this.sourcePrice = value;
            }
        }

        public string spec_flag {
            get
            {
                return this.specFlag;
            }
            set
            {
                this.specFlag = value;
            }
        }
    }
}
