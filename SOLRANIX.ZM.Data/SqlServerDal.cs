/*
 * Thin wrapper over SqlServerDao for the head-office SQL Server database. The connection string
 * given to the constructor is kept by one dao instance, and every query or batch is forwarded to
 * it unchanged. Callers build their own SqlParameter arrays. ExecuteSqlTran takes a list of
 * statements together with a list of parameter arrays and returns the dao's total of affected
 * rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 总部SQL Server数据库操作类（数据同步的下载、上传经由此类访问总部）
    /// </summary>
    public class SqlServerDal
    {
        #region 属性

        public const string CLASS_NAME = "SqlServerDal";

        /// <summary>
        /// 总部数据库访问
        /// </summary>
        private SqlServerDao serverDao;

        #endregion

        /// <summary>
        /// 以连接字符串初始化
        /// </summary>
        /// <param name="aConnStr">总部数据库连接字符串</param>
        public SqlServerDal(string aConnStr)
        {
            // One dao per wrapper, so separate SqlServerDal instances never share connection
            // state.
            this.serverDao = new SqlServerDao(aConnStr);
        }

        #region 查询与执行

        /// <summary>
        /// 取得总部查询结果表
        /// </summary>
        public DataTable GetDataTable(string aSql, params SqlParameter[] aParams)
        {
            return this.serverDao.GetDataTable(aSql, aParams);
        }

        /// <summary>
        /// 取得总部查询的第一行第一列
        /// </summary>
        public object GetObjValue(string aSql, params SqlParameter[] aParams)
        {
            return this.serverDao.GetObjValue(aSql, aParams);
        }

        /// <summary>
        /// 在总部一个事务中执行多条SQL，返回影响行数合计
        /// </summary>
        public int ExecuteSqlTran(List<string> aListSql, List<SqlParameter[]> aListParams)
        {
            return this.serverDao.ExecuteSqlTran(aListSql, aListParams);
        }

        #endregion
    }
}
