/*
 * Reads and updates operator records for store-access and permission lookups. One method tests
 * whether any operator covers a given store, three return raw tables keyed by operator id from
 * t_sys_operator or t_sys_oper_grant, and one stamps the login time. Each method builds its own
 * SQL with typed NVarChar(20) parameters and runs it through DbHelperSQL. The methods share no
 * state, so they can be called in any order.
 */
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Setting.Data;


namespace SOLRANIX.ZM.Setting.Data
{
	/// <summary>
	/// 数据访问类:t_sys_operator
	/// </summary>
	public class t_sys_operator_dal
	{
		#region  ExtensionMethod

        /// <summary>
        /// 判断门店是否有对应的操作员
        /// </summary>
        public bool IsBranchExist(string aBranchClsNo,string aBranchNo)
        {
            string lSql = "";
            // The nolock hint reads without taking shared locks, so the result can include rows
            // from transactions that have not yet committed.
            lSql += "select * from t_sys_operator (nolock) ";
            // Operators with no category match any category, and a branch_no of '**' matches every
            // store.
            lSql += "where (branch_clsno = @branch_clsno or branch_clsno is null) ";
            lSql += "and (branch_no = '**' or branch_no = @branch_no) ";

            SqlParameter[] lParms = new SqlParameter[]{
                new SqlParameter("@branch_clsno", SqlDbType.NVarChar, 20),
                new SqlParameter("@branch_no", SqlDbType.NVarChar, 20)
                };
            lParms[0].Value = aBranchClsNo;
            lParms[1].Value = aBranchNo;
            // Only the first table of the returned set is used, and every column of every matching
            // row is loaded just to test the row count.
            DataTable lDt = DbHelperSQL.Query(lSql, lParms).Tables[0];

            if (lDt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取权限信息
        /// </summary>
        public DataTable GetGrantDataTable(string aOperId, string aGrantType)
        {
            string lSql = "";


            // The grant type argument is not used by this query.
            lSql += "select * from t_sys_operator (nolock) ";
            // The rows come from t_sys_operator, not from the grant table that GetMenuDataTable
            // reads.
            lSql += "where oper_id = @oper_id ";

            SqlParameter[] lParms = new SqlParameter[]{
                new SqlParameter("@oper_id", SqlDbType.NVarChar, 20)
                };
            lParms[0].Value = aOperId;
            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

        /// <summary>
        /// 获取权限菜单信息
        /// </summary>
        public DataTable GetMenuDataTable(string aOperId)
        {
            string lSql = "";
            // Menu grants are read from t_sys_oper_grant, which is a separate table from the
            // operator row used by the other lookups.
            lSql += "select * from t_sys_oper_grant (nolock) ";
            lSql += "where oper_id = @oper_id ";

            SqlParameter[] lParms = new SqlParameter[]{
                new SqlParameter("@oper_id", SqlDbType.NVarChar, 20)
                };
            lParms[0].Value = aOperId;

            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

        /// <summary>
        /// 获取操作员DataTable
        /// </summary>
        public DataTable GetOperDataTable(string aOperId)
        {
            string lSql = "";
            // Unlike the other reads here, this query has no nolock hint, so it follows the
            // connection's normal isolation level.
            lSql += "select * from t_sys_operator ";
            lSql += "where oper_id = @oper_id ";

            SqlParameter[] lParms = new SqlParameter[]{
                new SqlParameter("@oper_id", SqlDbType.NVarChar, 20)
                };
            lParms[0].Value = aOperId;

            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

        /// <summary>
        /// 修改登录时间
        /// </summary>
        public int UpdateLastTime(string aOperId)
        {
            string lSql = "";
            // The time comes from the database server clock, and the method returns the number of
            // rows changed.
            lSql += "update t_sys_operator set last_time = getdate() ";
            lSql += "where oper_id = @oper_id ";

            SqlParameter[] lParms = new SqlParameter[]{
                new SqlParameter("@oper_id", SqlDbType.NVarChar, 20)
                };
            lParms[0].Value = aOperId;

            return DbHelperSQL.ExecuteSql(lSql, lParms);
        }

		#endregion  ExtensionMethod
	}
}
