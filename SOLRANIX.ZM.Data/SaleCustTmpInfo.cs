/*
 * Holds one customer record as eight string properties over private fields, and Clone copies it.
 * Each property reads and writes its field directly with no checks. Clone builds a new instance by
 * copying every property across.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 对应服务器数据表“sale_cust”的结构
    /// </summary>
    [Serializable()]
    public class SaleCustTmpInfo : ICloneable
    {
        #region ICloneable 成员

        /// <summary>
        /// Returns object, so callers cast the result to SaleCustTmpInfo. Every member is a string,
        /// and strings are immutable, so this field-by-field copy gives a clone whose later changes
        /// never show in the source. Members that were never set stay null in the copy.
        /// </summary>
        public object Clone()
        {

            SaleCustTmpInfo objCloned = new SaleCustTmpInfo();

            objCloned.cust_addr = this.cust_addr;
            objCloned.cust_man = this.cust_man;
            objCloned.cust_name = this.cust_name;
            objCloned.cust_other1 = this.cust_other1;
            objCloned.cust_other2 = this.cust_other2;
            objCloned.cust_other3 = this.cust_other3;
            objCloned.cust_tel = this.cust_tel;
            objCloned.temp_cust_no = this.temp_cust_no;

            return objCloned;
        }

        #endregion

        #region 字段

        /// <summary>
        /// All fields start as null. Setters accept any string, including one longer than the width
        /// noted beside its field.
        /// </summary>
        private string _cust_addr;      //C(036)    
        private string _cust_man;      //C(016)  
        private string _cust_name;      //C(036)   
        private string _cust_other1;      //C(048)   
        private string _cust_other2;      //C(048)   
        private string _cust_other3;      //C(048)   
        private string _cust_tel;      //C(020)    
        private string _temp_cust_no;      //C(036)  
        #endregion

        #region 属性

        public string cust_addr
        {
            get { return _cust_addr; }
            set { _cust_addr = value; }
        }

        public string cust_man
        {
            get { return _cust_man; }
            set { _cust_man = value; }
        }

        public string cust_name
        {
            get { return _cust_name; }
            set { _cust_name = value; }
        }

        public string cust_other1
        {
            get { return _cust_other1; }
            set { _cust_other1 = value; }
        }

        public string cust_other2
        {
            get { return _cust_other2; }
            set { _cust_other2 = value; }
        }

        public string cust_other3
        {
            get { return _cust_other3; }
            set { _cust_other3 = value; }
        }

        public string cust_tel
        {
            get { return _cust_tel; }
            set { _cust_tel = value; }
        }

        public string temp_cust_no
        {
            get { return _temp_cust_no; }
            set { _temp_cust_no = value; }
        }
        #endregion
    }
}
