/*
 * Handles special-price orders. Order rows are mapped through the deposit DAL's reader, item lines
 * come from saleflow_spe, and a store's orders are listed from sale_spe with optional flow-number
 * and state filters. New orders and order payments are written through LocalDal.SaleSpe_Save,
 * together with their payment flow rows when given. A follow-up payment reloads the order by sheet
 * number, adds the amount to what was already paid, and sets the paid flag once the total reaches
 * the sale amount.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 特价处理
    /// </summary>
    public class SaleSpeBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 特价订单属性

        /// <summary>
        /// 获取特价订单信息
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public SaleSpeInfo GetModelFromDataRow(DataRow row)
        {
            // The order sheet row (table salespe) is read by the deposit DAL's reader, so both
            // classes map the same columns.
            SaleSpeInfo model = new SS_DepositDAL()._GetSaleSpeModelFromDataRow(row);

            return model;
        }

        /// <summary>
        /// 获取特价订单信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public SaleSpeInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /// <summary>
        /// 获取特价订单信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <returns></returns>
        public List<SaleSpeInfo> GetModelListFromDataTable(DataTable aDT)
        {
            // Returns null for an empty table, as the other list builders do.
            if (aDT.Rows.Count > 0)
            {
                List<SaleSpeInfo> listSaleSpe = new List<SaleSpeInfo>();
                for (int i = 0; i < aDT.Rows.Count; i++)
                {
                    listSaleSpe.Add(this.GetModelFromDataTable(aDT, i));
                }
                return listSaleSpe;
            }

            return null;
        }

        #endregion

        #region 取得订单流水单数据

        /// <summary>
        /// 取得订单流水单数据
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleflowDetailDataTable(string aFlowNo)
        {
            // Loads the item lines of one order flow, sorted by item_no.
            string strSql = "select * from saleflow_spe where flow_no = @flow_no order by flow_no desc,item_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@flow_no", aFlowNo)
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        #endregion

        #region 取得特价订单设置

        /// <summary>
        /// 取得特价订单设置
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public DataTable GetSaleSpeOrderSaleDataTable(string aBranchNo, string aFilter, string aState)
        {
            string strSql = "select * from sale_spe where store_no = @pStoreNo";

            // Each optional condition is appended only when its argument is non-empty. A null or
            // empty filter or state means no restriction.
            if (aFilter != null && aFilter != string.Empty)
            {
                // The filter is handed to LIKE unchanged, so the caller supplies any % wildcards.
                // For example, ABC% matches flow numbers that start with ABC.
                strSql += " and flow_no like @pFilter";
            }

            if (aState != null && aState != string.Empty)
            {
                strSql += " and state = @pState";
            }

            // All three parameters are passed even when a condition was not appended to the SQL.
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@pStoreNo", aBranchNo),
                new DataParameter("@pFilter", aFilter),
                new DataParameter("@pState", aState) 
			};
            DataTable dt = CDBHelper.Find(strSql, aryParam);

            return dt;
        }

        #endregion

        #region 特价操作相关

        /// <summary>
        /// 添加特价订单信息
        /// </summary>
        /// <param name="aModel"></param>
        /// <returns></returns>
        public bool AddSaleSpeInfo(SaleSpeInfo aModel)
        {
            // Saves one order on its own, with no payment flow list.
            return DBManage.LocalDal.SaleSpe_Save(new List<SaleSpeInfo> { aModel }, null);
        }

        /// <summary>
        /// 保存特价订单信息
        /// </summary>
        /// <param name="aListOrder"></param>
        /// <param name="aListPayFlow"></param>
        /// <param name="aSheetNo"></param>
        /// <param name="aPayNo"></param>
        /// <returns></returns>
        public bool SaveOrder(List<SaleSpeInfo> aListOrder, List<PayflowInfo> aListPayFlow, string aSheetNo, string aPayNo)
        {
            // Every line of the order gets the same sheet number and payment number, overwriting
            // any values already set.
            foreach (SaleSpeInfo o in aListOrder)
            {
                o.flow_no = aSheetNo;
                o.pay_no = aPayNo;
            }
            return DBManage.LocalDal.SaleSpe_Save(aListOrder, aListPayFlow);
        }

        /// <summary>
        /// 保存特价订单信息
        /// </summary>
        /// <param name="aListPayFlow"></param>
        /// <param name="aSheetNo"></param>
        /// <param name="aPayNo"></param>
        /// <param name="aPayAmount"></param>
        /// <returns></returns>
        public bool SaveOrder(List<PayflowInfo> aListPayFlow, string aSheetNo, string aPayNo, decimal aPayAmount, string aOperId)
        {
            // 订单补付款：累计已付金额，付清后置支付标志
            SaleSpeInfo tModel = new SS_DepositDAL().ss_SaleSpe_GetModel(aSheetNo, "", "");
            // When no order exists for the sheet number, nothing is saved and false is returned.
            if (tModel == null)
            {
                return false;
            }
            // payed_amt is cumulative and a missing value counts as 0, while pay_amt keeps only
            // this payment. For example, with sale_amt 120, 50 paid earlier and 70 paid now:
            // payed_amt becomes 120, pay_amt 70, and pay_flag 1 because 120 >= 120.
            tModel.payed_amt = (tModel.payed_amt ?? 0) + aPayAmount;
            tModel.pay_amt = aPayAmount;
            tModel.pay_no = aPayNo;
            tModel.pay_date = DateTime.Now;
            tModel.pay_oper = aOperId;
            tModel.pay_flag = (tModel.payed_amt >= tModel.sale_amt) ? "1" : "0";
            return DBManage.LocalDal.SaleSpe_Save(new List<SaleSpeInfo> { tModel }, aListPayFlow);
        }

        /// <summary>
        /// 保存特价订单信息2
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="payno"></param>
        /// <param name="pay_amount"></param>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public bool SaveOrder(string sheet_no, string payno, decimal pay_amount, string oper_id)
        {
            // Same follow-up payment, but with a null payment flow list passed on to SaleSpe_Save.
            return this.SaveOrder(null, sheet_no, payno, pay_amount, oper_id);
        }

        #endregion
    }
}
