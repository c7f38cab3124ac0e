/*
 * Holds one row of settings in which high_amt, low_amt and vip_num are nullable, so null marks an
 * absent value distinct from 0, while vip_amt is a plain decimal that defaults to 0. Clone gives a
 * shallow copy of all fields, including IsNew.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class VipSetInfo : ICloneable
    {

        #region ICloneable 成员

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Model

        private decimal? _high_amt;
        /// <summary>
        /// Starts true for every newly constructed instance and stays so until a caller sets it;
        /// Clone copies the current value, so a copy of a record marked false is also false.
        /// </summary>
        private bool _IsNew = true;
        private string _jf_type;
        /// <summary>
        /// No check keeps low_amt at or below high_amt, and either may be null on its own.
        /// </summary>
        private decimal? _low_amt;
        private string _memo;
        private decimal _vip_amt;
        private string _vip_item_cls;
        private int? _vip_num;
        private string _vip_type;
        public decimal? high_amt
        {
            set { _high_amt = value; }
            get { return _high_amt; }
        }
        public Boolean IsNew
        {
            set { _IsNew = value; }
            get { return _IsNew; }
        }
        public string jf_type
        {
            set { _jf_type = value; }
            get { return _jf_type; }
        }
        public decimal? low_amt
        {
            set { _low_amt = value; }
            get { return _low_amt; }
        }
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        public decimal vip_amt
        {
            set { _vip_amt = value; }
            get { return _vip_amt; }
        }
        public string vip_item_cls
        {
            set { _vip_item_cls = value; }
            get { return _vip_item_cls; }
        }
        public int? vip_num
        {
            set { _vip_num = value; }
            get { return _vip_num; }
        }
        public string vip_type
        {
            set { _vip_type = value; }
            get { return _vip_type; }
        }
        #endregion Model
    }
}
