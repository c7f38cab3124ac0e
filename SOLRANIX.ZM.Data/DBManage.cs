using System;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Static holder for the local SQLite and SQL Server data access objects. InitLocalDal must run
    /// before LocalDal, ServerDal or the helper-string getters are used. Until then they return
    /// null or throw NullReferenceException.
    /// </summary>
    public static class DBManage
    {
        public const string CLASS_NAME = "DBManage";

        /// <summary>
        /// 1:Server 服务器模式
        /// </summary>
        public const int DB_SERVER = 1;

        /// <summary>
        /// 2:Local 本地模式
        /// </summary>
        public const int DB_LOCAL = 2;

        /// <summary>
        /// 是否连接上了SQLSERVER数据库
        /// </summary>
        private static bool connectSuccess = false;

        /// <summary>
        /// 本地Sqlite SaleDB helper
        /// </summary>
        private static SqliteHelper localSaleSqliteHelper;

        /// <summary>
        /// 本地Sqlite ItemDB helper
        /// </summary>
        private static SqliteHelper localItemSqliteHelper;

        /// <summary>
        /// 本地Sqlite数据库操作类
        /// </summary>
        private static SqliteDal localDal;

        /// <summary>
        /// SqlServer数据库操作类
        /// </summary>
        private static SqlServerDal serverDal;

        #region 公共方法

        /// <summary>
        /// 数据库模式设置
        /// </summary>
        /// <param name="aDbMode">数据库模式</param>
        public static void SetDbMode(int aDbMode)
        {
            //连接数据库类型（服务器/本地）
            ConfigUtil.DbMode = aDbMode;
        }

        /// <summary>
        /// 检测数据库是否断开连接.如果没有连接上，则返回True。
        /// </summary>
        /// <returns>数据库连接与否</returns>
        public static bool CheckSqlServerDisconnect()
        {
            // Returns true when disconnected. Every call probes the server again, so a server that
            // goes down after a successful connection is noticed.
            if (!ConnectSqlServer())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检测数据库是否连接成功
        /// </summary>
        /// <returns>数据库连接与否</returns>
        public static bool CheckSqlServerConnect()
        {
            return !CheckSqlServerDisconnect();
        }

        /// <summary>
        /// 连接SQLSERVER数据库
        /// </summary>
        /// <returns>连接与否</returns>
        public static bool ConnectSqlServer()
        {
            // Every call probes with a fresh DAO on a new, unpooled connection and overwrites the
            // cached flag, so a pooled connection to a server that has gone down is not taken
            // for a live one.
            SqlServerDao myDao = new SqlServerDao(ConfigUtil._CONN + ";Pooling=false");
            connectSuccess = myDao.CheckConnection();

            if (!connectSuccess)
            {
                LogFile.WriteError(AppMessage.MSG0005 + "(" + ConfigUtil._CONN + ")");
            }

            return connectSuccess;
        }

        /// <summary>
        /// 获取商品Sqlite的Helper字符串
        /// </summary>
        /// <returns>商品Sqlite的Helper字符串</returns>
        public static string GetLocalItemHelperStr()
        {
            return localItemSqliteHelper.ConnectionString;
        }

        /// <summary>
        /// 获取交易Sqlite的Helper字符串
        /// </summary>
        /// <returns>交易Sqlite的Helper字符串</returns>
        public static string GetLocalSaleHelperStr()
        {
            return localSaleSqliteHelper.ConnectionString;
        }

        /// <summary>
        /// 初始化Sqlite的Helper
        /// </summary>
        /// <param name="aItemDbPath">商品Sqlite文件路径</param>
        /// <param name="aSaleDbPath">交易Sqlite文件路径</param>
        public static void InitLocalDal(string aItemDbPath, string aSaleDbPath)
        {
            localItemSqliteHelper = InitLocalHelper(aItemDbPath);
            localSaleSqliteHelper = InitLocalHelper(aSaleDbPath);
            localDal = new SqliteDal(localItemSqliteHelper, localSaleSqliteHelper);
            // The server DAL is built here as well, from the current ConfigUtil._CONN.
            // InitServerDal rebuilds only that one.
            serverDal = new SqlServerDal(ConfigUtil._CONN);
        }

        /// <summary>
        /// 初始化Sqlite数据库的Helper
        /// </summary>
        /// <param name="dbPath">Sqlite文件路径</param>
        /// <returns>Sqlite数据库的Helper</returns>
        public static SqliteHelper InitLocalHelper(string dbPath)
        {
            // WAL journal mode with a 5000 ms busy timeout lets readers and a writer share the
            // file. Foreign-key enforcement is switched on for each connection opened with this
            // string.
            SqliteHelper rHelper=new SqliteHelper("Data Source=" + dbPath + ";Version=3;Foreign Keys=True;Journal Mode=Wal;BusyTimeout=5000", SqliteDataBaseType.File);

            if (rHelper == null)
            {
                LogFile.WriteError(CLASS_NAME, "InitLocalHelper", "Helper没有初始化成功");
            }

            return rHelper;
        }

        /// <summary>
        /// 初始化SqlServer连接信息
        /// </summary>
        public static void InitServerDal()
        {
            serverDal = new SqlServerDal(ConfigUtil._CONN);
        }
        #endregion

        /// <summary>
        /// 数据库是否连接上
        /// </summary>
        public static bool IsConnectServer
        {
            get
            {
                // Reading this property can start a server connection attempt when none has
                // succeeded yet.
                return CheckSqlServerConnect();
            }
        }

        /// <summary>
        /// 本地Sqlite数据库操作类
        /// </summary>
        internal static SqliteDal LocalDal
        {
            get
            {
                return DBManage.localDal;
            }
        }

        /// <summary>
        /// SqlServer数据库操作类
        /// </summary>
        internal static SqlServerDal ServerDal
        {
            get
            {
                return DBManage.serverDal;
            }
        }

    }
}
