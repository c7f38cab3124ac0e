/*
 * Holds one PLU key record as a mutable, serializable object, with direct get/set properties over
 * private fields and no validation. Clone returns a shallow copy of all fields.
 */
using System;
using SOLRANIX.ZM.DAO;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace SOLRANIX.ZM.Setting.Data
{
    /// <summary>
	/// 表t_sys_plukey的实体类，由公共方法GenModel产生 
	/// </summary>
    [System.Serializable()]
    public class t_sys_plukey_model : BaseEntity, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Leaves every string field null and IsNew false.
        /// </summary>
        public t_sys_plukey_model()
        {

        }
        #endregion

        #region Method
        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns>t_sys_plukey_model</returns>
        public object Clone()
        {
            // MemberwiseClone copies the strings and the flag field by field without a constructor
            // call. Strings are immutable, so later edits to the copy do not reach the original.
            // Cast the result back to t_sys_plukey_model.
            return this.MemberwiseClone();
        }

        #endregion

       

        #region Model
        /// <summary>
        /// The private field names are part of the [Serializable] runtime form, so renaming one
        /// affects data serialized earlier.
        /// </summary>
        private string _branch_no;
        private bool _isNew;
        private string _item_name;
        private string _item_no;
        private string _memo;
        private string _plu_key;
        /// <summary>
        /// 所属卖场
        /// </summary>
        public string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }

        /// <summary>
        /// 标记是否新增
        /// </summary>
        public bool IsNew
        {
            // Only a stored flag: this class never sets it, so it holds whatever the caller last
            // assigned, or false by default.
            get { return this._isNew; }
            set { this._isNew = value; }
        }

        /// <summary>
        /// 品项名称
        /// </summary>
        public string item_name
        {
            get { return this._item_name; }
            set { this._item_name = value; }
        }

        /// <summary>
        /// 品项编码
        /// </summary>
        public string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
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
        /// PLU功能键
        /// </summary>
        public string plu_key
        {
            get { return this._plu_key; }
            set { this._plu_key = value; }
        }


       

        #endregion
    }
}
