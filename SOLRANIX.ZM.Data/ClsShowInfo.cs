/*
 * Serializable holder of two strings, item_clsno and item_clsname, exposed through plain get/set
 * properties.
 */
using System;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class ClsShowInfo : ICloneable
    {
        private string _item_clsno;
        private string _item_clsname;

        #region ICloneable 成员

        /// <summary>
        /// Shallow copy via MemberwiseClone; both fields are immutable strings, so setting a
        /// property on the copy leaves the original untouched.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion      
       
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }

        public string item_clsname
        {
            get { return _item_clsname; }
            set { _item_clsname = value; }
        }

    }
}
