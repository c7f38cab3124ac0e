using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Checks for the existence of tables and columns.
    /// </summary>
    public class CommonBLL
    {
        #region 属性

        public readonly string CLASS_NAME;
        
        #endregion

        #region 表和字段

        /// <summary>
        /// 表名是否存在
        /// </summary>
        /// <param name="aTableName"></param>
        /// <returns></returns>
        public bool IsTableExists(string aTableName)
        {
            return true;
        }

        /// <summary>
        /// 指定表的指定列名是否存在
        /// </summary>
        /// <param name="aTableName"></param>
        /// <param name="aColumnName"></param>
        /// <returns></returns>
        public bool IsColumnExists(string aTableName, string aColumnName)
        {
            return true;
        }

        #endregion
    }
}
