/*
 * Gives callers raw SQL access over the local SQLite stores. One cached helper opens the sale
 * database and attaches the item database under the alias item, so a single statement can reach
 * tables in both. Find, GetSingleResult and RunSQL all go through the Helper property. They also
 * go through ToParams, which turns the neutral DataParameter name/value pairs into SQLiteParameter
 * objects. DBManage.LocalDal must be set up before any of them is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// SQL 参数（名称、值）
    /// </summary>
    public class DataParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public DataParameter(string aName, object aValue)
        {
            Name = aName;
            Value = aValue;
        }
    }

    /// <summary>
    /// 当前数据库类型
    /// </summary>
    public static class DataBase
    {
        /// <summary>
        /// 本地数据库为 "sqlite"
        /// </summary>
        public static string CurDbType = "sqlite";
    }

    /// <summary>
    /// 默认值
    /// </summary>
    public static class DefaultValue
    {
        /// <summary>
        /// 默认营业员名称
        /// </summary>
        public const string DEFAULT_SALEMAN = "默认营业员";
    }

    /// <summary>
    /// 直接执行SQL的数据库访问：交易库的连接，商品库附加为 item，两个库的表都能直接查询
    /// </summary>
    public static class CDBHelper
    {
        /// <summary>
        /// The cached combined helper and the sale connection string it was built from; the two are
        /// compared on every access to decide whether to rebuild.
        /// </summary>
        private static SqliteHelper mHelper;
        private static string mConnStr;

        /// <summary>
        /// 交易库（附加商品库）的 helper，DBManage.InitLocalDal 之后可用
        /// </summary>
        private static SqliteHelper Helper
        {
            get
            {
                SqliteHelper tSaleHelper = DBManage.LocalDal.GetSaleHelper();
                // Rebuilds on first use, or whenever the sale connection string no longer equals
                // the cached one, so a switch of sale database takes effect on the next call.
                if (mHelper == null || mConnStr != tSaleHelper.ConnectionString)
                {
                    SqliteHelper tHelper = new SqliteHelper(tSaleHelper.ConnectionString, SqliteDataBaseType.File);
                    string tItemConn = DBManage.LocalDal.GetItemHelper().ConnectionString;
                    // Picks the Data Source entry out of the item connection string; for parts
                    // "Data Source=x" and "Version=3", only x is attached. The match ignores case
                    // and surrounding spaces.
                    foreach (string tPart in tItemConn.Split(';'))
                    {
                        if (tPart.Trim().StartsWith("Data Source=", StringComparison.OrdinalIgnoreCase))
                        {
                            tHelper.AttachDatabase("item", tPart.Trim().Substring("Data Source=".Length));
                        }
                    }
                    // The cache fields are set only after the attach has run, so if the attach
                    // throws, the previous helper stays in place and the next access tries again.
                    mHelper = tHelper;
                    mConnStr = tSaleHelper.ConnectionString;
                }
                return mHelper;
            }
        }

        private static SQLiteParameter[] ToParams(DataParameter[] aParams)
        {
            List<SQLiteParameter> rList = new List<SQLiteParameter>();
            if (aParams != null)
            {
                foreach (DataParameter p in aParams)
                {
                    // A null value is sent as DBNull.Value so the column receives NULL; a null
                    // array yields an empty parameter list.
                    rList.Add(new SQLiteParameter(p.Name, p.Value ?? DBNull.Value));
                }
            }
            return rList.ToArray();
        }

        /// <summary>
        /// 查询数据表
        /// </summary>
        public static DataTable Find(string aSql, params DataParameter[] aParams)
        {
            return Helper.GetDataTable(aSql, ToParams(aParams));
        }

        /// <summary>
        /// 取得第一行第一列
        /// </summary>
        public static object GetSingleResult(string aSql, params DataParameter[] aParams)
        {
            return Helper.GetObjValue(aSql, ToParams(aParams));
        }

        /// <summary>
        /// 执行SQL，返回影响行数
        /// </summary>
        public static int RunSQL(string aSql, params DataParameter[] aParams)
        {
            return Helper.ExecuteNonQuery(aSql, ToParams(aParams));
        }
    }
}
