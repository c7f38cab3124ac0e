/*
 * Carries five string settings (branch_no, shop_no, shop_key, memo and paygate) as plain
 * properties with no validation, and copies them through Clone. Each field is null until assigned.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class LhPayInfo : ICloneable
    {

        #region ICloneable 成员

        /// <summary>
        /// Makes a shallow copy via MemberwiseClone; since all five fields are immutable strings,
        /// the clone can be changed without affecting the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Model
        private string _branch_no;
        private string _shop_no;
        private string _shop_key;
        private string _memo;
        private string _paygate;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string shop_no
        {
            set { _shop_no = value; }
            get { return _shop_no; }
        }
        public string shop_key
        {
            set { _shop_key = value; }
            get { return _shop_key; }
        }
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 支付网关地址
        /// </summary>
        public string paygate
        {
            set { _paygate = value; }
            get { return _paygate; }
        }
        #endregion Model

    }
}
