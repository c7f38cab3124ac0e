using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 分店库存
    ///</summary>
    [Serializable]
    public class BranchStockInfo : ICloneable
    {

        /// <summary>
        ///商品编码
        /// </summary>
        private string _item_no;
        /// <summary>
        ///部门
        /// </summary>
        private string _branch_no;
        /// <summary>
        ///数量
        /// </summary>
        private decimal _stock_qty;
        /// <summary>
        ///在途数量
        /// </summary>
        private decimal _route_qty;
        /// <summary>
        ///帐面成本单价(含税)
        /// </summary>
        private decimal _avg_cost;
        /// <summary>
        ///帐面成本金额
        /// </summary>
        private decimal _cost_amt;
        /// <summary>
        ///最后进价单价(不含税)
        /// </summary>
        private decimal _last_inprice;
        /// <summary>
        ///最后进价单价(基准进价)
        /// </summary>
        private decimal _last_baseprice;
        /// <summary>
        ///库存下限
        /// </summary>
        private decimal _min_qty;
        /// <summary>
        ///库存上限
        /// </summary>
        private decimal _max_qty;
        /// <summary>
        ///累计销售数量
        /// </summary>
        private decimal _acc_qty;
        /// <summary>
        ///最后操作时间
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        ///临时标识
        /// </summary>
        private string _com_flag;
        /// <summary>
        ///调单在途数量
        /// </summary>
        private decimal _dd_qty;

        #region ICloneable 成员

        /// <summary>
        /// Shallow copy. Every field is a string, decimal or DateTime, so editing the copy never
        /// changes the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region 属性

        /// <summary>
        ///商品编码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        ///部门
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        ///数量
        /// </summary>
        public decimal stock_qty
        {
            // Not nullable, so an unset quantity reads 0 and cannot be told apart from real zero
            // stock. Negative values are accepted.
            set { _stock_qty = value; }
            get { return _stock_qty; }
        }
        /// <summary>
        ///在途数量
        /// </summary>
        public decimal route_qty
        {
            // route_qty and dd_qty are separate in-transit counts. Nothing here adds either of
            // them into stock_qty.
            set { _route_qty = value; }
            get { return _route_qty; }
        }
        /// <summary>
        ///帐面成本单价(含税)
        /// </summary>
        public decimal avg_cost
        {
            set { _avg_cost = value; }
            get { return _avg_cost; }
        }
        /// <summary>
        ///帐面成本金额
        /// </summary>
        public decimal cost_amt
        {
            // Stored on its own. Setting stock_qty or avg_cost does not update it.
            set { _cost_amt = value; }
            get { return _cost_amt; }
        }
        /// <summary>
        ///最后进价单价(不含税)
        /// </summary>
        public decimal last_inprice
        {
            set { _last_inprice = value; }
            get { return _last_inprice; }
        }
        /// <summary>
        ///最后进价单价(基准进价)
        /// </summary>
        public decimal last_baseprice
        {
            set { _last_baseprice = value; }
            get { return _last_baseprice; }
        }
        /// <summary>
        ///库存下限
        /// </summary>
        public decimal min_qty
        {
            // min_qty and max_qty are not checked against each other or against stock_qty, so a
            // minimum above the maximum is accepted.
            set { _min_qty = value; }
            get { return _min_qty; }
        }
        /// <summary>
        ///库存上限
        /// </summary>
        public decimal max_qty
        {
            set { _max_qty = value; }
            get { return _max_qty; }
        }
        /// <summary>
        ///累计销售数量
        /// </summary>
        public decimal acc_qty
        {
            // Held as given. Nothing here increments it when stock_qty changes.
            set { _acc_qty = value; }
            get { return _acc_qty; }
        }
        /// <summary>
        ///最后操作时间
        /// </summary>
        public DateTime oper_date
        {
            // Not nullable, so it reads as DateTime.MinValue when unset.
            set { _oper_date = value; }
            get { return _oper_date; }
        }



        /// <summary>
        ///临时标识
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        /// <summary>
        ///调单在途数量
        /// </summary>
        public decimal dd_qty
        {
            set { _dd_qty = value; }
            get { return _dd_qty; }
        }
        #endregion
    }
}
