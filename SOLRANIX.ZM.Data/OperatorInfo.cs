/*
 * Holds one operator account record: id, name, password and confirmation strings, grant strings,
 * status, type, role, group and branch, plus an optional last time and optional decimal limits.
 * Every property passes straight through to its private field with no validation, so values are
 * kept exactly as given. The class is marked Serializable and implements ICloneable, so an
 * instance can be written out field by field or copied with Clone. No member depends on another,
 * and no order of calls is required.
 */
using System;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Serializable makes field-based serializers write the private fields rather than the
    /// properties, so renaming a field such as charge_ changes the serialized shape and can stop
    /// previously stored data from loading.
    /// </summary>
    [Serializable]
    public class OperatorInfo:ICloneable
    {
        private string operId;
        private string contralCenter;
        private string operName;
        private string operPw;
        private string priceGrant;
        private string cashGrant;
        private string dataGrant;
        private string operStatus;
        private string grantType;
        /// <summary>
        /// lastTime, limitDiscount, outputRate and saveDiscount are nullable and start as null, so
        /// callers can tell an unset value from zero or DateTime.MinValue.
        /// </summary>
        private DateTime? lastTime;
        private decimal? limitDiscount;
        private string charge_;
        private string areaManager;
        private string groupId;
        private string confirmPw;
        private string branchNo;
        private decimal? outputRate;
        private string operType;
        private string roleId;
        private decimal? saveDiscount;

        /// <summary>
        /// Returns a shallow copy made by MemberwiseClone. Every field is a string or a nullable
        /// value type, so setting a property on the copy never changes the original. The result is
        /// typed object, so callers must cast it back to OperatorInfo.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        public string area_manager {
            get
            {
                return this.areaManager;
            }
            set
            {
                this.areaManager = value;
            }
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

        public string cash_grant {
            get
            {
                return this.cashGrant;
            }
            set
            {
                this.cashGrant = value;
            }
        }

        public string charge {
            get
            {
                return this.charge_;
            }
            set
            {
                this.charge_ = value;
            }
        }

        public string confirm_pw {
            get
            {
                return this.confirmPw;
            }
            set
            {
                this.confirmPw = value;
            }
        }

        public string contral_center {
            get
            {
                return this.contralCenter;
            }
            set
            {
                this.contralCenter = value;
            }
        }

        public string data_grant {
            get
            {
                return this.dataGrant;
            }
            set
            {
                this.dataGrant = value;
            }
        }

        public string grant_type {
            get
            {
                return this.grantType;
            }
            set
            {
                this.grantType = value;
            }
        }

        public string group_id {
            get
            {
                return this.groupId;
            }
            set
            {
                this.groupId = value;
            }
        }

        /// <summary>
        /// Holds null until it is assigned, and reading .Value while it is null throws
        /// InvalidOperationException.
        /// </summary>
        public DateTime? last_time {
            get
            {
                return this.lastTime;
            }
            set
            {
                this.lastTime = value;
            }
        }

        /// <summary>
        /// No range check is made, so a negative or very large discount is kept as given.
        /// </summary>
        public decimal? limit_discount {
            get
            {
                return this.limitDiscount;
            }
            set
            {
                this.limitDiscount = value;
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

        public string oper_name {
            get
            {
                return this.operName;
            }
            set
            {
                this.operName = value;
            }
        }

        /// <summary>
        /// The same string instance that is given is returned, and Clone copies it to the new
        /// instance along with confirm_pw.
        /// </summary>
        public string oper_pw {
            get
            {
                return this.operPw;
            }
            set
            {
                this.operPw = value;
            }
        }

        public string oper_status {
            get
            {
                return this.operStatus;
            }
            set
            {
                this.operStatus = value;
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
        /// As with the other nullable decimals, null here is distinct from 0.
        /// </summary>
        public decimal? output_rate {
            get
            {
                return this.outputRate;
            }
            set
            {
                this.outputRate = value;
            }
        }

        public string price_grant {
            get
            {
                return this.priceGrant;
            }
            set
            {
                this.priceGrant = value;
            }
        }

        public string role_id {
            get
            {
                return this.roleId;
            }
            set
            {
                this.roleId = value;
            }
        }

        public decimal? save_discount {
            get
            {
                return this.saveDiscount;
            }
            set
            {
                this.saveDiscount = value;
            }
        }
    }
}
