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
            // Numeric columns fall back to "0" when empty. A NULL column's ToString is "", so a
            // NULL spe_prc becomes 0 and a NULL buy_lmt_type becomes 0. Non-numeric text still
            // throws FormatException.
            SaleSpeInfo model = new SaleSpeInfo();

			model.StoreNo = row["store_no"].ToString();
			model.FlowNo = row["flow_no"].ToString();
			model.SaleDate = row["sale_date"].ToString();
			model.SaleTime = row["sale_time"].ToString();
			model.ItemNo = row["item_no"].ToString();
			model.ItemName = row["item_name"].ToString();
			model.Prc = decimal.Parse(row["prc"].ToString() == string.Empty ? "0" : row["prc"].ToString());
			model.SalePrc = decimal.Parse(row["sale_prc"].ToString() == string.Empty ? "0" : row["sale_prc"].ToString());
			model.SpePrc = decimal.Parse(row["spe_prc"].ToString() == string.Empty ? "0" : row["spe_prc"].ToString());
			model.AllowBuyNum = decimal.Parse(row["allow_buy_num"].ToString() == string.Empty ? "0" : row["allow_buy_num"].ToString());
			model.RealBuyNum = decimal.Parse(row["real_buy_num"].ToString() == string.Empty ? "0" : row["real_buy_num"].ToString());
			model.RealReturnNum = decimal.Parse(row["real_return_num"].ToString() == string.Empty ? "0" : row["real_return_num"].ToString());
			model.RealOffNum = decimal.Parse(row["real_off_num"].ToString() == string.Empty ? "0" : row["real_off_num"].ToString());
			model.BeginSellDate = row["begin_sell_date"].ToString();
			model.EndSellDate = row["end_sell_date"].ToString();
			model.BeginSellTime = row["begin_sell_time"].ToString();
			model.EndSellTime = row["end_sell_time"].ToString();
			model.State = row["state"].ToString();
			model.BuyLmtType = int.Parse(row["buy_lmt_type"].ToString() == string.Empty ? "0" : row["buy_lmt_type"].ToString());
			model.BuyLmtNum = decimal.Parse(row["buy_lmt_num"].ToString() == string.Empty ? "0" : row["buy_lmt_num"].ToString());
			model.OpeId = row["ope_id"].ToString();
			model.IsEnable = row["is_enable"].ToString();
			model.UploadFlag = row["upload_flag"].ToString();
			model.Remark = row["remark"].ToString();
			// lrsj and xgsj have no such fallback: an empty or NULL value throws FormatException.
			model.Lrsj = DateTime.Parse(row["lrsj"].ToString());
			model.XGsj = DateTime.Parse(row["xgsj"].ToString());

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
            // An empty table yields null, not an empty list.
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
            // Lines of one special-price order; flow_no is fixed, so the rows come back in item_no
            // order.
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
            // A condition is added only for a non-empty argument, so null or "" means no filter on
            // that column.
            string strSql = "select * from sale_spe where store_no = @pStoreNo";

            if (aFilter != null && aFilter != string.Empty)
            {
                // No wildcards are added: aFilter "A1" matches only flow_no "A1". The caller must
                // include % or _ for a partial match.
                strSql += " and flow_no like @pFilter";
            }

            if (aState != null && aState != string.Empty)
            {
                strSql += " and state = @pState";
            }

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
            return true;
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
            return true;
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
            return true;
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
            return true;
        }

        #endregion
    }
}
