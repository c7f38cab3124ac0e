/*
 * Answers schema questions against both local SQLite databases, the item store and the sale store,
 * so callers can check that a table or column is present before using it. Each check asks the item
 * helper first and then the sale helper, and reports true as soon as either one has a match.
 */
using System.Data.SQLite;
using System.Data;
using System;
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
            // 商品库、交易库中任一个有该表即可
            string tSql = "select count(*) from sqlite_master where type = 'table' and name = @name";
            // The name is looked up in sqlite_master; because || short-circuits, the sale database
            // is queried only when the item database has no such table.
            return DBManage.LocalDal.GetItemHelper().GetIntValue(tSql, new SQLiteParameter("@name", aTableName)) > 0
                || DBManage.LocalDal.GetSaleHelper().GetIntValue(tSql, new SQLiteParameter("@name", aTableName)) > 0;
        }

        /// <summary>
        /// 指定表的指定列名是否存在
        /// </summary>
        /// <param name="aTableName"></param>
        /// <param name="aColumnName"></param>
        /// <returns></returns>
        public bool IsColumnExists(string aTableName, string aColumnName)
        {
            foreach (SqliteHelper tHelper in new SqliteHelper[] { DBManage.LocalDal.GetItemHelper(), DBManage.LocalDal.GetSaleHelper() })
            {
                DataTable tDT = tHelper.GetDataTable("pragma table_info(" + aTableName + ")");
                foreach (DataRow tDR in tDT.Rows)
                {
                    // Column names are compared case-insensitively, so "Price" matches "price".
                    if (string.Equals(tDR["name"].ToString(), aColumnName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
