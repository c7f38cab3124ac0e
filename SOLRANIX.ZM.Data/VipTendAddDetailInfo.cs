/*
 * Holds one detail row as unchecked properties and copies it through Clone as a shallow copy that
 * shares no mutable state with the source. Fields keep their defaults until assigned: null for
 * strings, 0 for flow_id and the decimals, and DateTime.MinValue for oper_date.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class VipTendAddDetailInfo : ICloneable
    {

        #region ICloneable 成员

        /// <summary>
        /// Returns object, so callers cast the result back to VipTendAddDetailInfo before use.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Model

        private int _flow_id;
        private string _branch_no;
        private string _flow_no;
        /// <summary>
        /// card_id and card_no are stored separately and are never compared with or derived from
        /// each other here.
        /// </summary>
        private string _card_id;
        private string _card_no;
        private string _item_no;
        /// <summary>
        /// real_qty, sale_price and remain_qty are independent: remain_qty is not reduced when
        /// real_qty changes, and no total is computed from real_qty and sale_price, so callers must
        /// keep them consistent.
        /// </summary>
        private decimal _real_qty;
        private decimal _sale_price;
        private decimal _remain_qty;
        private string _oper_id;
        private DateTime _oper_date;
        private string _comments;
        private string _com_flag;
        public int flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string flow_no
        {
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        public decimal real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }
        public decimal sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        public decimal remain_qty
        {
            set { _remain_qty = value; }
            get { return _remain_qty; }
        }
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string comments
        {
            set { _comments = value; }
            get { return _comments; }
        }
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        #endregion Model
    }
}
