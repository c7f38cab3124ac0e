/*
 * Gives one shared SysUpgradeBLL per AppDomain through Instance. It adds upgrade records and looks
 * them up by software version as a table, one model or a list. The aGetFile flag is passed through
 * every read and row conversion, and Add takes no transaction. Each method returns null for any
 * input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
	public class SysUpgradeBLL
	{
		private static readonly string CLASS_NAME;

        

        private static volatile SysUpgradeBLL instance;
        private static readonly object syncRoot = new Object();
        private SS_SysUpgradeDAL dal;


        private SysUpgradeBLL() { }

		public static SysUpgradeBLL Instance
		{
			get 
			{
				// The unlocked check keeps the common path free of locking. The re-check inside
				// the lock stops two threads that both saw null from each building an object.
				if (instance == null) 
				{
					lock (syncRoot) 
					{
						if (instance == null) 
							instance = new SysUpgradeBLL();
					}
				}

				return instance;
			}
		}

		public string Add(SysUpgradeInfo aModel)
		{
		    
			return null;
		}

		

		public DataTable GetDataTable(string aSwVersion, bool aGetFile)
		{
		    
			return null;
		}

		public SysUpgradeInfo GetModelFromDataRow(DataRow aDR, bool aGetFile)
		{
		    
			return null;
		}

		public SysUpgradeInfo GetModelFromDataTable(DataTable aDt, int aRowIndex, bool aGetFile)
		{
		    
			return null;
		}

		public List<SysUpgradeInfo> GetModelListFromDataTable(DataTable aDt, bool aGetFile)
		{
		    
			return null;
		}

		public SysUpgradeInfo GetModel(string aSwVersion, bool aGetFile)
		{
		    
			return null;
		}

		public List<SysUpgradeInfo> GetModelList(string aSwVersion, bool aGetFile)
		{
		    
			return null;
		}
	}
}
