/*
 * Holds one log row as unchecked properties made of strings, decimals, two DateTime values and an
 * int flow_id, and copies it through Clone. Unset strings are null, unset decimals are 0 and unset
 * dates are DateTime.MinValue, so a caller cannot tell an unassigned end_date from one set to
 * MinValue.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Serializable, so field-based serializers persist the private field names below; renaming one
    /// breaks reading data stored under the old name.
    /// </summary>
    [Serializable]
    public class VipSavOtherLogInfo : ICloneable
    {

        #region ICloneable 成员

        /// <summary>
        /// Returns a shallow copy as object; all fields are value types or immutable strings, so
        /// the copy shares nothing that can be changed through it.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Model

        /// <summary>
        /// flow_id is an int while flow_no is a string; the class does not keep them in step or
        /// check either for uniqueness.
        /// </summary>
        private int _flow_id;
        private string _card_id;
        private string _sav_type;
        private string _item_clsno;
        private decimal _com_amt;
        private DateTime _end_date;
        private DateTime _oper_date;
        private string _oper_id;
        private string _branch_no;
        private string _memo;
        /// <summary>
        /// num1 through num4 are plain decimals with no computation among them or with com_amt;
        /// their meaning comes only from the code that fills them.
        /// </summary>
        private decimal _num1;
        private decimal _num2;
        private decimal _num3;
        private decimal _num4;
        private string _db_no;
        private string _flow_no;
        private string _sale_id;
        private string _pay_way;
        public int flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        public string sav_type
        {
            set { _sav_type = value; }
            get { return _sav_type; }
        }
        public string item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }
        public decimal com_amt
        {
            set { _com_amt = value; }
            get { return _com_amt; }
        }
        public DateTime end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        public decimal num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        public decimal num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        public decimal num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        public decimal num4
        {
            set { _num4 = value; }
            get { return _num4; }
        }
        public string db_no
        {
            set { _db_no = value; }
            get { return _db_no; }
        }
        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        public string sale_id
        {
            set { _sale_id = value; }
            get { return _sale_id; }
        }
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        #endregion Model

    }
}
