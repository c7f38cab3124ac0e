using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 基础数据表
    ///</summary>
    [Serializable]
    public class BaseCodeInfo : ICloneable
    {
        /// <summary>
        ///代码编号
        /// </summary>
        private string _code_id;

        /// <summary>
        ///代码名称
        /// </summary>
        private string _code_name;

        /// <summary>
        ///代码分类标识
        /// </summary>
        private string _code_type;

        /// <summary>
        ///英文名称
        /// </summary>
        private string _english_name;

        /// <summary>
        ///备注
        /// </summary>
        private string _memo;

        /// <summary>
        ///种类编号
        /// </summary>
        private string _type_no;

        #region ICloneable 成员

        /// <summary>
        /// Shallow copy. Every field is an immutable string, so setting a property on the copy
        /// never changes the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region 属性
        /// <summary>
        ///代码编号
        /// </summary>
        public string code_id
        {
              // Setters store the value as given. Null and empty strings are accepted, and nothing
              // here checks code_id against code_type.
              get{return _code_id;}
              set{ _code_id=value;}
        }


        /// <summary>
        ///代码名称
        /// </summary>
        public string code_name
        {
              get{return _code_name;}
              set{ _code_name=value;}
        }


        /// <summary>
        ///代码分类标识
        /// </summary>
        public string code_type
        {
              // code_type and type_no are separate fields, and nothing in this class ties one to
              // the other.
              get{return _code_type;}
              set{ _code_type=value;}
        }


        /// <summary>
        ///英文名称
        /// </summary>
        public string english_name
        {
              get{return _english_name;}
              set{ _english_name=value;}
        }


        /// <summary>
        ///备注
        /// </summary>
        public string memo
        {
              get{return _memo;}
              set{ _memo=value;}
        }


        /// <summary>
        ///种类编号
        /// </summary>
        public string type_no
        {
              get{return _type_no;}
              set{ _type_no=value;}
        }


        
        #endregion
    }
}
