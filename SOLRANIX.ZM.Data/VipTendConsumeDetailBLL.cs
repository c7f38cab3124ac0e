/*
 * Gives one shared VipTendConsumeDetailBLL per AppDomain through Instance. It offers add and
 * update under a caller-supplied transaction, and lookups by card id and item number that return a
 * table, one model or a list. Every method returns null for any input, so callers must null-check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
	public class VipTendConsumeDetailBLL
	{
		public readonly string CLASS_NAME;

		

		/// <summary>
		/// volatile keeps readers outside the lock from seeing a reference to a half-built object.
		/// </summary>
		private static volatile VipTendConsumeDetailBLL instance;
		private static readonly object syncRoot = new Object();
		private SS_VipTendConsumeDetailDAL dal;


		private VipTendConsumeDetailBLL() { }

		public static VipTendConsumeDetailBLL Instance
		{
			get 
			{
				if (instance == null) 
				{
					lock (syncRoot) 
					{
						// A second thread that waited on the lock finds the object already built
						// here and skips creation.
						if (instance == null) 
							instance = new VipTendConsumeDetailBLL();
					}
				}

				return instance;
			}
		}

		public string Add(VipTendConsumeDetailInfo aModel, IDbTransaction aTrans)
		{
		    
			return null;
		}

		public string Update(VipTendConsumeDetailInfo aModel, IDbTransaction aTrans)
		{
		    
			return null;
		}

		public DataTable GetDataTable(string aCardId,string aItemNo)
		{
		    
			return null;
		}

		public VipTendConsumeDetailInfo GetModelFromDataRow(DataRow aDR)
		{
		    
			return null;
		}

		public VipTendConsumeDetailInfo GetModelFromDataTable(DataTable aDt, int aRowIndex)
		{
		    
			return null;
		}

		public List<VipTendConsumeDetailInfo> GetModelListFromDataTable(DataTable aDt)
		{
		    
			return null;
		}

		public VipTendConsumeDetailInfo GetModel(string aCardId,string aItemNo)
		{
		    
			return null;
		}

		public List<VipTendConsumeDetailInfo> GetModelList(string aCardId, string aItemNo)
		{
		    
			return null;
		}
	}
}
