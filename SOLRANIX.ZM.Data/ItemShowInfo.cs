/*
 * Serializable holder of two strings, item_no and item_name, exposed through plain get/set
 * properties with no validation.
 */
using System;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class ItemShowInfo : ICloneable
    {
        private string _item_no;
        private string _item_name;

        #region ICloneable 成员

        /// <summary>
        /// MemberwiseClone copies both string references; reassigning a property on the copy does
        /// not change the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion      
       
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

    }
}
