/*
 * Opens a headquarters SQL Server connection and hands it over already open.
 */
using System.Data.SqlClient;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 数据库连接取得
    /// </summary>
    public static class DataUtil
    {
        /// <summary>
        /// 取得一个已打开的总部SqlServer连接（ConfigUtil._CONN）
        /// </summary>
        public static SqlConnection GetSqlServerConn()
        {
            SqlConnection rConn = new SqlConnection(ConfigUtil._CONN);
            // On success the caller owns the open connection and must dispose it to release it.
            rConn.Open();
            return rConn;
        }
    }
}
