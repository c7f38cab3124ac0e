/*
 * Holds one record's values as plain properties, each backed by its own private field and stored
 * without checks, and lets callers take a separate copy through Clone. Until assigned, strings are
 * null, decimals are 0 and DateTime values are DateTime.MinValue, so reading an unset begin_date
 * or stop_date gives MinValue rather than an error. Nothing ties the fields to each other: an
 * end_date before begin_date, a negative face_amt or an over_amt below amt are all stored as
 * given.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Serializable, so runtime serializers that walk fields, such as BinaryFormatter, store these
    /// private fields by name; renaming or retyping one stops earlier serialized instances from
    /// reading back that value.
    /// </summary>
    [Serializable]
    public class CouponInfo : ICloneable
    {

        #region ICloneable 成员

        /// <summary>
        /// Returns a shallow copy typed as object, so callers cast it back to CouponInfo. Every
        /// field is a string or a value type, and strings are immutable, so setting a property on
        /// the copy never changes the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Model

        /// <summary>
        /// Each private field is read and written only through the public property of the same name
        /// without the leading underscore.
        /// </summary>
        private string _plan_no;
        private string _plan_name;
        private string _plan_memo;
        private DateTime _begin_date;
        private DateTime _end_date;
        private string _week;
        private string _vip_type;
        private DateTime _oper_date;
        private string _oper_man;
        private DateTime _confirm_date;
        private string _confirm_man;
        private DateTime _stop_date;
        private string _stop_man;
        private string _approve_flag;
        private string _rule_no;
        private string _range_flag;
        private string _oper_branch;
        private string _multiple_flag;
        private decimal _amt;
        private decimal _ex_amt;
        private decimal _ex_amt1;
        private string _coupon_flag;
        private string _coupon_item;
        private decimal _over_amt;
        private decimal _face_amt;
        private string _plan_type;
        public string plan_no
        {
            set { _plan_no = value; }
            get { return _plan_no; }
        }
        public string plan_name
        {
            set { _plan_name = value; }
            get { return _plan_name; }
        }
        public string plan_memo
        {
            set { _plan_memo = value; }
            get { return _plan_memo; }
        }
        /// <summary>
        /// DateTime is not nullable here, so a missing value cannot be told apart from one set to
        /// DateTime.MinValue; the same holds for end_date, oper_date, confirm_date and stop_date.
        /// </summary>
        public DateTime begin_date
        {
            set { _begin_date = value; }
            get { return _begin_date; }
        }
        public DateTime end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        public string week
        {
            set { _week = value; }
            get { return _week; }
        }
        public string vip_type
        {
            set { _vip_type = value; }
            get { return _vip_type; }
        }
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string oper_man
        {
            set { _oper_man = value; }
            get { return _oper_man; }
        }
        public DateTime confirm_date
        {
            set { _confirm_date = value; }
            get { return _confirm_date; }
        }
        public string confirm_man
        {
            set { _confirm_man = value; }
            get { return _confirm_man; }
        }
        public DateTime stop_date
        {
            set { _stop_date = value; }
            get { return _stop_date; }
        }
        public string stop_man
        {
            set { _stop_man = value; }
            get { return _stop_man; }
        }
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        public string rule_no
        {
            set { _rule_no = value; }
            get { return _rule_no; }
        }
        public string range_flag
        {
            set { _range_flag = value; }
            get { return _range_flag; }
        }
        public string oper_branch
        {
            set { _oper_branch = value; }
            get { return _oper_branch; }
        }
        public string multiple_flag
        {
            set { _multiple_flag = value; }
            get { return _multiple_flag; }
        }
        /// <summary>
        /// amt, ex_amt, ex_amt1, over_amt and face_amt are independent decimals; no property
        /// derives one from another, so any relation between them must be kept by the code that
        /// fills them.
        /// </summary>
        public decimal amt
        {
            set { _amt = value; }
            get { return _amt; }
        }
        public decimal ex_amt
        {
            set { _ex_amt = value; }
            get { return _ex_amt; }
        }
        public decimal ex_amt1
        {
            set { _ex_amt1 = value; }
            get { return _ex_amt1; }
        }
        public string coupon_flag
        {
            set { _coupon_flag = value; }
            get { return _coupon_flag; }
        }
        public string coupon_item
        {
            set { _coupon_item = value; }
            get { return _coupon_item; }
        }
        public decimal over_amt
        {
            set { _over_amt = value; }
            get { return _over_amt; }
        }
        public decimal face_amt
        {
            set { _face_amt = value; }
            get { return _face_amt; }
        }
        public string plan_type
        {
            set { _plan_type = value; }
            get { return _plan_type; }
        }
        #endregion Model
    }
}
