/*
 * Reads WeChat order headers and details from the local SQLite item database, and writes orders to
 * the headquarters SQL Server database. Add inserts one order at headquarters through Execute.
 * UpdateState writes the new status locally first and then at headquarters. Reads go through
 * Query, which logs errors and returns null. Headquarters writes go through Execute, which opens
 * its own connection per call and returns the error text instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 微信订单表 t_order_bill_weixin（明细 t_order_bill_weixin_detail）的数据访问：查询读从总部下载到本地商品库的表，
    /// Add 写总部，UpdateState 写本地和总部。
    /// Add and UpdateState return an empty string on success, else the error message.
    /// </summary>
    public class SS_OrderBillWeixinDAL
    {
        #region HandleRow
        private string HandleRow(t_order_bill_weixin o, bool s)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        /// <summary>
        /// 增加
        /// </summary>
        public string Add(t_order_bill_weixin aModel)
        {            
            string tRet = "";
            // Null strings are sent as "", while money, date and status go as they stand; the
            // result is Execute's, "" on success or the error message.
            tRet = this.Execute("insert into t_order_bill_weixin (sheet_no, branch_no, vip_no, weixin_no, machine_no, wx_money, paydate, status)"
                + " values (@sheet_no, @branch_no, @vip_no, @weixin_no, @machine_no, @wx_money, @paydate, @status)",
                new SqlParameter("@sheet_no", aModel.sheet_no ?? ""),
                new SqlParameter("@branch_no", aModel.branch_no ?? ""),
                new SqlParameter("@vip_no", aModel.vip_no ?? ""),
                new SqlParameter("@weixin_no", aModel.weixin_no ?? ""),
                new SqlParameter("@machine_no", aModel.machine_no ?? ""),
                new SqlParameter("@wx_money", aModel.wx_money),
                new SqlParameter("@paydate", aModel.paydate),
                new SqlParameter("@status", aModel.status));
            return tRet;
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="aSheetNo">单号</param>
        /// <param name="aStatue">状态</param>
        public string UpdateState(string aSheetNo,int aStatue)
        {
            string tRet = "";
            //本地与总部都记新状态，下次下载不会带回旧状态
            DBManage.LocalDal.GetItemHelper().ExecuteNonQuery("update t_order_bill_weixin set status = @status where sheet_no = @sheet_no",
                new SQLiteParameter("@status", aStatue),
                new SQLiteParameter("@sheet_no", aSheetNo ?? ""));
            // Only the headquarters result is returned, since the local update's outcome is not
            // captured, so a "" result says nothing about the local row.
            tRet = this.Execute("update t_order_bill_weixin set status = @status where sheet_no = @sheet_no",
                new SqlParameter("@status", aStatue),
                new SqlParameter("@sheet_no", aSheetNo ?? ""));
            return tRet;
        }

        public DataTable GetDataTable(string aSheetNo, string aBranchNo)
        {
            DataTable tRet = null;
            // No date bounds are passed, so only sheet and branch filter the rows, and an empty
            // value drops its filter too.
            tRet = this.GetDataTableOfOrder(aSheetNo, aBranchNo, null, null);
            return tRet;
        }

        /// <summary>
        /// A null aStartDate or aEndDate, or an empty sheet number or branch, is not filtered on.
        /// </summary>
        public DataTable GetDataTableOfOrder(string aSheetNo, string aBranchNo, DateTime? aStartDate, DateTime? aEndDate)
        {
            DataTable tRet = null;
            // "1 = 1" lets every optional filter start with " and"; for example aBranchNo "B1"
            // with only aEndDate set gives "... where 1 = 1 and branch_no = @branch_no and paydate
            // <= @end_date order by paydate".
            string tSql = "select * from t_order_bill_weixin where 1 = 1";
            if (!String.IsNullOrEmpty(aSheetNo)) tSql += " and sheet_no = @sheet_no";
            if (!String.IsNullOrEmpty(aBranchNo)) tSql += " and branch_no = @branch_no";
            if (aStartDate != null) tSql += " and paydate >= @start_date";
            if (aEndDate != null) tSql += " and paydate <= @end_date";
            tSql += " order by paydate";
            // All four parameters are bound whichever filters were added, and a null date is bound
            // as DBNull.Value.
            tRet = this.Query(tSql,
                new SQLiteParameter("@sheet_no", aSheetNo ?? ""),
                new SQLiteParameter("@branch_no", aBranchNo ?? ""),
                new SQLiteParameter("@start_date", (object)aStartDate ?? DBNull.Value),
                new SQLiteParameter("@end_date", (object)aEndDate ?? DBNull.Value));
            return tRet;
        }

        public DataTable GetDataTableOfOrderDetail(string aSheetNo)
        {
            DataTable tRet = null;
            // A null sheet number is bound as "", so only detail rows with an empty sheet_no
            // match.
            tRet = this.Query("select * from t_order_bill_weixin_detail where sheet_no = @sheet_no",
                new SQLiteParameter("@sheet_no", aSheetNo ?? ""));
            return tRet;
        }

        #region 总部数据库访问

        /// <summary>
        /// 在总部数据库执行，成功返回空串，失败返回错误信息
        /// </summary>
        private string Execute(string aSql, params SqlParameter[] aParams)
        {
            try
            {
                // Each call opens and disposes its own connection, so no transaction spans two
                // calls.
                using (SqlConnection tConn = new SqlConnection(ConfigUtil._CONN))
                using (SqlCommand tCmd = new SqlCommand(aSql, tConn))
                {
                    tCmd.Parameters.AddRange(aParams);
                    tConn.Open();
                    tCmd.ExecuteNonQuery();
                }
                return "";
            }
            catch (Exception ex)
            {
                LhLog.Error(LogType.PersistenceLog, "SS_OrderBillWeixinDAL", aSql, ex);
                // The failure is logged with the SQL text and its message becomes the result, so
                // callers test for a non-empty string.
                return ex.Message;
            }
        }

        /// <summary>
        /// 在本地商品库（总部下载的表）查询，出错时返回null
        /// </summary>
        private DataTable Query(string aSql, params SQLiteParameter[] aParams)
        {
            try
            {
                return DBManage.LocalDal.GetItemHelper().GetDataTable(aSql, aParams);
            }
            catch (Exception ex)
            {
                LhLog.Error(LogType.PersistenceLog, "SS_OrderBillWeixinDAL", aSql, ex);
                // Any error is logged with the SQL and yields null, so callers must test for null
                // before reading rows.
                return null;
            }
        }

        #endregion

        public SS_OrderBillWeixinDAL()
        {

        }
    }
}
