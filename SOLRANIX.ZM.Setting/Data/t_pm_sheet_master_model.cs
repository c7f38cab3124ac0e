/*
 * Holds the header fields of one sheet record: its number, branch and destination branch,
 * supplier, operator and approver identifiers, amounts, status and flag strings, and several
 * optional dates. Every property is a plain pass-through to its own field, with no validation,
 * conversion or change notification, so whatever a caller stores is returned unchanged. Clone
 * returns a shallow copy whose fields can be edited without touching the original's own fields.
 * The class is marked Serializable and derives from BaseEntity, so an instance also carries
 * whatever members that base declares.
 */
using System;

namespace SOLRANIX.ZM.Setting.Data
{
    /// <summary>
    /// 采购订货单控制模式
    /// </summary>
    [Serializable]
    public class t_pm_sheet_master_model : BaseEntity, ICloneable
    {
        /// <summary>
        /// MemberwiseClone copies every field bit for bit. The fields declared here are strings,
        /// decimals, bools and nullable value types, so editing the copy never changes the
        /// original, and strings are immutable, so sharing them is harmless. Fields inherited from
        /// BaseEntity are copied the same shallow way, so any mutable object they reference stays
        /// shared between original and copy. The result is typed object and must be cast back by
        /// the caller.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// None of the setters below check their input: null, empty or unexpected strings are
        /// stored as given, and the flag and status fields accept any text, so any allowed set of
        /// values has to be enforced by the code that fills them.
        /// </summary>
        private string _acct_flag;

        public string acct_flag
        {
            get
            {
                return _acct_flag;
            }
            set
            {
                _acct_flag = value;
            }
        }

        private string _approve_flag;

        public string approve_flag
        {
            get
            {
                return _approve_flag;
            }
            set
            {
                _approve_flag = value;
            }
        }

        private string _branch_flag;

        public string branch_flag
        {
            get
            {
                return _branch_flag;
            }
            set
            {
                _branch_flag = value;
            }
        }

        private string _branch_no;

        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }

        private string _branchName;

        public string BranchName
        {
            get
            {
                return _branchName;
            }
            set
            {
                _branchName = value;
            }
        }

        private string _coin_no;

        public string coin_no
        {
            get
            {
                return _coin_no;
            }
            set
            {
                _coin_no = value;
            }
        }

        private string _com_flag;

        public string com_flag
        {
            get
            {
                return _com_flag;
            }
            set
            {
                _com_flag = value;
            }
        }

        private string _confirm_man;

        public string confirm_man
        {
            get
            {
                return _confirm_man;
            }
            set
            {
                _confirm_man = value;
            }
        }

        private string _d_branch_no;

        public string d_branch_no
        {
            get
            {
                return _d_branch_no;
            }
            set
            {
                _d_branch_no = value;
            }
        }

        private string _db_no;

        public string db_no
        {
            get
            {
                return _db_no;
            }
            set
            {
                _db_no = value;
            }
        }

        private string _in_flag;

        /// <summary>
        /// 业务标记(A_加盟店进货_SH_审核直配进货_TH_退货_配货_QALLOT_快速订货_ALLOT_配货共用)
        /// </summary>
        public string in_flag
        {
            get
            {
                return _in_flag;
            }
            set
            {
                _in_flag = value;
            }
        }

        /// <summary>
        /// Starts false and nothing in this class sets it, so a freshly constructed instance
        /// reports false until a caller marks it. A clone carries the flag over, so a copy of a
        /// record marked new is also marked new.
        /// </summary>
        private bool _isNew;

