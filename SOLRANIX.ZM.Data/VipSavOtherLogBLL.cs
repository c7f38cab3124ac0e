/*
 * Provides one shared VipSavOtherLogBLL per AppDomain through Instance. It offers add and update
 * that take the caller's transaction, and lookups by card id and item class number that return a
 * table, one model or a list. All of them return null for any input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
	public class VipSavOtherLogBLL
	{
		public readonly string CLASS_NAME;

		

		private static volatile VipSavOtherLogBLL instance;
		private static readonly object syncRoot = new Object();
		private VipSavOtherLogDAL dal;


		/// <summary>
		/// Private, which leaves Instance as the only way in.
		/// </summary>
		private VipSavOtherLogBLL() { }

		public static VipSavOtherLogBLL Instance
		{
			get
			{
				if (instance == null)
				{
					lock (syncRoot)
					{
						if (instance == null)
							instance = new VipSavOtherLogBLL();
					}
				}

				// Every later call returns this same object, so its dal field is shared by all
				// threads.
				return instance;
			}
		}

		public string Add(VipSavOtherLogInfo aModel, IDbTransaction aTrans)
		{
		    
			return null;
		}

		public string Update(VipSavOtherLogInfo aModel, IDbTransaction aTrans)
		{
		    
			return null;
		}

		public DataTable GetDataTable(string aCardId,string aItemClsNo)
		{
		    
			return null;
		}

		public VipSavOtherLogInfo GetModelFromDataRow(DataRow aDR)
		{
		    
			return null;
		}

		public VipSavOtherLogInfo GetModelFromDataTable(DataTable aDt, int aRowIndex)
		{
		    
			return null;
		}

		public List<VipSavOtherLogInfo> GetModelListFromDataTable(DataTable aDt)
		{
		    
			return null;
		}

		public VipSavOtherLogInfo GetModel(string aCardId,string aItemClsNo)
		{
		    
			return null;
		}

		public List<VipSavOtherLogInfo> GetModelList(string aCardId, string aItemClsNo)
		{
		    
			return null;
		}
	}
}
