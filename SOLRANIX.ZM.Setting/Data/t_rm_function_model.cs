/*
 * Holds the values of one function-permission record as a mutable, serializable object. Each
 * property is a direct get/set over its own private field, with no validation, conversion or
 * change tracking. All string fields start null and IsNew starts false, because the constructor
 * sets nothing. Clone gives a field-by-field shallow copy, so a caller can edit the copy without
 * touching the source object.
 */
using System;
using SOLRANIX.ZM.DAO;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace SOLRANIX.ZM.Setting.Data
{
    /// <summary>
	/// 表t_rm_function的实体类，由公共方法GenModel产生 
	/// </summary>
    [System.Serializable()]
    public class t_rm_function_model : BaseEntity, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Leaves every field at its default; callers fill the properties one by one after
        /// construction.
        /// </summary>
        public t_rm_function_model()
        {

        }
        #endregion

        #region Method
        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns>t_rm_function_model</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field, including any declared in BaseEntity, without
            // running a constructor. The fields here are strings and a bool, so setting a property
            // on the copy never changes the original. The result is typed object, so callers must
            // cast it back to t_rm_function_model.
            return this.MemberwiseClone();
        }

        #endregion

     
        #region Model
        /// <summary>
        /// [Serializable] runtime serialization writes these private fields rather than the
        /// properties, so renaming one changes the stored form of objects already serialized.
        /// </summary>
        private string _branch_no;
        private string _flag;
        private string _func_id;
        private string _func_name;
        private string _func_udname;
      
        /// <summary>
        /// A plain flag with no logic here; nothing in this class sets it, so it stays false until
        /// a caller assigns it.
        /// </summary>
        private bool _isNew;
        private string _memo;
        private string _other1;
        private string _pos_key;
        private string _type;
        /// <summary>
        /// 分店编号
        /// </summary>
        public string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }

        public string flag
        {
            get { return this._flag; }
            set { this._flag = value; }
        }

        /// <summary>
        /// 权限ID
        /// </summary>
        public string func_id
        {
            get { return this._func_id; }
            set { this._func_id = value; }
        }

        /// <summary>
        /// 权限名称
        /// </summary>
        public string func_name
        {
            get { return this._func_name; }
            set { this._func_name = value; }
        }

        /// <summary>
        /// 自定义权限名
        /// </summary>
        public string func_udname
        {
            get { return this._func_udname; }
            set { this._func_udname = value; }
        }



        public bool IsNew
        {
            get { return this._isNew; }
            set { this._isNew = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }

        /// <summary>
        /// 备用列
        /// </summary>
        public string other1
        {
            get { return this._other1; }
            set { this._other1 = value; }
        }

        /// <summary>
        /// POS机号
        /// </summary>
        public string pos_key
        {
            get { return this._pos_key; }
            set { this._pos_key = value; }
        }

        /// <summary>
        /// 权限类别
        /// </summary>
        public string type
        {
            get { return this._type; }
            set { this._type = value; }
        }


       

        #endregion
    }
}
