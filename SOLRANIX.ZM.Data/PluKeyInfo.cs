/*
 * Holds one shortcut key entry as four strings: the key, the item code and name it stands for, and
 * a memo, each stored through a pass-through property with no checks.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 快捷键
    /// </summary>
    [Serializable]
    public class PluKeyInfo
    {
        #region 属性变量
        private string _item_name;
        private string _item_no;
        private string _memo;
        private string _plu_key;

        #endregion

        #region 属性

        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        /// <summary>
        /// The key is null until set, and nothing here checks that two entries don't use the same
        /// key.
        /// </summary>
        public string plu_key
        {
            get { return _plu_key; }
            set { _plu_key = value; }
        }

        #endregion
    }
}
