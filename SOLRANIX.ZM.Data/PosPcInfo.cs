/*
 * Holds one row of PosPc data as plain properties over private fields, and Clone makes an
 * independent copy of it. Every property directly gets or sets its backing field, so values go in
 * and come out unchanged. Clone reads each of the thirteen properties of the source and writes it
 * into a new instance. Because the type is marked Serializable, serializers that work on fields
 * also carry the private fields, including _IsNew.
 */
using System;
using SOLRANIX.ZM.Common;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 对应服务器数据表“PosPc”的结构
    /// </summary>
    [Serializable()]
    public class PosPcInfo : ICloneable
    {
        #region ICloneable 成员

        /// <summary>
        /// Returns object, so callers cast the result back to PosPcInfo. The copy is field for
        /// field. The strings are immutable and the other members are value types (decimal, bool,
        /// DateTime?), so changing the clone never alters the original. IsNew is copied as well, so
        /// a clone of a new record still reports itself as new.
        /// </summary>
        public object Clone()
        {
            PosPcInfo objCloned = new PosPcInfo();

            objCloned.amount = this.amount;
            objCloned.com_flag = this.com_flag;
            objCloned.hostip = this.hostip;
            objCloned.hostname = this.hostname;
            objCloned.IsNew = this.IsNew;
            objCloned.lastcashier = this.lastcashier;
            objCloned.lasttime = this.lasttime;
            objCloned.operdate = this.operdate;
            objCloned.orderqty = this.orderqty;
            objCloned.other = this.other;
            objCloned.posdesc = this.posdesc;
            objCloned.posid = this.posid;
            objCloned.status = this.status;

            return objCloned;
        }

        #endregion

        #region 字段

        /// <summary>
        /// Decimal fields start at 0 and string fields start at null until they are set. A Clone of
        /// an untouched instance reproduces these defaults.
        /// </summary>
        private decimal _amount;
        private string _com_flag;      //C(018) 
        private string _hostip;      //C(036)
        private string _hostname;      //C(036)
        /// <summary>
        /// 标记此该对象是新增还是修改
        /// </summary>
        private bool _IsNew;
        private string _lastcashier;      //C(006)  
        /// <summary>
        /// Null means no time has been set. The explicit initializer matches the default for a
        /// nullable field.
        /// </summary>
        private DateTime? _lasttime = null;
        private string _operdate;      //C(012)  
        private decimal _orderqty;
        private string _other;      //C(080) 
        private string _posdesc;      //C(020) 
        private string _posid;      //C(006) 
        private string _status;      //C(015)  

        #endregion

        #region 属性

        /// <summary>
        /// Setters store values as given. Nothing in this class trims strings or checks their
        /// length against the widths noted beside the fields.
        /// </summary>
        public decimal amount
        {
            get { return this._amount; }
            set { this._amount = value; }
        }

        public string com_flag
        {
            get { return this._com_flag; }
            set { this._com_flag = value; }
        }

        public string hostip
        {
            get { return this._hostip; }
            set { this._hostip = value; }
        }

        public string hostname
        {
            get { return this._hostname; }
            set { this._hostname = value; }
        }


        public bool IsNew
        {
            get { return this._IsNew; }
            set { this._IsNew = value; }
        }

        public string lastcashier
        {
            get { return this._lastcashier; }
            set { this._lastcashier = value; }
        }

        public Nullable<DateTime> lasttime
        {
            get { return this._lasttime; }
            set { this._lasttime = value; }
        }

        public string operdate
        {
            get { return this._operdate; }
            set { this._operdate = value; }
        }

        public decimal orderqty
        {
            get { return this._orderqty; }
            set { this._orderqty = value; }
        }

        public string other
        {
            get { return this._other; }
            set { this._other = value; }
        }

        public string posdesc
        {
            get { return this._posdesc; }
            set { this._posdesc = value; }
        }

        public string posid
        {
            get { return this._posid; }
            set { this._posid = value; }
        }

        public string status
        {
            get { return this._status; }
            set { this._status = value; }
        }
        #endregion
    }
}
