/*
 * Wraps System.Data.SQLite for one connection string in one of two modes. For a file database, the
 * constructor creates the file if it is missing, and each operation opens a fresh connection that
 * also attaches every database registered with AttachDatabase. In the other mode, one connection
 * opened in the constructor is shared by every call and never closed by the helper, since an
 * in-memory SQLite database exists only while its connection is open. Transactions are wrapped in
 * HelperTransaction so that ending them closes the connection through CloseConnection, which skips
 * the shared one. LoadSql caches SQL text by name, and calls made with CommandType.StoredProcedure
 * run that text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace SOLRANIX.ZM.DAO
{
    /// <summary>
    /// Sqlite数据库访问辅助类：每次操作打开一个连接，事务则保持连接直到提交/回滚
    /// </summary>
    public class SqliteHelper
    {
        #region 属性

        public const string CLASS_NAME = "SqliteHelper";

        /// <summary>
        /// 按名称读取的SQL（LoadSql），供 CommandType.StoredProcedure 调用使用
        /// </summary>
        private readonly Dictionary<string, string> mSqlDic = new Dictionary<string, string>();

        /// <summary>
        /// 内存数据库时保持打开的连接
        /// </summary>
        private SQLiteConnection mMemoryConn;

        /// <summary>
        /// 每个连接打开后附加的其他数据库（别名 → 文件路径），查询可直接使用其中的表
        /// </summary>
        private readonly Dictionary<string, string> mAttachDic = new Dictionary<string, string>();

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public SqliteDataBaseType DataBaseType { get; private set; }

        #endregion

        #region 构造

        /// <summary>
        /// 初始化 SqliteHelper，文件数据库不存在时建立空文件
        /// </summary>
        /// <param name="aConnectionString">连接字符串</param>
        /// <param name="aDataBaseType">数据库类型</param>
        public SqliteHelper(string aConnectionString, SqliteDataBaseType aDataBaseType)
        {
            ConnectionString = aConnectionString;
            DataBaseType = aDataBaseType;

            // Only the File type gets a file on disk; any other type opens the shared connection
            // instead.
            if (aDataBaseType == SqliteDataBaseType.File)
            {
                string tPath = GetDataSource(aConnectionString);
                if (!string.IsNullOrEmpty(tPath) && !File.Exists(tPath))
                {
                    // GetFullPath lets a relative path such as db\main.db yield a parent folder,
                    // which is created before CreateFile writes the empty database file.
                    string tDir = Path.GetDirectoryName(Path.GetFullPath(tPath));
                    if (!Directory.Exists(tDir))
                    {
                        Directory.CreateDirectory(tDir);
                    }
                    SQLiteConnection.CreateFile(tPath);
                }
            }
            else
            {
                mMemoryConn = new SQLiteConnection(aConnectionString);
                mMemoryConn.Open();
            }
        }

        /// <summary>
        /// 取得连接字符串中的文件路径
        /// </summary>
        private static string GetDataSource(string aConnectionString)
        {
            // Splits on ';' and compares keys case-insensitively; for "Data
            // Source=db\main.db;Version=3" the first part matches and "db\main.db" is returned. A
            // part with no '=' or with '=' at index 0 is skipped, and a null result means no file
            // is created.
            foreach (string tPart in aConnectionString.Split(';'))
            {
                int tPos = tPart.IndexOf('=');
                if (tPos > 0 && tPart.Substring(0, tPos).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    return tPart.Substring(tPos + 1).Trim();
                }
            }
            return null;
        }

        #endregion

        #region 连接与事务

        /// <summary>
        /// 附加另一个数据库文件：之后打开的连接都能直接查询它的表
        /// </summary>
        /// <param name="aAlias">别名</param>
        /// <param name="aDbPath">数据库文件路径</param>
        public void AttachDatabase(string aAlias, string aDbPath)
        {
            // Only connections opened after this call in file mode get the attachment; the alias
            // is placed into the SQL text as written, while the path is passed as a parameter.
            mAttachDic[aAlias] = aDbPath;
        }

        /// <summary>
        /// 打开一个连接
        /// </summary>
        public SQLiteConnection GetConnection()
        {
            // In memory mode the shared connection is returned as is, with nothing attached, and
            // callers must not dispose it.
            if (mMemoryConn != null)
            {
                return mMemoryConn;
            }
            SQLiteConnection rConn = new SQLiteConnection(ConnectionString);
            rConn.Open();
            foreach (KeyValuePair<string, string> tAttach in mAttachDic)
            {
                // Each registered database is attached again on every new connection, because an
                // ATTACH lasts only for the connection that ran it.
                using (SQLiteCommand tCmd = new SQLiteCommand("attach database @file as " + tAttach.Key, rConn))
                {
                    tCmd.Parameters.Add(new SQLiteParameter("@file", tAttach.Value));
                    tCmd.ExecuteNonQuery();
                }
            }
            return rConn;
        }

        /// <summary>
        /// 关闭连接（内存数据库的连接保持打开）
        /// </summary>
        private void CloseConnection(SQLiteConnection aConn)
        {
            // The reference comparison keeps the shared in-memory connection open; any other
            // connection is disposed.
            if (aConn != mMemoryConn)
            {
                aConn.Dispose();
            }
        }

        /// <summary>
        /// 开始事务：提交/回滚时关闭事务的连接
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            // Wrapping the transaction lets Commit and Rollback also close the connection it was
            // started on.
            return new HelperTransaction(this, GetConnection().BeginTransaction());
        }

        /// <summary>
        /// 提交事务（连接随之关闭）
        /// </summary>
        public void CommitTransaction(IDbTransaction aTrans)
        {
            aTrans.Commit();
        }

        /// <summary>
        /// 回滚事务（连接随之关闭）
        /// </summary>
        public void RollbackTransaction(IDbTransaction aTrans)
        {
            aTrans.Rollback();
        }

        /// <summary>
        /// 事务对应的 SQLite 事务
        /// </summary>
        private static SQLiteTransaction GetTransaction(IDbTransaction aTrans)
        {
            HelperTransaction tTrans = aTrans as HelperTransaction;
            // Accepts either this helper's wrapper or a raw SQLiteTransaction; any other
            // IDbTransaction fails the cast with InvalidCastException.
            return tTrans != null ? tTrans.Inner : (SQLiteTransaction)aTrans;
        }

        /// <summary>
        /// SqliteHelper 的事务：结束时关闭连接（内存数据库的连接保持打开）
        /// </summary>
        private sealed class HelperTransaction : IDbTransaction
        {
            private readonly SqliteHelper mHelper;
            private readonly SQLiteConnection mConn;
            internal readonly SQLiteTransaction Inner;

            internal HelperTransaction(SqliteHelper aHelper, SQLiteTransaction aInner)
            {
                mHelper = aHelper;
                Inner = aInner;
                // The connection is captured at construction so that Commit, Rollback and Dispose
                // close the same connection the transaction began on.
                mConn = aInner.Connection;
            }

            public IDbConnection Connection => mConn;
            public IsolationLevel IsolationLevel => Inner.IsolationLevel;

            public void Commit()
            {
                Inner.Commit();
                mHelper.CloseConnection(mConn);
            }

            public void Rollback()
            {
                Inner.Rollback();
                mHelper.CloseConnection(mConn);
            }

            public void Dispose()
            {
                // Dispose also closes the connection, so a transaction ended only by a using block
                // still releases it.
                Inner.Dispose();
                mHelper.CloseConnection(mConn);
            }
        }

        /// <summary>
        /// 建立命令（有事务时在事务的连接上执行）
        /// </summary>
        private SQLiteCommand CreateCommand(SQLiteConnection aConn, IDbTransaction aTrans, CommandType aCmdType, string aSql, SQLiteParameter[] aParams)
        {
            string tSql = aSql;
            // A StoredProcedure name is replaced by the text cached by LoadSql, while an unknown
            // name or any Text call runs aSql itself; the command is still executed as plain text.
            // For example, after LoadSql("GetOrders") reads Sql\GetOrders.sql,
            // GetDataSet(CommandType.StoredProcedure, "GetOrders") runs that file's text.
            if (aCmdType == CommandType.StoredProcedure && mSqlDic.ContainsKey(aSql))
            {
                tSql = mSqlDic[aSql];
            }

            SQLiteCommand rCmd = new SQLiteCommand(tSql, aConn);
            if (aTrans != null)
            {
                // The command must be bound to the transaction running on its connection;
                // GetTransaction unwraps the helper's wrapper for this.
                rCmd.Transaction = GetTransaction(aTrans);
            }
            if (aParams != null)
            {
                foreach (SQLiteParameter tParam in aParams)
                {
                    rCmd.Parameters.Add(tParam);
                }
            }
            return rCmd;
        }

        /// <summary>
        /// 执行一个命令：有事务用事务的连接，否则开一个新连接
        /// </summary>
        private T Run<T>(IDbTransaction aTrans, CommandType aCmdType, string aSql, SQLiteParameter[] aParams, Func<SQLiteCommand, T> aFunc)
        {
            // Inside a transaction, the transaction's connection is used and left open; otherwise
            // the connection from GetConnection is released in finally through CloseConnection,
            // which keeps the in-memory one open.
            SQLiteConnection tConn = aTrans != null ? GetTransaction(aTrans).Connection : GetConnection();
            try
            {
                using (SQLiteCommand tCmd = CreateCommand(tConn, aTrans, aCmdType, aSql, aParams))
                {
                    return aFunc(tCmd);
                }
            }
            finally
            {
                if (aTrans == null)
                {
                    CloseConnection(tConn);
                }
            }
        }

        #endregion

        #region SQL读取

        /// <summary>
        /// 读取指定名称的SQL（程序目录 Sql\名称.sql），之后以 CommandType.StoredProcedure 按名称调用
        /// </summary>
        /// <param name="aSqlName">SQL名称</param>
        public void LoadSql(string aSqlName)
        {
            // A name already loaded is not read again, and a missing file is ignored, so that name
            // later runs as literal SQL text.
            if (mSqlDic.ContainsKey(aSqlName))
            {
                return;
            }
            string tFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", aSqlName + ".sql");
            if (File.Exists(tFile))
            {
                mSqlDic[aSqlName] = File.ReadAllText(tFile);
            }
        }

        #endregion

        #region 执行

        /// <summary>
        /// 执行SQL，返回影响行数
        /// </summary>
        public int ExecuteNonQuery(string aSql, params SQLiteParameter[] aParams)
        {
            return ExecuteNonQuery(null, aSql, aParams);
        }

        /// <summary>
        /// 在事务中执行SQL，返回影响行数
        /// </summary>
        public int ExecuteNonQuery(IDbTransaction aTrans, string aSql, params SQLiteParameter[] aParams)
        {
            return Run(aTrans, CommandType.Text, aSql, aParams, c => c.ExecuteNonQuery());
        }

        /// <summary>
        /// 在一个事务中执行多条SQL（每条SQL对应一组参数），返回影响行数合计
        /// </summary>
        public int ExecuteSqlTran(List<string> aListSql, List<SQLiteParameter[]> aListParams)
        {
            // Commit and Rollback on the wrapper also close its connection, so no separate close
            // is needed. A failed statement rolls back all earlier ones and the exception is
            // rethrown; aListParams must be null or at least as long as aListSql.
            IDbTransaction tTrans = BeginTransaction();
            try
            {
                int rCount = 0;
                for (int i = 0; i < aListSql.Count; i++)
                {
                    rCount += ExecuteNonQuery(tTrans, aListSql[i], aListParams == null ? null : aListParams[i]);
                }
                tTrans.Commit();
                return rCount;
            }
            catch
            {
                tTrans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// 取得第一行第一列的值
        /// </summary>
        public object GetObjValue(string aSql, params SQLiteParameter[] aParams)
        {
            return GetObjValue(null, aSql, aParams);
        }

        /// <summary>
        /// 在事务中取得第一行第一列的值
        /// </summary>
        public object GetObjValue(IDbTransaction aTrans, string aSql, params SQLiteParameter[] aParams)
        {
            return Run(aTrans, CommandType.Text, aSql, aParams, c => c.ExecuteScalar());
        }

        /// <summary>
        /// 取得第一行第一列的整数值（没有值时为0）
        /// </summary>
        public int GetIntValue(string aSql, params SQLiteParameter[] aParams)
        {
            object tValue = GetObjValue(aSql, aParams);
            // null means no row came back and DBNull means the value was NULL; both give 0.
            // Convert.ToInt32 throws OverflowException for values outside the Int32 range.
            if (tValue == null || tValue == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(tValue);
        }

        /// <summary>
        /// 取得第一行第一列的字符串值（没有值时为null）
        /// </summary>
        public string GetStrValue(string aSql, params SQLiteParameter[] aParams)
        {
            object tValue = GetObjValue(aSql, aParams);
            // A missing row and a NULL value both give null; any other value is converted with
            // Convert.ToString.
            if (tValue == null || tValue == DBNull.Value)
            {
                return null;
            }
            return Convert.ToString(tValue);
        }

        /// <summary>
        /// 取得查询结果表
        /// </summary>
        public DataTable GetDataTable(string aSql, params SQLiteParameter[] aParams)
        {
            DataSet tDs = GetDataSet(CommandType.Text, aSql, aParams);
            // A statement that produces no result set fills no table, so an empty DataTable is
            // returned instead of indexing Tables[0].
            return tDs.Tables.Count > 0 ? tDs.Tables[0] : new DataTable();
        }

        /// <summary>
        /// 取得查询结果集
        /// </summary>
        public DataSet GetDataSet(CommandType aCmdType, string aSql, params SQLiteParameter[] aParams)
        {
            // Always runs outside any transaction, on its own connection in file mode or on the
            // shared one in memory mode.
            return Run(null, aCmdType, aSql, aParams, c =>
            {
                DataSet rDs = new DataSet();
                using (SQLiteDataAdapter tAdapter = new SQLiteDataAdapter(c))
                {
                    tAdapter.Fill(rDs);
                }
                return rDs;
            });
        }

        #endregion
    }
}
