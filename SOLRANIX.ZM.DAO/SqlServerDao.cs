/*
 * Thin wrapper over SqlClient for one connection string. Each call without a transaction opens its
 * own connection through GetConnection, and Run disposes it when the command finishes. A
 * transaction instead owns its connection, which stays open across calls until CommitTransaction
 * or RollbackTransaction disposes it. Callers therefore use BeginTransaction, pass the same
 * SqlTransaction to every ExecuteNonQuery, then end it exactly once; ExecuteSqlTran packages that
 * sequence for a list of statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SOLRANIX.ZM.DAO
{
    /// <summary>
    /// 总部SQL Server数据库访问类：每次操作打开一个连接，事务则保持连接直到提交/回滚
    /// </summary>
    public class SqlServerDao
    {
        #region 属性

        public const string CLASS_NAME = "SqlServerDao";

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; private set; }

        #endregion

        #region 构造

        /// <summary>
        /// 初始化 SqlServerDao
        /// </summary>
        /// <param name="aConnectionString">连接字符串</param>
        public SqlServerDao(string aConnectionString)
        {
            ConnectionString = aConnectionString;
        }

        #endregion

        #region 连接与事务

        /// <summary>
        /// 检查能否连接上数据库
        /// </summary>
        /// <returns>连接与否</returns>
        public bool CheckConnection()
        {
            try
            {
                using (SqlConnection tConn = new SqlConnection(ConnectionString))
                {
                    tConn.Open();
                    return tConn.State == ConnectionState.Open;
                }
            }
            catch (Exception)
            {
                // Clearing every pool after a failed open makes later attempts build new physical
                // connections instead of reusing pooled ones.
                SqlConnection.ClearAllPools();
                return false;
            }
        }

        /// <summary>
        /// 打开一个连接
        /// </summary>
        public SqlConnection GetConnection()
        {
            // The caller owns the returned open connection and must dispose it.
            SqlConnection rConn = new SqlConnection(ConnectionString);
            rConn.Open();
            return rConn;
        }

        /// <summary>
        /// 开始事务：连接在提交/回滚时关闭
        /// </summary>
        public SqlTransaction BeginTransaction()
        {
            return GetConnection().BeginTransaction();
        }

        /// <summary>
        /// 提交事务并关闭连接
        /// </summary>
        public void CommitTransaction(SqlTransaction aTrans)
        {
            // The connection is read before Commit because SqlTransaction.Connection returns null
            // once the transaction has completed.
            SqlConnection tConn = aTrans.Connection;
            aTrans.Commit();
            tConn.Dispose();
        }

        /// <summary>
        /// 回滚事务并关闭连接
        /// </summary>
        public void RollbackTransaction(SqlTransaction aTrans)
        {
            SqlConnection tConn = aTrans.Connection;
            try
            {
                aTrans.Rollback();
            }
            finally
            {
                // The finally block and the null check dispose the connection even when Rollback
                // throws.
                tConn?.Dispose();
            }
        }

        /// <summary>
        /// 执行一个命令：有事务用事务的连接，否则开一个新连接
        /// </summary>
        private T Run<T>(SqlTransaction aTrans, string aSql, SqlParameter[] aParams, Func<SqlCommand, T> aFunc)
        {
            // With a transaction, its connection is used and left open for later commands; without
            // one, a new connection is opened here and disposed in finally.
            SqlConnection tConn = aTrans != null ? aTrans.Connection : GetConnection();
            try
            {
                using (SqlCommand tCmd = new SqlCommand(aSql, tConn, aTrans))
                {
                    if (aParams != null)
                    {
                        tCmd.Parameters.AddRange(aParams);
                    }
                    T rResult = aFunc(tCmd);
                    // A SqlParameter can belong to only one command's collection, so clearing it
                    // lets callers reuse the same parameter objects in a later call.
                    tCmd.Parameters.Clear();
                    return rResult;
                }
            }
            finally
            {
                if (aTrans == null)
                {
                    tConn.Dispose();
                }
            }
        }

        #endregion

        #region 执行

        /// <summary>
        /// 执行SQL，返回影响行数
        /// </summary>
        public int ExecuteNonQuery(string aSql, params SqlParameter[] aParams)
        {
            return ExecuteNonQuery(null, aSql, aParams);
        }

        /// <summary>
        /// 在事务中执行SQL，返回影响行数
        /// </summary>
        public int ExecuteNonQuery(SqlTransaction aTrans, string aSql, params SqlParameter[] aParams)
        {
            return Run(aTrans, aSql, aParams, c => c.ExecuteNonQuery());
        }

        /// <summary>
        /// 在一个事务中执行多条SQL（每条SQL对应一组参数），返回影响行数合计
        /// </summary>
        public int ExecuteSqlTran(List<string> aListSql, List<SqlParameter[]> aListParams)
        {
            SqlTransaction tTrans = BeginTransaction();
            try
            {
                int rCount = 0;
                // aListParams is indexed alongside aListSql and may be null when no statement has
                // parameters; for example, two statements affecting 3 and 2 rows return 5. Any
                // exception, including one from a parameter list shorter than the statement list,
                // rolls back everything and is rethrown.
                for (int i = 0; i < aListSql.Count; i++)
                {
                    rCount += ExecuteNonQuery(tTrans, aListSql[i], aListParams == null ? null : aListParams[i]);
                }
                CommitTransaction(tTrans);
                return rCount;
            }
            catch
            {
                RollbackTransaction(tTrans);
                throw;
            }
        }

        /// <summary>
        /// 取得第一行第一列的值
        /// </summary>
        public object GetObjValue(string aSql, params SqlParameter[] aParams)
        {
            return Run(null, aSql, aParams, c => c.ExecuteScalar());
        }

        /// <summary>
        /// 取得查询结果表
        /// </summary>
        public DataTable GetDataTable(string aSql, params SqlParameter[] aParams)
        {
            // Fill runs on the already open connection, which Run disposes once the table is
            // filled.
            return Run(null, aSql, aParams, c =>
            {
                DataTable rDt = new DataTable();
                using (SqlDataAdapter tAdapter = new SqlDataAdapter(c))
                {
                    tAdapter.Fill(rDt);
                }
                return rDt;
            });
        }

        #endregion
    }
}
