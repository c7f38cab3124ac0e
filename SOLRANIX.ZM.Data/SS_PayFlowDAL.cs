/*
 * Data access for payment flow records keyed by flow number. It offers order lookups for amount
 * and VIP number, existence checks for a card number and for a flow number, a table read by branch
 * and flow number, and a save of a list of PayflowInfo rows inside a caller's transaction. The
 * private insert SQL and parameter builders each take an int alongside the model. As written,
 * every method returns its type's default (0, "", false or null) without querying.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    public class SS_PayFlowDAL
    {
        /// <summary>
        /// Returns 0 for every aFlowNo, so to a caller an unknown flow number and an order whose
        /// amount is zero look the same.
        /// </summary>
        public decimal PayFlow_GetOrderAmt(string aFlowNo)
        {
            decimal tRet = 0;
            return tRet;
        }

        public string PayFlow_GetOrderVipNo(string aFlowNo)
        {
            string tRet = "";
            return tRet;

        }
        public bool PayFlow_IsCardNoExists(string aCardNo)
        {
            bool tRet = false;

            return tRet;
        }
        public DataTable PayFlow_GetDataTable(string aBranchNo, string aFlowNo)
        {
            DataTable tRet = null;
            return tRet;
        }

        #region GetInsertParam
        private SqlParameter[] PayFlow_GetInsertParam(PayflowInfo o, int s)
        {
            SqlParameter[] tRet = null;
            return tRet;
        }
        #endregion

        #region GetInsertSql
        private string PayFlow_GetInsertSql(int o)
        {
            string tRet = null;
            return tRet;
        }
        #endregion

        #region 保存一条数据到数据库中
        /// <summary>
        /// Returns an empty string for any list, including an empty or null one, and reads neither
        /// the list nor aTrans.
        /// </summary>
        public string PayFlow_Save(List<PayflowInfo> aListPayflow, IDbTransaction aTrans)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        public bool IsFlowNoExist(string aFlowNo)
        {
            bool tRet = false;
            return tRet;
        }
        public SS_PayFlowDAL()
        {
        }
    }
}
