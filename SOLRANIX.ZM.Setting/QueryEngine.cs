/*
 * Runs the settings screens' lookups against either the local SQLite store or the headquarters SQL
 * Server, chosen once by the constructor flag. queryForDataTable first turns a query id and its
 * BasicSQL arguments into SQL text plus a name-to-value parameter map. It then hands both to
 * whichever database the flag picks, and queryDataSetSQL wraps that table in a DataSet. On the
 * local side, queryForObject first makes sure the BranchData view exists. Remote calls open and
 * dispose a fresh connection each time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 设置模块的查询：本地库(商品库)或总部库
    /// </summary>
    public class QueryEngine
    {
        #region 变量
        /// <summary>本地库(true)或总部库(false)</summary>
        private readonly bool mIsLocal;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造查询
        /// </summary>
        /// <param name="aIsLocal">本地库(true)或总部库(false)</param>
        public QueryEngine(bool aIsLocal)
        {
            this.mIsLocal = aIsLocal;
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 取得第一行第一列的值
        /// </summary>
        public object queryForObject(string aSql)
        {
            if (this.mIsLocal)
            {
                // The view is created before the scalar query so that settings SQL reading
                // BranchData works even on a database where the view was never made.
                CreateBranchDataView();
                return ParameterInfo.GetItemHelper().GetObjValue(aSql);
            }
            // Each remote call opens its own connection from ConfigUtil._CONN and closes it when
            // the using blocks end, so no connection is held between calls.
            using (SqlConnection tConn = new SqlConnection(ConfigUtil._CONN))
            using (SqlCommand tCmd = new SqlCommand(aSql, tConn))
            {
                tConn.Open();
                // ExecuteScalar yields null when no row comes back and DBNull.Value when the first
                // cell is NULL, so callers must handle both.
                return tCmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 按查询编号查询
        /// </summary>
        public DataTable queryForDataTable(SqlAdvSQLID aSqlId, BasicSQL aBasicSQL)
        {
            string tSql;
            Dictionary<string, object> tParms = new Dictionary<string, object>();
            // Every case must set tSql and may add to tParms. The same map is later bound to
            // either database, so parameter names keep their @ prefix.
            switch (aSqlId)
            {
                // Example with Default_Branch "01": rows rowid 5 ('', X, 1), rowid 9 ('01', X, 2)
                // and rowid 12 ('01', Y) give two results. X gets id "5" and default 1. Y gets id
                // "12" and a null default, since only rows with an empty branch number carry a
                // default. Row 9 is left out because X has a default row, and BranchData maps it
                // to item 5 so its value lines up with that id.
                case SqlAdvSQLID.CSSC006_QueryParmVariableAll:
                    //全部门店参数：参数定义行(默认值行，没有默认值时是本门店的行)的行号作参数编号，默认值用于恢复默认
                    tSql = "select '' as Parm_Item_Id, cast(t.rowid as text) as Parm_Branch_Id, 1 as ParmVarType,"
                        + " ifnull(t." + ParameterInfo.SYS_VAR_NAME + ", t." + ParameterInfo.SYS_VAR_ID + ") as ParmVarDesc,"
                        + " case when t." + ParameterInfo.SYS_BRANCH_NO + " = '' then t." + ParameterInfo.SYS_VAR_VALUE + " end as Parm_Default"
                        + " from " + ParameterInfo.SYS_TABLE + " t"
                        + " where t." + ParameterInfo.SYS_BRANCH_NO + " = ''"
                        + " or (t." + ParameterInfo.SYS_BRANCH_NO + " = @branch_no and not exists (select 1 from " + ParameterInfo.SYS_TABLE + " d"
                        + " where d." + ParameterInfo.SYS_BRANCH_NO + " = '' and d." + ParameterInfo.SYS_VAR_ID + " = t." + ParameterInfo.SYS_VAR_ID + "))"
                        + " order by t." + ParameterInfo.SYS_VAR_ID;
                    // Only the current store's own rows are offered, and only for parameters that
                    // have no default row.
                    tParms["@branch_no"] = ParameterInfo.Default_Branch;
                    break;
                // The procedure name comes straight from aBasicSQL.TableName and is placed in the
                // text; only VALUE is bound as a parameter.
                case SqlAdvSQLID.CSSC000_SearchProc:
                    //通用查询：总部存储过程，参数为编码
                    tSql = "exec " + aBasicSQL.TableName + " @VALUE";
                    tParms["@VALUE"] = aBasicSQL.Parm["VALUE"];
                    break;
                default:
                    //通用查询：按查询配置的编号字段模糊查询
                    Hashtable tConfig = Config.GetBranchSearchConfig((SearchCodeFlag)aBasicSQL.Parm["KEY"]);
                    // FROMTABLES, when present, replaces TableName in the FROM clause. Adding ""
                    // turns a null value into an empty string.
                    string tFrom = aBasicSQL.Parm.ContainsKey("FROMTABLES") ? aBasicSQL.Parm["FROMTABLES"] + "" : aBasicSQL.TableName;
                    tSql = "select * from " + tFrom
                        + " where " + tConfig[FormConfig.KEY_VIEW_KEY] + " like @VALUE";
                    // VALUE is bound unchanged, so any % or _ wildcards must already be in it.
                    // Without them LIKE behaves as an exact match.
                    tParms["@VALUE"] = aBasicSQL.Parm["VALUE"];
                    // The store filter is added only when the caller passes branch_no; otherwise
                    // the search spans all stores.
                    if (aBasicSQL.Parm.ContainsKey("branch_no"))
                    {
                        tSql += " and " + ParameterInfo.SYS_BRANCH_NO + " = @branch_no";
                        tParms["@branch_no"] = aBasicSQL.Parm["branch_no"];
                    }
                    break;
            }
            // Both databases run the same SQL text; only the parameter objects differ.
            if (this.mIsLocal)
            {
                List<SQLiteParameter> tSqliteParms = new List<SQLiteParameter>();
                foreach (KeyValuePair<string, object> tParm in tParms)
                {
                    // Unlike the remote path, null values go to SQLite as they are.
                    tSqliteParms.Add(new SQLiteParameter(tParm.Key, tParm.Value));
                }
                return ParameterInfo.GetItemHelper().GetDataTable(tSql, tSqliteParms.ToArray());
            }
            using (SqlConnection tConn = new SqlConnection(ConfigUtil._CONN))
            using (SqlCommand tCmd = new SqlCommand(tSql, tConn))
            using (SqlDataAdapter tAdapter = new SqlDataAdapter(tCmd))
            {
                foreach (KeyValuePair<string, object> tParm in tParms)
                {
                    // A null value is sent as DBNull.Value because SqlClient omits a parameter
                    // whose value is null, and the query would then fail for a missing parameter.
                    tCmd.Parameters.AddWithValue(tParm.Key, tParm.Value ?? DBNull.Value);
                }
                DataTable rTable = new DataTable();
                // Fill opens and closes the connection itself, so no explicit Open is needed here.
                tAdapter.Fill(rTable);
                return rTable;
            }
        }

        /// <summary>
        /// 按查询编号查询，结果放在结果集的第一张表
        /// </summary>
        public DataSet queryDataSetSQL(SqlAdvSQLID aSqlId, BasicSQL aBasicSQL)
        {
            DataTable tTable = queryForDataTable(aSqlId, aBasicSQL);
            // A DataTable can belong to only one DataSet, so a table that already has one is
            // returned through it; adding it to a second set would throw.
            if (tTable.DataSet != null)
            {
                return tTable.DataSet;
            }
            DataSet rDataSet = new DataSet();
            rDataSet.Tables.Add(tTable);
            return rDataSet;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 门店参数视图 BranchData(parm_id 门店, parm_item_id 参数编号, parm_value 参数值)，
        /// 供设置窗体按门店读取参数值；参数编号是参数定义行的行号
        /// </summary>
        private static void CreateBranchDataView()
        {
            // IF NOT EXISTS makes repeat calls harmless, but editing this SELECT will not replace
            // a view already stored in a database. Each row b is joined to the default row d of
            // the same parameter, and ifnull keeps b's own rowid when no default exists. That
            // makes parm_item_id match the ids produced by CSSC006.
            ParameterInfo.GetItemHelper().ExecuteNonQuery("create view if not exists BranchData as select b."
                + ParameterInfo.SYS_BRANCH_NO + " as parm_id, ifnull(d.rowid, b.rowid) as parm_item_id, b."
                + ParameterInfo.SYS_VAR_VALUE + " as parm_value from " + ParameterInfo.SYS_TABLE + " b left join "
                + ParameterInfo.SYS_TABLE + " d on d." + ParameterInfo.SYS_BRANCH_NO + " = '' and d."
                + ParameterInfo.SYS_VAR_ID + " = b." + ParameterInfo.SYS_VAR_ID);
        }
        #endregion
    }
}
