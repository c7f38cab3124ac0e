using System;


namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 营业员付款流水
    ///</summary>
    [Serializable]	
    public class CashierPayflowInfo
    {
        /// <summary>
        ///入库部门
        /// </summary>
        private string _branch_no;
        /// <summary>
        ///卡号（前4位）
        /// </summary>
        private string _card_id;
        /// <summary>
        ///卡类型
        /// </summary>
        private string _card_no;
        /// <summary>
        ///缴款人
        /// </summary>
        private string _cashier_no;
        /// <summary>
        ///币种
        /// </summary>
        private string _coin_no;
        /// <summary>
        ///汇率（本位币：1）
        /// </summary>
        private decimal _coin_rate;
        /// <summary>
        ///发行方式
        /// </summary>
        private string _com_flag;
        /// <summary>
        ///发行数量
        /// </summary>
        private decimal _com_no;
        /// <summary>
        ///收款机器号
        /// </summary>
        private string _counter_no;
        /// <summary>
        ///流水号
        /// </summary>
        private decimal _flow_id;
        /// <summary>
        ///多种付款方式的流水号
        /// </summary>
        private string _flow_no;
        /// <summary>
        ///备注
        /// </summary>
        private string _memo;
        /// <summary>
        ///入库日期
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        ///入库操作员
        /// </summary>
        private string _oper_id;
        /// <summary>
        ///付款金额
        /// </summary>
        private decimal _pay_amount;
        /// <summary>
        ///付款方式
        /// </summary>
        private string _pay_way;
        /// <summary>
        ///销售金额
        /// </summary>
        private decimal _sale_amount;
        /// <summary>
        ///营业员
        /// </summary>
        private string _sale_man;
        /// <summary>
        ///销售方式
        /// </summary>
        private string _sell_way;
        /// <summary>
        ///收款班次
        /// </summary>
        private string _shift_no;
        /// <summary>
        ///会员卡号(前4码)
        /// </summary>
        private string _vip_no;
        /// <summary>
        ///凭证号
        /// </summary>
        private string _voucher_no;
        /// <summary>
        ///入库部门
        /// </summary>
        public string branch_no
        {
            // This class does not implement ICloneable, so copies must be made member by member.
            // Its decimal and DateTime fields are not nullable. An unset amount reads as 0 and an
            // unset oper_date as DateTime.MinValue, and neither can be told apart from a real
            // value.
            set{ _branch_no = value;}
            get{return _branch_no;}
        }
        /// <summary>
        ///卡号（前4位）
        /// </summary>
        public string card_id
        {
            // The setter neither trims nor checks length. Whatever string is assigned is kept.
            set{ _card_id = value;}
            get{return _card_id;}
        }
        /// <summary>
        ///卡类型
        /// </summary>
        public string card_no
        {
            set{ _card_no = value;}
            get{return _card_no;}
        }
        /// <summary>
        ///缴款人
        /// </summary>
        public string cashier_no
        {
            set{ _cashier_no = value;}
            get{return _cashier_no;}
        }
        /// <summary>
        ///币种
        /// </summary>
        public string coin_no
        {
            set{ _coin_no = value;}
            get{return _coin_no;}
        }
        /// <summary>
        ///汇率（本位币：1）
        /// </summary>
        public decimal coin_rate
        {
            // No guard against 0 or negative values. An unset rate is 0, so dividing a decimal by
            // it throws DivideByZeroException.
            set{ _coin_rate = value;}
            get{return _coin_rate;}
        }
        /// <summary>
        ///发行方式
        /// </summary>
        public string com_flag
        {
            set{ _com_flag = value;}
            get{return _com_flag;}
        }
        /// <summary>
        ///发行数量
        /// </summary>
        public decimal com_no
        {
            // Held as a decimal, so fractional quantities are kept. It reads 0 when unset.
            set{ _com_no = value;}
            get{return _com_no;}
        }
        /// <summary>
        ///收款机器号
        /// </summary>
        public string counter_no
        {
            set{ _counter_no = value;}
            get{return _counter_no;}
        }
        /// <summary>
        ///流水号
        /// </summary>
        public decimal flow_id
        {
            // flow_id is a decimal and flow_no a string. They are separate fields, and nothing
            // here keeps them in step.
            set{ _flow_id = value;}
            get{return _flow_id;}
        }
        /// <summary>
        ///多种付款方式的流水号
        /// </summary>
        public string flow_no
        {
            set{ _flow_no = value;}
            get{return _flow_no;}
        }
        /// <summary>
        ///备注
        /// </summary>
        public string memo
        {
            set{ _memo = value;}
            get{return _memo;}
        }
        /// <summary>
        ///入库日期
        /// </summary>
        public DateTime oper_date
        {
            set{ _oper_date = value;}
            get{return _oper_date;}
        }
        /// <summary>
        ///入库操作员
        /// </summary>
        public string oper_id
        {
            set{ _oper_id = value;}
            get{return _oper_id;}
        }
        /// <summary>
        ///付款金额
        /// </summary>
        public decimal pay_amount
        {
            // pay_amount and sale_amount are independent. Nothing here checks that payment covers
            // the sale or that either amount is non-negative.
            set{ _pay_amount = value;}
            get{return _pay_amount;}
        }
        /// <summary>
        ///付款方式
        /// </summary>
        public string pay_way
        {
            set{ _pay_way = value;}
            get{return _pay_way;}
        }
        /// <summary>
        ///销售金额
        /// </summary>
        public decimal sale_amount
        {
            set{ _sale_amount = value;}
            get{return _sale_amount;}
        }
        /// <summary>
        ///营业员
        /// </summary>
        public string sale_man
        {
            set{ _sale_man = value;}
            get{return _sale_man;}
        }
        /// <summary>
        ///销售方式
        /// </summary>
        public string sell_way
        {
            set{ _sell_way = value;}
            get{return _sell_way;}
        }
        /// <summary>
        ///收款班次
        /// </summary>
        public string shift_no
        {
            // Any string, including null or empty, is accepted.
            set{ _shift_no = value;}
            get{return _shift_no;}
        }
        /// <summary>
        ///会员卡号(前4码)
        /// </summary>
        public string vip_no
        {
            // As with card_id, the setter neither trims nor checks length.
            set{ _vip_no = value;}
            get{return _vip_no;}
        }
        /// <summary>
        ///凭证号
        /// </summary>
        public string voucher_no
        {
            set{ _voucher_no = value;}
            get{return _voucher_no;}
        }
    }
}
