/*
 * Holds one operator account record as a mutable, serializable object whose properties each read
 * and write their own private field with no checks. String fields start null and IsNew starts
 * false. The nullable decimal and DateTime fields also start null, which means no value rather
 * than zero. Clone returns a shallow copy, so an edited copy can be thrown away without affecting
 * the source object.
 */
using System;
using SOLRANIX.ZM.DAO;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace SOLRANIX.ZM.Setting.Data
{
    /// <summary>
	/// 表t_sys_operator的实体类，由公共方法GenModel产生 
	/// </summary>
    [System.Serializable()]
    public class t_sys_operator_model : BaseEntity, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Sets nothing, so a new instance has no values until each property is assigned.
        /// </summary>
        public t_sys_operator_model()
        {

        }
        #endregion

        #region Method
        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns>t_sys_operator_model</returns>
        public object Clone()
        {
            // MemberwiseClone copies all fields, including any in BaseEntity, without calling a
            // constructor. The Nullable<decimal> and Nullable<DateTime> fields are value types and
            // are copied outright, and strings cannot be mutated, so changes made to the copy stay
            // separate. The caller has to cast the returned object back to t_sys_operator_model.
            return this.MemberwiseClone();
        }

        #endregion

       

        #region Model
        /// <summary>
        /// [Serializable] runtime serialization writes private fields rather than properties, so
        /// renaming or retyping one breaks the reading of objects serialized earlier.
        /// </summary>
        private string _area_manager;
        private string _branch_no;
        private string _cash_grant;
        private string _charge;
        private string _confirm_pw;
        private string _contral_center;
        private string _data_grant;
        private string _grant_type;
        private string _group_id;
        private bool _isNew;
        /// <summary>
        /// Nullable fields keep an unset value (null) apart from zero or a real time. Readers must
        /// check HasValue before using Value, which throws InvalidOperationException when the field
        /// is empty.
        /// </summary>
        private System.Nullable<DateTime> _last_time;
        private System.Nullable<decimal> _limit_discount;
        private string _oper_flag;
        private string _oper_id;
        private string _oper_name;
        private string _oper_pw;
        private string _oper_status;
        private string _oper_type;
        /// <summary>
        /// output_rate is stored as given, like the two discount fields. No range is enforced here,
        /// so a negative or oversized value is accepted unchanged.
        /// </summary>
        private System.Nullable<decimal> _output_rate;
        private string _price_grant;
        private System.Nullable<decimal> _save_discount;
        /// <summary>
        /// 管辖区域
        /// </summary>
        public string area_manager
        {
            get { return this._area_manager; }
            set { this._area_manager = value; }
        }

        /// <summary>
        /// 所属卖场
        /// </summary>
        public string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }

        /// <summary>
        /// 现金授权核准
        /// </summary>
        public string cash_grant
        {
            get { return this._cash_grant; }
            set { this._cash_grant = value; }
        }

        /// <summary>
        /// 可否赊账
        /// </summary>
        public string charge
        {
            get { return this._charge; }
            set { this._charge = value; }
        }

        /// <summary>
        /// 超级密码
        /// </summary>
        public string confirm_pw
        {
            get { return this._confirm_pw; }
            set { this._confirm_pw = value; }
        }

        /// <summary>
        /// 中心ID
        /// </summary>
        public string contral_center
        {
            get { return this._contral_center; }
            set { this._contral_center = value; }
        }

        /// <summary>
        /// 交班授权核准
        /// </summary>
        public string data_grant
        {
            get { return this._data_grant; }
            set { this._data_grant = value; }
        }

        /// <summary>
        /// 员工类别
        /// </summary>
        public string grant_type
        {
            get { return this._grant_type; }
            set { this._grant_type = value; }
        }

        /// <summary>
        /// 群组编码
        /// </summary>
        public string group_id
        {
            get { return this._group_id; }
            set { this._group_id = value; }
        }


        
        /// <summary>
        /// IsNew has no logic of its own and is not set anywhere in this class; it stays false
        /// until a caller assigns it.
        /// </summary>
        public bool IsNew
        {
            get { return this._isNew; }
            set { this._isNew = value; }
        }

        /// <summary>
        /// Returns whatever DateTime was assigned, with its Kind untouched; this class does no
        /// time-zone conversion.
        /// </summary>
        public System.Nullable<DateTime> last_time
        {
            get { return this._last_time; }
            set { this._last_time = value; }
        }

        /// <summary>
        /// 最大单品折让值
        /// </summary>
        public System.Nullable<decimal> limit_discount
        {
            // When null, limit_discount holds no value at all, and callers must handle that
            // separately from a value of zero.
            get { return this._limit_discount; }
            set { this._limit_discount = value; }
        }

        /// <summary>
        /// POS机操作类别
        /// </summary>
        public string oper_flag
        {
            get { return this._oper_flag; }
            set { this._oper_flag = value; }
        }

        /// <summary>
        /// 收银员ID
        /// </summary>
        public string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
        }

        /// <summary>
        /// 收银员名称
        /// </summary>
        public string oper_name
        {
            get { return this._oper_name; }
            set { this._oper_name = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string oper_pw
        {
            get { return this._oper_pw; }
            set { this._oper_pw = value; }
        }

        /// <summary>
        /// 收银员状态
        /// </summary>
        public string oper_status
        {
            get { return this._oper_status; }
            set { this._oper_status = value; }
        }

        /// <summary>
        /// 员工属性
        /// </summary>
        public string oper_type
        {
            get { return this._oper_type; }
            set { this._oper_type = value; }
        }

        /// <summary>
        /// 员工佣金比率
        /// </summary>
        public System.Nullable<decimal> output_rate
        {
            get { return this._output_rate; }
            set { this._output_rate = value; }
        }

        /// <summary>
        /// 改价授权核准
        /// </summary>
        public string price_grant
        {
            get { return this._price_grant; }
            set { this._price_grant = value; }
        }

        /// <summary>
        /// 最大整单折让值
        /// </summary>
        public System.Nullable<decimal> save_discount
        {
            get { return this._save_discount; }
            set { this._save_discount = value; }
        }


       

        #endregion
    }
}
