using System;

namespace SOLRANIX.ZM.Data
{		
    /// <summary>
    /// 分店
    ///</summary>
    [Serializable]
    public class BranchInfo :ICloneable
    {
        #region ICloneable 成员

        /// <summary>
        /// Shallow copy. The strings are immutable and the decimal? and DateTime? fields are value
        /// types, so the copy shares nothing mutable with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        /// <summary>
        ///人员编号
        /// </summary>
        private string _account;
        /// <summary>
        ///通讯地址
        /// </summary>
        private string _address;
        /// <summary>
        ///面积
        /// </summary>
        private decimal? _area;
        /// <summary>
        ///E-MAIL
        /// </summary>
        private string _branch_email;
        /// <summary>
        ///FAX号码
        /// </summary>
        private string _branch_fax;
        /// <summary>
        ///负责人
        /// </summary>
        private string _branch_man;
        /// <summary>
        ///分店名称
        /// </summary>
        private string _branch_name;
        /// <summary>
        ///分店编码
        /// </summary>
        private string _branch_no;
        /// <summary>
        ///电话
        /// </summary>
        private string _branch_tel;
        /// <summary>
        ///资产冻结日期
        /// </summary>
        private DateTime? _com_date_down;
        /// <summary>
        ///资产起效日期
        /// </summary>
        private DateTime? _com_date_up;
        /// <summary>
        ///分店更新时间
        /// </summary>
        private string _com_grant;
        /// <summary>
        ///资产冻结人
        /// </summary>
        private string _com_init;
        /// <summary>
        ///资产冻结操作人
        /// </summary>
        private string _com_oper_down;
        /// <summary>
        ///资产起效操作人
        /// </summary>
        private string _com_oper_up;
        /// <summary>
        ///配送仓库
        /// </summary>
        private string _dc_no;
        /// <summary>
        ///费率
        /// </summary>
        private decimal? _dec_rate;
        /// <summary>
        ///是否可见
        /// </summary>
        private string _display_flag;
        /// <summary>
        ///是否独立结算
        /// </summary>
        private string _indep_bal;
        /// <summary>
        ///开业日期
        /// </summary>
        private DateTime? _init_date;
        /// <summary>
        ///限额金额
        /// </summary>
        private decimal? _pi_limited;
        /// <summary>
        ///加成方式
        /// </summary>
        private string _price_option;
        /// <summary>
        ///加成比
        /// </summary>
        private decimal? _price_ratio;
        /// <summary>
        ///机构属性
        /// </summary>
        private string _property;
        /// <summary>
        ///经营方式
        /// </summary>
        private string _trade_type;
        /// <summary>
        ///邮编
        /// </summary>
        private string _zip;

        /// <summary>
        ///人员编号
        /// </summary>
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }

        /// <summary>
        ///通讯地址
        /// </summary>
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        ///面积
        /// </summary>
        public decimal? area
        {
            // Nullable, so null means no value and differs from an area of 0. Arithmetic with null
            // yields null: area + 10 is null when area is unset.
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        ///E-MAIL
        /// </summary>
        public string branch_email
        {
            get { return _branch_email; }
            set { _branch_email = value; }
        }

        /// <summary>
        ///FAX号码
        /// </summary>
        public string branch_fax
        {
            get { return _branch_fax; }
            set { _branch_fax = value; }
        }

        /// <summary>
        ///负责人
        /// </summary>
        public string branch_man
        {
            get { return _branch_man; }
            set { _branch_man = value; }
        }

        /// <summary>
        ///分店名称
        /// </summary>
        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }

        /// <summary>
        ///分店编码
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        /// <summary>
        ///电话
        /// </summary>
        public string branch_tel
        {
            get { return _branch_tel; }
            set { _branch_tel = value; }
        }

        /// <summary>
        ///资产冻结日期
        /// </summary>
        public DateTime? com_date_down
        {
            // com_date_down and com_date_up are independent. Either may be null, and nothing here
            // checks their order.
            get { return _com_date_down; }
            set { _com_date_down = value; }
        }

        /// <summary>
        ///资产起效日期
        /// </summary>
        public DateTime? com_date_up
        {
            get { return _com_date_up; }
            set { _com_date_up = value; }
        }

        /// <summary>
        ///分店更新时间
        /// </summary>
        public string com_grant
        {
            // Held as a string, not a DateTime, so no parsing or validation happens here. Callers
            // format and read it themselves.
            get { return _com_grant; }
            set { _com_grant = value; }
        }



        /// <summary>
        ///资产冻结人
        /// </summary>
        public string com_init
        {
            get { return _com_init; }
            set { _com_init = value; }
        }



        /// <summary>
        ///资产冻结操作人
        /// </summary>
        public string com_oper_down
        {
            get { return _com_oper_down; }
            set { _com_oper_down = value; }
        }

        /// <summary>
        ///资产起效操作人
        /// </summary>
        public string com_oper_up
        {
            get { return _com_oper_up; }
            set { _com_oper_up = value; }
        }

        /// <summary>
        ///配送仓库
        /// </summary>
        public string dc_no
        {
            get { return _dc_no; }
            set { _dc_no = value; }
        }

        /// <summary>
        ///费率
        /// </summary>
        public decimal? dec_rate
        {
            // dec_rate, pi_limited and price_ratio are nullable. Lifted arithmetic turns any
            // expression with a null into null, so 100 * price_ratio is null, not 0, when
            // price_ratio is unset.
            get { return _dec_rate; }
            set { _dec_rate = value; }
        }

        /// <summary>
        ///是否可见
        /// </summary>
        public string display_flag
        {
            // Flag held as free text. The setter accepts any string, including null, so the
            // allowed values are fixed by the code that reads and writes the store.
            get { return _display_flag; }
            set { _display_flag = value; }
        }

        /// <summary>
        ///是否独立结算
        /// </summary>
        public string indep_bal
        {
            // As with display_flag, any string, including null, is accepted.
            get { return _indep_bal; }
            set { _indep_bal = value; }
        }

        /// <summary>
        ///开业日期
        /// </summary>
        public DateTime? init_date
        {
            // A branch with no opening date keeps null rather than DateTime.MinValue.
            get { return _init_date; }
            set { _init_date = value; }
        }

        /// <summary>
        ///限额金额
        /// </summary>
        public decimal? pi_limited
        {
            get { return _pi_limited; }
            set { _pi_limited = value; }
        }

        /// <summary>
        ///加成方式
        /// </summary>
        public string price_option
        {
            // price_option and price_ratio are stored independently. Nothing here ties a ratio to
            // an option or checks its range.
            get { return _price_option; }
            set { _price_option = value; }
        }

        /// <summary>
        ///加成比
        /// </summary>
        public decimal? price_ratio
        {
            get { return _price_ratio; }
            set { _price_ratio = value; }
        }

        /// <summary>
        ///机构属性
        /// </summary>
        public string property
        {
            get { return _property; }
            set { _property = value; }
        }

        /// <summary>
        ///经营方式
        /// </summary>
        public string trade_type
        {
            get { return _trade_type; }
            set { _trade_type = value; }
        }

        /// <summary>
        ///邮编
        /// </summary>
        public string zip
        {
            get { return _zip; }
            set { _zip = value; }
        }
    }
}
