/*
 * Database operations for SysUpgradeInfo records: deleting all of them, adding one, updating a
 * record and, separately, its file, and reading by software version with an option to include the
 * program file. None of these methods takes an IDbTransaction, unlike the VIP and pay-log data
 * classes. As written, each returns an empty string, or null in the case of GetDataTable.
 */
using System.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 系统升级的数据库操操
    /// </summary>
    public class SS_SysUpgradeDAL
    {
        #region HandleRow
        private string HandleRow(SysUpgradeInfo o, bool s)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        /// <summary>
        /// 删除所有记录
        /// </summary>
        public string DeleteAll()
        {
            string tRet = "";
            return tRet;
        }
        /// <summary>
        /// 增加
        /// </summary>
        public string Add(SysUpgradeInfo aModel)
        {
            string tRet = "";
            return tRet;
        }
        /// <summary>
        /// 修改
        /// </summary>
        public string Update(SysUpgradeInfo aModel)
        {
            string tRet = "";
            return tRet;
        }
        /// <summary>
        /// Takes the same SysUpgradeInfo as Update and, like it, returns an empty string.
        /// </summary>
        public string UpdateFile(SysUpgradeInfo aModel)
        {
            string tRet = "";
            return tRet;
        }
        /// <summary>
        /// 根据软件版本查找
        /// </summary>
        /// <param name="aSwVersion"></param>
        /// <param name="aGetFile">是否获取程序文件</param>
        public DataTable GetDataTable(string aSwVersion, bool aGetFile)
        {
            // Returns null for any aSwVersion and either value of aGetFile.
            DataTable tRet = null;
            return tRet;
        }
        public SS_SysUpgradeDAL()
        {

        }
    }
}
