// Stand-in for System.Data.SQLite: its native part is not served on this machine, so these are only the
// System.Data.SQLite types the POS uses (SQLiteConnection, SQLiteCommand, SQLiteParameter,
// SQLiteDataAdapter, SQLiteTransaction), each a thin wrapper handing the work to Mono's Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// SQLite 参数（值在执行时交给 Mono.Data.Sqlite 的 SqliteParameter）
    /// </summary>
    public sealed class SQLiteParameter : DbParameter
    {
        private string mName = "";
        private string mSourceColumn = "";

        public SQLiteParameter()
        {
            DbType = DbType.String;
        }

        public SQLiteParameter(string aName, DbType aDbType)
        {
            mName = aName;
            DbType = aDbType;
        }

        public SQLiteParameter(string aName, DbType aDbType, int aSize) : this(aName, aDbType)
        {
            Size = aSize;
        }

        public SQLiteParameter(string aName, object aValue)
        {
            mName = aName;
            DbType = GetDbType(aValue);
            Value = aValue;
        }

        /// <summary>
        /// 由值的类型决定参数类型
        /// </summary>
        private static DbType GetDbType(object aValue)
        {
            if (aValue is DateTime) return DbType.DateTime;
            if (aValue is decimal) return DbType.Decimal;
            if (aValue is int) return DbType.Int32;
            if (aValue is long) return DbType.Int64;
            if (aValue is double || aValue is float) return DbType.Double;
            if (aValue is bool) return DbType.Boolean;
            return DbType.String;
        }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; } = true;
        public override string ParameterName { get => mName; set => mName = value ?? ""; }
        public override int Size { get; set; }
        public override string SourceColumn { get => mSourceColumn; set => mSourceColumn = value ?? ""; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }

        /// <summary>
        /// 转为 Mono 的参数
        /// </summary>
        internal SqliteParameter ToSqlite()
        {
            SqliteParameter rParam = new SqliteParameter(mName, DbType);
            rParam.Direction = Direction;
            rParam.Size = Size;
            rParam.SourceColumn = mSourceColumn;
            rParam.Value = Value ?? DBNull.Value;
            return rParam;
        }
    }

    /// <summary>
    /// SQLite 连接
    /// </summary>
    public sealed class SQLiteConnection : DbConnection
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection() : this("")
        {
        }

        public SQLiteConnection(string aConnectionString)
        {
            Inner = new SqliteConnection(aConnectionString);
        }

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string aDatabaseName)
        {
            Inner.ChangeDatabase(aDatabaseName);
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void Open()
        {
            Inner.Open();
        }

        /// <summary>
        /// 建立一个空的数据库文件
        /// </summary>
        public static void CreateFile(string aFileName)
        {
            SqliteConnection.CreateFile(aFileName);
        }

        public new SQLiteTransaction BeginTransaction()
        {
            return new SQLiteTransaction(this, Inner.BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel aIsolationLevel)
        {
            return new SQLiteTransaction(this, Inner.BeginTransaction(aIsolationLevel));
        }

        public new SQLiteCommand CreateCommand()
        {
            return new SQLiteCommand("", this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                Inner.Dispose();
            }
            base.Dispose(aDisposing);
        }
    }

    /// <summary>
    /// SQLite 事务
    /// </summary>
    public sealed class SQLiteTransaction : DbTransaction
    {
        private readonly SQLiteConnection mConnection;
        internal readonly SqliteTransaction Inner;

        internal SQLiteTransaction(SQLiteConnection aConnection, SqliteTransaction aInner)
        {
            mConnection = aConnection;
            Inner = aInner;
        }

        public new SQLiteConnection Connection => mConnection;
        protected override DbConnection DbConnection => mConnection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                Inner.Dispose();
            }
            base.Dispose(aDisposing);
        }
    }

    /// <summary>
    /// SQLite 命令（参数在执行时逐个转为 Mono 的参数）
    /// </summary>
    public sealed class SQLiteCommand : DbCommand
    {
        internal readonly SqliteCommand Inner = new SqliteCommand();
        private SQLiteConnection mConnection;
        private SQLiteTransaction mTransaction;
        private readonly SQLiteParameterCollection mParameters = new SQLiteParameterCollection();

        public SQLiteCommand()
        {
        }

        public SQLiteCommand(string aCommandText) : this(aCommandText, null)
        {
        }

        public SQLiteCommand(string aCommandText, SQLiteConnection aConnection)
        {
            CommandText = aCommandText;
            Connection = aConnection;
        }

        public SQLiteCommand(string aCommandText, SQLiteConnection aConnection, SQLiteTransaction aTransaction)
            : this(aCommandText, aConnection)
        {
            Transaction = aTransaction;
        }

        public override string CommandText { get => Inner.CommandText; set => Inner.CommandText = value; }
        public override int CommandTimeout { get => Inner.CommandTimeout; set => Inner.CommandTimeout = value; }
        /// <summary>
        /// CommandType is only stored here and never handed to the Mono command, so any value runs
        /// the text as plain SQL; System.Data.SQLite itself accepts only CommandType.Text and
        /// throws NotSupportedException for other values.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => Inner.UpdatedRowSource; set => Inner.UpdatedRowSource = value; }

        public new SQLiteConnection Connection
        {
            get => mConnection;
            set
            {
                mConnection = value;
                Inner.Connection = value?.Inner;
            }
        }

        public new SQLiteTransaction Transaction
        {
            get => mTransaction;
            set
            {
                mTransaction = value;
                Inner.Transaction = value?.Inner;
            }
        }

        public new SQLiteParameterCollection Parameters => mParameters;

        protected override DbConnection DbConnection { get => Connection; set => Connection = (SQLiteConnection)value; }
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (SQLiteTransaction)value; }
        protected override DbParameterCollection DbParameterCollection => mParameters;

        /// <summary>
        /// 参数交给 Mono 的命令
        /// </summary>
        internal SqliteCommand Prepared()
        {
            Inner.Parameters.Clear();
            foreach (SQLiteParameter tParam in mParameters)
            {
                Inner.Parameters.Add(tParam.ToSqlite());
            }
            return Inner;
        }

        public override void Cancel()
        {
            Inner.Cancel();
        }

        public override int ExecuteNonQuery()
        {
            return Prepared().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Prepared().ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior aBehavior)
        {
            return Prepared().ExecuteReader(aBehavior);
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SQLiteParameter();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                Inner.Dispose();
            }
            base.Dispose(aDisposing);
        }
    }

    /// <summary>
    /// SQLite 参数集合
    /// </summary>
    public sealed class SQLiteParameterCollection : DbParameterCollection
    {
        private readonly List<SQLiteParameter> mList = new List<SQLiteParameter>();

        public override int Count => mList.Count;
        public override object SyncRoot => mList;

        public SQLiteParameter Add(SQLiteParameter aParam)
        {
            mList.Add(aParam);
            return aParam;
        }

        public SQLiteParameter AddWithValue(string aName, object aValue)
        {
            return Add(new SQLiteParameter(aName, aValue));
        }

        public override int Add(object aValue)
        {
            mList.Add((SQLiteParameter)aValue);
            return mList.Count - 1;
        }

        public override void AddRange(Array aValues)
        {
            foreach (object tValue in aValues)
            {
                Add(tValue);
            }
        }

        public override void Clear()
        {
            mList.Clear();
        }

        public override bool Contains(object aValue)
        {
            return mList.Contains(aValue as SQLiteParameter);
        }

        public override bool Contains(string aName)
        {
            return IndexOf(aName) >= 0;
        }

        public override void CopyTo(Array aArray, int aIndex)
        {
            ((System.Collections.ICollection)mList).CopyTo(aArray, aIndex);
        }

        public override System.Collections.IEnumerator GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        public override int IndexOf(object aValue)
        {
            return mList.IndexOf(aValue as SQLiteParameter);
        }

        public override int IndexOf(string aName)
        {
            return mList.FindIndex(p => string.Equals(p.ParameterName, aName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int aIndex, object aValue)
        {
            mList.Insert(aIndex, (SQLiteParameter)aValue);
        }

        public override void Remove(object aValue)
        {
            mList.Remove(aValue as SQLiteParameter);
        }

        public override void RemoveAt(int aIndex)
        {
            mList.RemoveAt(aIndex);
        }

        public override void RemoveAt(string aName)
        {
            mList.RemoveAt(IndexOf(aName));
        }

        protected override DbParameter GetParameter(int aIndex)
        {
            return mList[aIndex];
        }

        protected override DbParameter GetParameter(string aName)
        {
            return mList[IndexOf(aName)];
        }

        protected override void SetParameter(int aIndex, DbParameter aValue)
        {
            mList[aIndex] = (SQLiteParameter)aValue;
        }

        protected override void SetParameter(string aName, DbParameter aValue)
        {
            mList[IndexOf(aName)] = (SQLiteParameter)aValue;
        }
    }

    /// <summary>
    /// SQLite 数据适配器（查询交给 Mono 的 SqliteDataAdapter）
    /// </summary>
    public sealed class SQLiteDataAdapter : IDisposable
    {
        /// <summary>
        /// The real SQLiteDataAdapter derives from DbDataAdapter. This one is a plain IDisposable
        /// with only the select path, so there is no Update, no InsertCommand, UpdateCommand or
        /// DeleteCommand, and none of the DbDataAdapter events.
        /// </summary>
        public SQLiteDataAdapter(SQLiteCommand aSelectCommand)
        {
            SelectCommand = aSelectCommand;
        }

        public SQLiteDataAdapter(string aCommandText, SQLiteConnection aConnection)
            : this(new SQLiteCommand(aCommandText, aConnection))
        {
        }

        public SQLiteCommand SelectCommand { get; set; }

        public int Fill(DataSet aDataSet)
        {
            return Fill(aDataSet.Tables.Contains("Table") ? aDataSet.Tables["Table"] : aDataSet.Tables.Add("Table"));
        }

        /// <summary>
        /// 列先按声明的类型建好，没有声明类型的列（sum() 等）为 object：Mono 的适配器按第一行的值定列类型，
        /// 第一行为整数时以后各行的小数会被舍入
        /// </summary>
        public int Fill(DataTable aDataTable)
        {
            // The select command runs twice per Fill: once here with SchemaOnly to create the
            // declared column types, and again through SqliteDataAdapter below. The real adapter
            // runs the query once, so any side effects of the SQL happen twice here.
            using (SqliteDataReader tReader = SelectCommand.Prepared().ExecuteReader(CommandBehavior.SchemaOnly))
            {
                for (int i = 0; i < tReader.FieldCount; i++)
                {
                    if (!aDataTable.Columns.Contains(tReader.GetName(i)))
                    {
                        aDataTable.Columns.Add(tReader.GetName(i), tReader.GetFieldType(i));
                    }
                }
            }
            using (SqliteDataAdapter tAdapter = new SqliteDataAdapter(SelectCommand.Prepared()))
            {
                return tAdapter.Fill(aDataTable);
            }
        }

        public void Dispose()
        {
        }
    }
}
