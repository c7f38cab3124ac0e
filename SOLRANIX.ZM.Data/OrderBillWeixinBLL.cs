/*
 * Sits over SS_OrderBillWeixinDAL behind a lazily created singleton. Sheet and branch queries come
 * back as raw tables or are mapped row by row into t_order_bill_weixin models. The status update
 * and the order and order-detail queries pass straight through to the DAL. The DAL is built once
 * in the private constructor, so every caller shares it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
	public class OrderBillWeixinBLL
	{
		private static readonly string CLASS_NAME;


        

        private static volatile OrderBillWeixinBLL instance;
        private static readonly object syncRoot = new Object();
        private SS_OrderBillWeixinDAL dal;

        private OrderBillWeixinBLL() { dal = new SS_OrderBillWeixinDAL(); }

		public static OrderBillWeixinBLL Instance
		{
			get 
			{
				if (instance == null) 
				{
					lock (syncRoot) 
					{
						if (instance == null) 
							instance = new OrderBillWeixinBLL();
					}
				}

				return instance;
			}
		}



		public string UpdateState(string aSheetNo, int aStatue)
		{
			// The DAL's string result is returned unchanged.
			return dal.UpdateState(aSheetNo, aStatue);
		}

		public t_order_bill_weixin GetModelFromDataRow(DataRow aDR)
		{
			if (aDR == null) return null;
			t_order_bill_weixin rModel = new t_order_bill_weixin();
			// ToString turns a DBNull cell into "". A column name that is missing from the row's
			// table throws ArgumentException.
			rModel.sheet_no = aDR["sheet_no"].ToString();
			rModel.branch_no = aDR["branch_no"].ToString();
			rModel.vip_no = aDR["vip_no"].ToString();
			rModel.weixin_no = aDR["weixin_no"].ToString();
			rModel.machine_no = aDR["machine_no"].ToString();
			rModel.wx_money = LHDbValueTrans.GetDecimal(aDR["wx_money"]);
			rModel.paydate = LHDbValueTrans.GetDateTime(aDR["paydate"], DateTime.MinValue);
			rModel.status = LHDbValueTrans.GetInt(aDR["status"]);
			return rModel;
		}


		public t_order_bill_weixin GetModel(string aSheetNo,string aBranchNo)
		{
			DataTable tDT = dal.GetDataTable(aSheetNo, aBranchNo);
			// Only the first row is mapped, so if three rows match, the other two are ignored. A
			// null or empty table gives null.
			return (tDT != null && tDT.Rows.Count > 0) ? this.GetModelFromDataRow(tDT.Rows[0]) : null;
		}

		public List<t_order_bill_weixin> GetModelList(string aSheetNo, string aBranchNo)
		{
			// The list is created before the query runs, so a null table yields an empty list,
			// never null.
			List<t_order_bill_weixin> rList = new List<t_order_bill_weixin>();
			DataTable tDT = dal.GetDataTable(aSheetNo, aBranchNo);
			if (tDT != null)
			{
				foreach (DataRow dr in tDT.Rows)
				{
					rList.Add(this.GetModelFromDataRow(dr));
				}
			}
			return rList;
		}

		public DataTable GetDataTable(string aSheetNo, string aBranchNo)
		{
			return dal.GetDataTable(aSheetNo, aBranchNo);
		}

		public DataTable GetDataTableOfOrder(string aSheetNo, string aBranchNo, DateTime? aStartDate, DateTime? aEndDate)
		{
			return dal.GetDataTableOfOrder(aSheetNo, aBranchNo, aStartDate, aEndDate);
		}

		public DataTable GetDataTableOfOrderDetail(string aSheetNo)
		{
			return dal.GetDataTableOfOrderDetail(aSheetNo);
		}
	}
}
