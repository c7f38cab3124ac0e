/*
 * Opens a database transaction on one of two connections: the one held in GlobalInfo.CurDBConn, or
 * one obtained from DataUtil.GetSqlServerConn. The transaction is returned as an IDbTransaction,
 * so callers can pass it to data-layer methods that take a transaction argument.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Data
{
    public static class  DbTransBLL
    {
        /// <summary>
        /// 返回一个SQLite事务实例--
        /// </summary>
        public static IDbTransaction BeginSqliteTrans()
        {
            return GlobalInfo.CurDBConn.BeginTransaction();
        }

        /// <summary>
        /// 返回一个SqlServer事务实例--
        /// </summary>
        public static IDbTransaction BeginSqlServerTrans()
        {
            return DataUtil.GetSqlServerConn().BeginTransaction();
        }
    }
}