        public bool IsNew
        {
            get
            {
                return _isNew;
            }
            set
            {
                _isNew = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, memo uses an auto-implemented field. It behaves the same
        /// way, starting null and storing any value without checks.
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// The five dates are nullable, so null means no date has been set, rather than DateTime's
        /// default minimum value. All of them start null.
        /// </summary>
        private System.Nullable<System.DateTime> _modified_date;

        public System.Nullable<System.DateTime> modified_date
        {
            get
            {
                return _modified_date;
            }
            set
            {
                _modified_date = value;
            }
        }

        private string _modified_id;

        public string modified_id
        {
            get
            {
                return _modified_id;
            }
            set
            {
                _modified_id = value;
            }
        }

        private System.Nullable<System.DateTime> _oper_date;

        public System.Nullable<System.DateTime> oper_date
        {
            get
            {
                return _oper_date;
            }
            set
            {
                _oper_date = value;
            }
        }

        private string _oper_id;

        public string oper_id
        {
            get
            {
                return _oper_id;
            }
            set
            {
                _oper_id = value;
            }
        }

        /// <summary>
        /// The two amounts are plain decimals, not nullable, so an unset amount reads as 0 and
        /// cannot be told apart from a real zero. order_amt and sheet_amt are independent: setting
        /// one never recomputes the other, so callers must keep them consistent themselves.
        /// </summary>
        private decimal _order_amt;

        public decimal order_amt
        {
            get
            {
                return _order_amt;
            }
            set
            {
                _order_amt = value;
            }
        }

        private string _order_man;

        public string order_man
        {
            get
            {
                return _order_man;
            }
            set
            {
                _order_man = value;
            }
        }

        private string _order_status;

        public string order_status
        {
            get
            {
                return _order_status;
            }
            set
            {
                _order_status = value;
            }
        }

        private System.Nullable<System.DateTime> _pay_date;

        public System.Nullable<System.DateTime> pay_date
        {
            get
            {
                return _pay_date;
            }
            set
            {
                _pay_date = value;
            }
        }

        private string _pay_way;

        public string pay_way
        {
            get
            {
                return _pay_way;
            }
            set
            {
                _pay_way = value;
            }
        }

        /// <summary>
        /// Null until set, so an unset count reads null rather than 0. Code that adds to it must
        /// handle null first, since with lifted nullable arithmetic null plus 1 is still null.
        /// </summary>
        private System.Nullable<int> _print_num;

        public System.Nullable<int> print_num
        {
            get
            {
                return _print_num;
            }
            set
            {
                _print_num = value;
            }
        }

        private decimal _sheet_amt;

        public decimal sheet_amt
        {
            get
            {
                return _sheet_amt;
            }
            set
            {
                _sheet_amt = value;
            }
        }

        private string _sheet_no;

        public string sheet_no
        {
            get
            {
                return _sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }

        private string _supcust_name;

        /// <summary>
        /// 供应商
        /// </summary>
        public string supcust_name
        {
            get
            {
                return _supcust_name;
            }
            set
            {
                _supcust_name = value;
            }
        }

        private string _supcust_no;

        public string supcust_no
        {
            get
            {
                return _supcust_no;
            }
            set
            {
                _supcust_no = value;
            }
        }

        private string _trans_flag;

        /// <summary>
        /// 交易类别
        /// </summary>
        public string trans_flag
        {
            get
            {
                return _trans_flag;
            }
            set
            {
                _trans_flag = value;
            }
        }

        private string _trans_no;

        public string trans_no
        {
            get
            {
                return _trans_no;
            }
            set
            {
                _trans_no = value;
            }
        }

        private System.Nullable<System.DateTime> _valid_date;

        public System.Nullable<System.DateTime> valid_date
        {
            get
            {
                return _valid_date;
            }
            set
            {
                _valid_date = value;
            }
        }

        private string _voucher_no;

        public string voucher_no
        {
            get
            {
                return _voucher_no;
            }
            set
            {
                _voucher_no = value;
            }
        }

        private System.Nullable<System.DateTime> _work_date;

        public System.Nullable<System.DateTime> work_date
        {
            get
            {
                return _work_date;
            }
            set
            {
                _work_date = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default: strings null, amounts 0, IsNew false, and each
        /// nullable date and print_num null, so callers fill in what they need after construction.
        /// </summary>
        public t_pm_sheet_master_model()
        {
        }
    }
}
