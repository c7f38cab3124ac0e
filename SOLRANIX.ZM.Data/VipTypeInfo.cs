/*
 * Holds a type id and name pair as two string properties with a shallow Clone; both default to
 * null, and since strings are immutable a clone can be changed without affecting the original.
 */
using System;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class VipTypeInfo : ICloneable
    {


        #region Generated Property

        #region ICloneable 成员
        /// <summary>
        /// 克隆对象
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
        private string Type_id_Value;
        public string Type_id
        {
            get { return Type_id_Value; }
            set { Type_id_Value = value; }
        }
        private string Type_name_Value;
        public string Type_name
        {
            get { return Type_name_Value; }
            set { Type_name_Value = value; }
        }

        #endregion
    }
}
