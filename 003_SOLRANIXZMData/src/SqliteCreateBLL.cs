using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// SQLite数据库创建
    /// </summary>
    public class SqliteCreateBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 数据库创建

        /// <summary>
        /// 数据库创建
        /// </summary>
        public void CreateDB()
        {
        }

        #endregion
    }
}
