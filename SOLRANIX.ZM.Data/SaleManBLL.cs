/*
 * Looks up sales clerks in the saleman table by clerk id, optionally narrowed to one branch, and
 * maps each row into a SaleManInfo. When no clerk applies, GetDefaultModel supplies a built-in
 * clerk with the fixed id 9999 and the default clerk name. The single-model lookups take the first
 * matching row and return null when there is none.
 */
using System.Data;
using System.Collections.Generic;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 店员
    /// </summary>
    public class SaleManBLL
    {
        #region 属性

        public readonly string CLASS_NAME;
        
        #endregion

        #region 取得默认店员

        /// <summary>
        /// 获取默认店员实体
        /// </summary>
        /// <returns></returns>
        public SaleManInfo GetDefaultModel()
        {
            SaleManInfo model = new SaleManInfo();
            // The default clerk is built in memory, not read from the saleman table, and its
            // branch_no is left unset.
            model.sale_id = "9999";
            model.sale_name = DefaultValue.DEFAULT_SALEMAN;

            return model;
        }

        #endregion

        #region 取得店员信息

        /// <summary>
        /// 取得店员信息
        /// </summary>
        /// <param name="aDR"></param>
        /// <returns></returns>
        public SaleManInfo GetModelFromDataRow(DataRow aDR)
        {
            SaleManInfo model = new SaleManInfo();
            // The table's sale_man_id and sale_man_name columns fill the model's sale_id and
            // sale_name. Values are copied as text, so a NULL becomes an empty string.
            model.sale_id = aDR["sale_man_id"].ToString();
            model.sale_name = aDR["sale_man_name"].ToString();
            model.branch_no = aDR["branch_no"].ToString();

            return model;
        }

        /// <summary>
        /// 取得店员信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public SaleManInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /// <summary>
        /// 取得店员信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <returns></returns>
        public List<SaleManInfo> GetModelListFromDataTable(DataTable aDT)
        {
            // Returns null for an empty table instead of an empty list.
            if (aDT.Rows.Count > 0)
            {
                List<SaleManInfo> listSaleMan = new List<SaleManInfo>();
                for (int i = 0; i < aDT.Rows.Count; i++)
                {
                    listSaleMan.Add(this.GetModelFromDataTable(aDT, i));
                }
                return listSaleMan;
            }

            return null;
        }

        #endregion

        #region 店员信息

        /// <summary>
        /// 获取店员数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable(string aSaleManId)
        {
            // Matches the clerk id in every branch. Use the two-argument overload to limit the
            // result to one branch.
            string strSql = "select * from saleman where sale_man_id = @sale_man_id";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sale_man_id", aSaleManId) 
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 获取店员数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable(string aSaleManId, string aBranchNo)
        {
            string strSql = "select * from saleman where sale_man_id = @sale_man_id and branch_no = @branch_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sale_man_id", aSaleManId),
                new DataParameter("@branch_no", aBranchNo) 
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 获取店员数据
        /// </summary>
        /// <returns></returns>
        public SaleManInfo GetModel(string aSaleManId)
        {
            DataTable dt = this.GetDataTable(aSaleManId);
            if (dt.Rows.Count == 0)
            {
                return null;
            }

            // When the same id exists in several branches, only the first returned row is used,
            // and the query does not fix the row order.
            return this.GetModelFromDataRow(dt.Rows[0]);
        }

        /// <summary>
        /// 获取店员数据
        /// </summary>
        /// <returns></returns>
        public SaleManInfo GetModel(string aSaleManId,string aBranchNo)
        {
            DataTable dt = this.GetDataTable(aSaleManId, aBranchNo);
            if (dt.Rows.Count == 0)
            {
                return null;
            }

            // Returns null when the clerk id does not exist in that branch, even if it exists in
            // another one.
            return this.GetModelFromDataRow(dt.Rows[0]);
        }
        #endregion
    }
}
