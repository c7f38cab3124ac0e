/*
 * Offers one shared VipSaveSetBLL per AppDomain through Instance, and it only reads data. Settings
 * are looked up by set type, item class number, item number and branch, with aCheckValidDate
 * passed to each lookup, and come back as a table, one model or a list. Each method returns null
 * for any input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
	public class VipSaveSetBLL
	{
		public readonly string CLASS_NAME;

		

		private static volatile VipSaveSetBLL instance;
		private static readonly object syncRoot = new Object();
		private VipSaveSetDAL dal;


		private VipSaveSetBLL() {}

		public static VipSaveSetBLL Instance
		{
			get 
			{
				// The lock is taken only while the instance is still null, so later reads skip it
				// entirely.
				if (instance == null) 
				{
					lock (syncRoot) 
					{
						if (instance == null) 
							instance = new VipSaveSetBLL();
					}
				}

				return instance;
			}
		}

		public VipSaveSetInfo GetModelFromDataRow(DataRow aDR)
		{
		    
			return null;
		}

		public VipSaveSetInfo GetModelFromDataTable(DataTable aDt, int aRowIndex)
		{
		    
			return null;
		}

		public List<VipSaveSetInfo> GetModelListFromDataTable(DataTable aDt)
		{
		    
			return null;
		}

		public DataTable GetDataTable(string aSetType,string aItemClsNo, string aItemNo, string aBranchNo, bool aCheckValidDate)
		{
		    
			return null;
		}

		public VipSaveSetInfo GetModel(string aSetType,string aItemClsNo, string aItemNo, string aBranchNo, bool aCheckValidDate)
		{
		    
			return null;
		}

		public List<VipSaveSetInfo> GetModelList(string aSetType,string aItemClsNo, string aItemNo,string aBranchNo, bool aCheckValidDate)
		{
		    
			return null;
		}
	}
}
