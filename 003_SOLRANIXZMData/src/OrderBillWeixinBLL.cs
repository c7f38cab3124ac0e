using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
	/// <summary>
	/// Reads online order bills and their details, and updates an order's state.
	/// </summary>
	public class OrderBillWeixinBLL
	{
		private static readonly string CLASS_NAME;


        

        /// <summary>
        /// volatile, together with the checks on both sides of the lock, yields one fully built
        /// instance for all threads.
        /// </summary>
        private static volatile OrderBillWeixinBLL instance;
        private static readonly object syncRoot = new Object();
        private SS_OrderBillWeixinDAL dal;

        private OrderBillWeixinBLL() { }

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



		/// <summary>
		/// Changes only the state of the order with sheet number aSheetNo.
		/// </summary>
		public string UpdateState(string aSheetNo, int aStatue)
		{
		    
			return null;
		}

		public t_order_bill_weixin GetModelFromDataRow(DataRow aDR)
		{
		    
			return null;
		}


		public t_order_bill_weixin GetModel(string aSheetNo,string aBranchNo)
		{
		    
			return null;
		}

		public List<t_order_bill_weixin> GetModelList(string aSheetNo, string aBranchNo)
		{
		    
			return null;
		}

		public DataTable GetDataTable(string aSheetNo, string aBranchNo)
		{
		    
			return null;
		}

		/// <summary>
		/// The dates are nullable, so a caller can give the start, the end, both or neither.
		/// </summary>
		public DataTable GetDataTableOfOrder(string aSheetNo, string aBranchNo, DateTime? aStartDate, DateTime? aEndDate)
		{
		    
			return null;
		}

		public DataTable GetDataTableOfOrderDetail(string aSheetNo)
		{
		    
			return null;
		}
	}
}
