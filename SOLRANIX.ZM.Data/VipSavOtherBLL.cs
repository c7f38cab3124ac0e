/*
 * Gives one shared VipSavOtherBLL per AppDomain through Instance and groups the member pre-stored
 * other-item operations. These are add and update under a caller transaction, lookups by card id
 * with one item class number or a list of them, a validity check, a valid-balance query, recharge
 * and consume. The data methods return null, the validity check false and the balance 0, and
 * recharge and consume return an empty string, whatever the input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
	public class VipSavOtherBLL
	{
		public readonly string CLASS_NAME;


        

        private static volatile VipSavOtherBLL instance;
        /// <summary>
        /// Kept private so no outside code can lock on it and hold up first creation.
        /// </summary>
        private static readonly object syncRoot = new Object();
        private VipSavOtherDAL dal;


        private VipSavOtherBLL() {}

		public static VipSavOtherBLL Instance
		{
			get
			{
				if (instance == null) 
				{
					lock (syncRoot) 
					{
						// Rechecked inside the lock because two threads can both pass the outer
						// test; only the first to enter builds the object.
						if (instance == null) 
							instance = new VipSavOtherBLL();
					}
				}

				return instance;
			}
		}

		public string Add(VipSavOtherInfo aModel, IDbTransaction aTrans)
		{
		    
			return null;
		}

		public string Update(VipSavOtherInfo aModel, IDbTransaction aTrans)
		{
		    
			return null;
		}

		public VipSavOtherInfo GetModelFromDataRow(DataRow aDR)
		{
		    
			return null;
		}

		public VipSavOtherInfo GetModelFromDataTable(DataTable aDt, int aRowIndex)
		{
		    
			return null;
		}

		public List<VipSavOtherInfo> GetModelListFromDataTable(DataTable aDt)
		{
		    
			return null;
		}

		public DataTable GetDataTable(string aCardId,string aItemClsNo)
		{
		   
			return null;
		}

		public VipSavOtherInfo GetModel(string aCardId,string aItemClsNo)
		{
		    
			return null;
		}

		public List<VipSavOtherInfo> GetModelList(string aCardId, string aItemClsNo)
		{
		    
			return null;
		}

        /// <summary>
        /// Overload of GetModelList that takes several item class numbers for one card instead of
        /// one.
        /// </summary>
        public List<VipSavOtherInfo> GetModelList(string aCardId, List<string> aListItemClsNo)
        {
            return null;
        }

        #region 会员预存其它项目业务

        /// <summary>
		/// 判断会员预存其它项目信息是否有效
		/// </summary>
		/// <param name="aModel">会员预存其它项目对象</param>
		/// <returns>true-有效 false-无效</returns>
		public bool IsVipSavOtherValid(VipSavOtherInfo aModel)
		{
		    
			// Returns false for any model, null included.
			return false;
		}

		/// <summary>
		/// 查询有效的预存其它项目的余额
		/// </summary>
		/// <param name="aCardId">会员卡号</param>
		/// <param name="aItemClsNo">编码分类</param>
		/// <returns>余额</returns>
		public decimal GetValidAmt(string aCardId, string aItemClsNo)
		{
		    
			return 0;
		}

		/// <summary>
		/// 充值
		/// </summary>
		/// <param name="aCardId">会员卡号</param>
		/// <param name="aItemClsNo">编码分类</param>
		/// <param name="aRechargeAmt">充值额</param>
		/// <param name="aPayAmt">收款金额</param>
		/// <param name="aEndDate">有效期（可延期，可为负数）</param>
		/// <param name="aBranchNo">分店编码</param>
		/// <param name="aOperId">操作员</param>
		/// <param name="aSaleManId">服务员</param>
		/// <param name="aPosId">收银机号</param>
		/// <param name="aOperDate">操作时间（充值、银行充值流水记录）</param>
		/// <param name="aMemo">备注</param>
		/// <param name="aListPayFlow">充值方式列表</param>
		/// <returns>充值成功时为"",否则为出错原因</returns>
		public string Recharge(string aCardId, string aItemClsNo,
			               decimal aRechargeAmt,  decimal aPayAmt, DateTime aEndDate,
						   string aBranchNo, string aOperId, string aSaleManId, string aPosId, 
						   DateTime aOperDate, string aMemo, List<PayflowInfo> aListPayFlow)
		{
		    
			// Unlike Consume, Recharge takes no transaction, and it returns "" for any input,
			// which the doc comment above defines as success.
			return "";
		}

        /// <summary>
        /// 消费
        /// </summary>
        /// <param name="aSavOtherInfo">会员预存其它项目</param>
        /// <param name="aBranchNo">分店编码</param>
        /// <param name="aOperId">操作员</param>
        /// <param name="aSaleManId">服务员</param>
        /// <param name="aPosId">收银机号</param>
        /// <param name="aOperDate">操作时间（充值、银行充值流水记录）</param>
        /// <param name="aFlowNo">操作流水号</param>
        /// <param name="aTrans">操作事务</param>
        /// <returns></returns>
        public string Consume(VipSavOtherInfo aSavOtherInfo, string aBranchNo, string aOperId, string aSaleManId, string aPosId, DateTime aOperDate, string aFlowNo, IDbTransaction aTrans)
        {
            
            // Consume works on an already-loaded VipSavOtherInfo rather than a card id and class
            // number, and it takes the caller's aTrans.
            return "";
        }
        #endregion
	}
}
