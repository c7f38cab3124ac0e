/*
 * Carries one gift certificate record: its number, amount, type and status, the validity range,
 * who issued it and at which branch, and where, when and by whom it was paid. Every property is a
 * plain wrapper over a private field with no checks, so any value, including null, is stored as
 * given. Clone builds a new instance and copies all fifteen fields one by one. Callers reach Clone
 * through this type itself, as the class declares no interface.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    public class GiftCertificateInfo
    {
        /// <summary>
        /// The dates and the amount are nullable, so a missing value stays null rather than turning
        /// into DateTime.MinValue or zero.
        /// </summary>
        private DateTime? begin_Date;
        private DateTime? end_Date;
        private string flow_No;
        /// <summary>
        /// Null here means no amount has been set, which is different from an amount of 0.
        /// </summary>
        private decimal? gift_Money;
        private string gift_Type;
        private string giftcert_NO;
        private string m_memo;
        private string m_memo1;
        private DateTime? oper_Date;
        private string oper_Id;
        private string pay_Branch;
        private DateTime? pay_Date;
        private string pay_Oper;
        private string send_Branch;
        /// <summary>
        /// Read and written through the status property.
        /// </summary>
        private string tatus;

        public DateTime? begin_date
        {
            get { return begin_Date; }
            set { begin_Date = value; }
        }

        public DateTime? end_date
        {
            get { return this.end_Date; }
            set { this.end_Date = value; }
        }

        public string flow_no
        {
            get { return this.flow_No; }
            set { this.flow_No = value; }
        }

        public decimal? gift_money
        {
            get { return this.gift_Money; }
            set { this.gift_Money = value; }
        }

        public string gift_type
        {
            get { return this.gift_Type; }
            set { this.gift_Type = value; }
        }

        public string giftcert_no
        {
            get { return this.giftcert_NO; }
            set { this.giftcert_NO = value; }
        }

        public string memo
        {
            get { return this.m_memo; }
            set { this.m_memo = value; }
        }

        public string memo1
        {
            get { return this.m_memo1; }
            set { this.m_memo1 = value; }
        }

        public DateTime? oper_date
        {
            get { return this.oper_Date; }
            set { this.oper_Date = value; }
        }

        public string oper_id
        {
            get { return this.oper_Id; }
            set { this.oper_Id = value; }
        }

        public string pay_branch
        {
            get { return this.pay_Branch; }
            set { this.pay_Branch = value; }
        }

        public DateTime? pay_date
        {
            get { return this.pay_Date; }
            set { this.pay_Date = value; }
        }

        public string pay_oper
        {
            get { return this.pay_Oper; }
            set { this.pay_Oper = value; }
        }

        public string send_branch
        {
            get { return this.send_Branch; }
            set { this.send_Branch = value; }
        }

        public string status
        {
            get { return this.tatus; }
            set { this.tatus = value; }
        }

        #region 方法 克隆
        /// <summary>
        /// 克隆
        /// </summary>
        public object Clone()
        {
            // A field-by-field copy fully separates the two objects here, because each field is a
            // string or a nullable value type. For example, setting pay_date on the copy leaves
            // the source's pay_date as it was.
            GiftCertificateInfo cloned = new GiftCertificateInfo();
            cloned.begin_Date = begin_Date;
            cloned.end_Date = end_Date;
            cloned.flow_No = flow_No;
            cloned.gift_Money = gift_Money;
            cloned.gift_Type = gift_Type;
            cloned.giftcert_NO = giftcert_NO;
            cloned.m_memo = m_memo;
            cloned.m_memo1 = m_memo1;
            cloned.oper_Date = oper_Date;
            cloned.oper_Id = oper_Id;
            cloned.pay_Branch = pay_Branch;
            cloned.pay_Date = pay_Date;
            cloned.pay_Oper = pay_Oper;
            cloned.send_Branch = send_Branch;
            cloned.tatus = tatus;
            return cloned;
        }
        #endregion
    }
}
