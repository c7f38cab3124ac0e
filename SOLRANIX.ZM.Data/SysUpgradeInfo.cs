/*
 * Holds one software upgrade record as plain settable properties, each backed by a private field,
 * with a shallow copy available through Clone; no property checks or converts its value.
 */
using System;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class SysUpgradeInfo : ICloneable
    {

        #region Generated Property

        #region ICloneable 成员
        /// <summary>
        /// 克隆对象
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies field values, so the clone and the original share the same
            // upgrade_file array: changing its bytes through one shows in the other, while
            // assigning a new array or string affects only one.
            return this.MemberwiseClone();
        }
        #endregion
        private string sw_version_Value;
        public string sw_version
        {
            get { return this.sw_version_Value; }
            set { this.sw_version_Value = value; }
        }
        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        private DateTime release_date_Value;
        public DateTime release_date
        {
            get { return this.release_date_Value; }
            set { this.release_date_Value = value; }
        }
        private string MD5_Value;
        public string MD5
        {
            get { return this.MD5_Value; }
            set { this.MD5_Value = value; }
        }
        private string release_note_Value;
        public string release_note
        {
            get { return this.release_note_Value; }
            set { this.release_note_Value = value; }
        }
        private int force_upgrade_Value;
        public int force_upgrade
        {
            get { return this.force_upgrade_Value; }
            set { this.force_upgrade_Value = value; }
        }
        /// <summary>
        /// Null until assigned; Clone does not duplicate it.
        /// </summary>
        private byte[] upgrade_file_Value;
        public byte[] upgrade_file
        {
            get { return this.upgrade_file_Value; }
            set { this.upgrade_file_Value = value; }
        }
        private string memo_Value;
        public string memo
        {
            get { return this.memo_Value; }
            set { this.memo_Value = value; }
        }

        #endregion
    }
}
