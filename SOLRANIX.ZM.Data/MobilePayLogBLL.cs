/*
 * Provides one shared MobilePayLogBLL per AppDomain through Instance. It offers add and update
 * under a caller-given transaction, and lookups by card id and item number that return a table,
 * one model or a list. Every one of these operations returns null for any input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
	public class MobilePayLogBLL
	{
		public readonly string CLASS_NAME;

        

        /// <summary>
        /// volatile stops a thread from seeing the reference before the object it points to is
        /// fully built.
        /// </summary>
        private static volatile MobilePayLogBLL instance;
        private static readonly object syncRoot = new Object();
        private SS_MobilePayLogDAL dal;


        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        private MobilePayLogBLL() { }

		public static MobilePayLogBLL Instance
		{
			get 
			{
				if (instance == null) 
				{
					lock (syncRoot) 
					{
						if (instance == null) 
							instance = new MobilePayLogBLL();
					}
				}

				return instance;
			}
		}

		public string Add(MobilePayLogInfo aModel, IDbTransaction aTrans)
		{
		    
			return null;
		}

		public string Update(MobilePayLogInfo aModel, IDbTransaction aTrans)
		{
		    
			return null;
		}

		public DataTable GetDataTable(string aCardId,string aItemNo)
		{
		    
			return null;
		}

		public MobilePayLogInfo GetModelFromDataRow(DataRow aDR)
		{
		    
			return null;
		}

		public MobilePayLogInfo GetModelFromDataTable(DataTable aDt, int aRowIndex)
		{
		    
			return null;
		}

		public List<MobilePayLogInfo> GetModelListFromDataTable(DataTable aDt)
		{
		    
			return null;
		}

		public MobilePayLogInfo GetModel(string aCardId,string aItemNo)
		{
		    
			return null;
		}

		public List<MobilePayLogInfo> GetModelList(string aCardId, string aItemNo)
		{
		    
			return null;
		}
	}
}
