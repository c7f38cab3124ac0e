/*
 * Holds one operator log entry in sixteen fields: cash_no and cashier_no, card and vip ids, sheet
 * and item numbers, price, money, flow number, award_grant, com_flag, type, shift, process, memo
 * and the operation time. Each property reads and writes its own private field with no checks, so
 * the object only carries data between other code. It is Serializable and ICloneable, and Clone
 * gives a copy that can be changed without touching the source.
 */
using System;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Field-based serializers save the private fields, so names such as memo_ and shift_ form the
    /// serialized layout and must stay stable for stored data to load.
    /// </summary>
    [Serializable]
    public class OperatorLogInfo:ICloneable
    {
        private string cashNo;
        private string comFlag;
        private string cardNo;
        private string cashierNo;
        private string awardGrant;
        /// <summary>
        /// flowNo, money_ and price_ are non-nullable decimals, so an unset value reads as 0 and
        /// cannot be told apart from a real zero.
        /// </summary>
        private decimal flowNo;
        private string sheetNo;
        private string memo_;
        private decimal money_;
        /// <summary>
        /// This is non-nullable, so an entry built without setting oper_date carries
        /// DateTime.MinValue.
        /// </summary>
        private DateTime operDate;
        private string itemNo;
        private decimal price_;
        private string vipId;
        private string operType;
        private string shift_;
        private string process_;

        /// <summary>
        /// Makes a shallow copy through MemberwiseClone. Every field is a string, decimal or
        /// DateTime, so the copy shares no mutable state with the original. Callers cast the object
        /// result back to OperatorLogInfo.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        public string award_grant {
            get
            {
                return this.awardGrant;
            }
            set
            {
                this.awardGrant = value;
            }
        }

        public string card_no {
            get
            {
                return this.cardNo;
            }
            set
            {
                this.cardNo = value;
            }
        }

        public string cash_no {
            get
            {
                return this.cashNo;
            }
            set
            {
                this.cashNo = value;
            }
        }

        public string cashier_no {
            get
            {
                return this.cashierNo;
            }
            set
            {
                this.cashierNo = value;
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

        public decimal flow_no {
            get
            {
                return this.flowNo;
            }
            set
            {
                this.flowNo = value;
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

        /// <summary>
        /// There is no rounding or sign check, so money keeps whatever precision and sign it is
        /// given.
        /// </summary>
        public decimal money {
            get
            {
                return this.money_;
            }
            set
            {
                this.money_ = value;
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

        public string oper_type {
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
        /// This is stored independently of money, and nothing here computes one from the other or
        /// from a quantity.
        /// </summary>
        public decimal price {
            get
            {
                return this.price_;
            }
            set
            {
                this.price_ = value;
            }
        }

        public string process {
            get
            {
                return this.process_;
            }
            set
            {
                this.process_ = value;
            }
        }

        public string sheet_no {
            get
            {
                return this.sheetNo;
            }
            set
            {
                this.sheetNo = value;
            }
        }

        public string shift {
            get
            {
                return this.shift_;
            }
            set
            {
                this.shift_ = value;
            }
        }

        public string vip_id {
            get
            {
                return this.vipId;
            }
            set
            {
                this.vipId = value;
            }
        }
    }
}
