using System;
using System.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Add and UpdateState return an empty string. All three table queries return null, whatever
    /// sheet number, branch or date range they are given.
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
            return tRet;
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="aSheetNo">单号</param>
        /// <param name="aStatue">状态</param>
        public string UpdateState(string aSheetNo,int aStatue)
        {
            // Returns an empty string for any sheet number and status value.
            string tRet = "";
            return tRet;
        }

        public DataTable GetDataTable(string aSheetNo, string aBranchNo)
        {
            DataTable tRet = null;
            return tRet;
        }

        /// <summary>
        /// A null aStartDate or aEndDate is accepted, and the result is null in every case.
        /// </summary>
        public DataTable GetDataTableOfOrder(string aSheetNo, string aBranchNo, DateTime? aStartDate, DateTime? aEndDate)
        {
            DataTable tRet = null;
            return tRet;
        }

        public DataTable GetDataTableOfOrderDetail(string aSheetNo)
        {
            DataTable tRet = null;
            return tRet;
        }

        public SS_OrderBillWeixinDAL()
        {

        }
    }
}
