/*
 * Reads and writes deposit orders held in the local sale store: salespe holds the orders and
 * salecusttmp holds the temporary customers who placed them. Queries go through DBManage.LocalDal.
 * Each region has its own row-to-model converter that reads every column through LHDbValueTrans,
 * and the single-model and list methods share that mapping. Single-model getters take the first
 * matching row and return null when there is none. Saving hands the orders and their payment lines
 * to LocalDal.SaleSpe_Save in one call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// [订金]的数据访问类：销售库的订金单 salespe 和临时客户 salecusttmp
    /// </summary>
    public class SS_DepositDAL
    {
        #region 临时客户

        public SaleCustTmpInfo _GetModelFromDataRow(DataRow aDR)
        {
            // A null row gives null, which lets callers pass the result of an empty lookup
            // straight through.
            if (aDR == null) return null;
            SaleCustTmpInfo rModel = new SaleCustTmpInfo();
            rModel.temp_cust_no = LHDbValueTrans.GetString(aDR["temp_cust_no"]);
            rModel.cust_name = LHDbValueTrans.GetString(aDR["cust_name"]);
            rModel.cust_man = LHDbValueTrans.GetString(aDR["cust_man"]);
            rModel.cust_tel = LHDbValueTrans.GetString(aDR["cust_tel"]);
            rModel.cust_addr = LHDbValueTrans.GetString(aDR["cust_addr"]);
            rModel.cust_other1 = LHDbValueTrans.GetString(aDR["cust_other1"]);
            rModel.cust_other2 = LHDbValueTrans.GetString(aDR["cust_other2"]);
            // cust_other3 is read only when the table has that column, so tables without it still
            // load and the property keeps its default.
            if (aDR.Table.Columns.Contains("cust_other3"))
            {
                rModel.cust_other3 = LHDbValueTrans.GetString(aDR["cust_other3"]);
            }
            return rModel;
        }

        public SaleCustTmpInfo _GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return this._GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        public List<SaleCustTmpInfo> _GetModelListFromDataTable(DataTable aDT)
        {
            List<SaleCustTmpInfo> rList = new List<SaleCustTmpInfo>();
            // An empty table gives an empty list, one model per row in table order.
            foreach (DataRow dr in aDT.Rows)
            {
                rList.Add(this._GetModelFromDataRow(dr));
            }
            return rList;
        }

        public DataTable ss_Deposit_TempSaleCust_GetDataTable(string aCustNo)
        {
            // The false flag asks SaleCustTmp_GetDataTable for its non-like lookup;
            // ss_Deposit_GetDataTable below passes the flag through so the caller can choose.
            return DBManage.LocalDal.SaleCustTmp_GetDataTable(aCustNo, false);
        }

        public SaleCustTmpInfo ss_Deposit_TempSaleCust_GetModel(string aCustNo)
        {
            DataTable tDT = this.ss_Deposit_TempSaleCust_GetDataTable(aCustNo);
            // A null table or no rows gives null; otherwise the first row wins, even if several
            // match.
            return (tDT != null && tDT.Rows.Count > 0) ? this._GetModelFromDataRow(tDT.Rows[0]) : null;
        }

        public DataTable ss_Deposit_GetDataTable(string aTmpCustNo, bool aIsLike)
        {
            return DBManage.LocalDal.SaleCustTmp_GetDataTable(aTmpCustNo, aIsLike);
        }

        #endregion

        #region 订金单

        public SaleSpeInfo _GetSaleSpeModelFromDataRow(DataRow aDR)
        {
            if (aDR == null) return null;
            SaleSpeInfo rModel = new SaleSpeInfo();
            rModel.flow_id = LHDbValueTrans.GetDecimal(aDR["flow_id"]);
            rModel.flow_no = LHDbValueTrans.GetString(aDR["flow_no"]);
            rModel.branch_no = LHDbValueTrans.GetString(aDR["branch_no"]);
            rModel.temp_cust_no = LHDbValueTrans.GetString(aDR["temp_cust_no"]);
            rModel.cust_name = LHDbValueTrans.GetString(aDR["cust_name"]);
            rModel.cust_man = LHDbValueTrans.GetString(aDR["cust_man"]);
            rModel.cust_tel = LHDbValueTrans.GetString(aDR["cust_tel"]);
            rModel.cust_addr = LHDbValueTrans.GetString(aDR["cust_addr"]);
            rModel.cust_other1 = LHDbValueTrans.GetString(aDR["cust_other1"]);
            rModel.cust_other2 = LHDbValueTrans.GetString(aDR["cust_other2"]);
            rModel.sale_amt = LHDbValueTrans.GetDecimal(aDR["sale_amt"]);
            rModel.pay_amt = LHDbValueTrans.GetDecimal(aDR["pay_amt"]);
            rModel.payed_amt = LHDbValueTrans.GetDecimal(aDR["payed_amt"]);
            rModel.pay_way = LHDbValueTrans.GetString(aDR["pay_way"]);
            rModel.pay_no = LHDbValueTrans.GetString(aDR["pay_no"]);
            rModel.pay_flag = LHDbValueTrans.GetString(aDR["pay_flag"]);
            rModel.pay_date = LHDbValueTrans.GetDateTime(aDR["pay_date"]);
            rModel.pay_oper = LHDbValueTrans.GetString(aDR["pay_oper"]);
            rModel.oper_id = LHDbValueTrans.GetString(aDR["oper_id"]);
            // oper_date falls back to the current time when the cell gives no date, while pay_date
            // uses LHDbValueTrans's own default.
            rModel.oper_date = LHDbValueTrans.GetDateTime(aDR["oper_date"], DateTime.Now);
            rModel.com_flag = LHDbValueTrans.GetString(aDR["com_flag"]);
            return rModel;
        }

        public SaleSpeInfo _GetSaleSpeModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return this._GetSaleSpeModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        public List<SaleSpeInfo> _GetSaleSpeModelListFromDataTable(DataTable aDT)
        {
            List<SaleSpeInfo> rList = new List<SaleSpeInfo>();
            foreach (DataRow dr in aDT.Rows)
            {
                rList.Add(this._GetSaleSpeModelFromDataRow(dr));
            }
            return rList;
        }

        /// <summary>
        /// 订金单（单号、机构、临时客户、付款方式，为空的不过滤）
        /// </summary>
        public DataTable ss_SaleSpe_GetDataTable3(string aFlowNo, string aBranchNo, string aTempCustNo, string aPayWay)
        {
            return DBManage.LocalDal.SaleSpe_GetDataTable(aFlowNo, aBranchNo, aTempCustNo, aPayWay);
        }

        /// <summary>
        /// 订金单：aState 为支付标志（pay_flag），为空时不过滤
        /// </summary>
        public SaleSpeInfo ss_SaleSpe_GetModel(string aSheetNo, string aBranchNo, string aState)
        {
            // Loads every order matching the sheet number and branch, with customer and payment
            // way left empty so they don't filter. It then keeps the first row whose pay_flag
            // equals aState, and an empty aState accepts the first row. For example, with rows
            // whose pay_flag is "0" and then "1", aState "1" returns the second row.
            DataTable tDT = this.ss_SaleSpe_GetDataTable3(aSheetNo, aBranchNo, "", "");
            // A null table gives null, the same as when no row passes the state check.
            if (tDT == null) return null;
            foreach (DataRow dr in tDT.Rows)
            {
                if (String.IsNullOrEmpty(aState) || aState == dr["pay_flag"].ToString())
                {
                    return this._GetSaleSpeModelFromDataRow(dr);
                }
            }
            return null;
        }

        public bool ss_Deposit_UpdateDeposit(List<SaleSpeInfo> aListOrder, List<PayflowInfo> aListPayFlow)
        {
            // Returns what SaleSpe_Save reports; the orders and their payment lines are handed
            // over together in one call.
            return DBManage.LocalDal.SaleSpe_Save(aListOrder, aListPayFlow);
        }

        #endregion
    }
}
