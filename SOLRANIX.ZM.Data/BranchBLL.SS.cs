/*
 * Reads branches from the local item database table t_branch and turns them into BranchInfo
 * models. The nested BranchDAL runs one parameterized query. The single-model and list helpers all
 * reuse the same row converter, BllUtil.GetModelFromDataRow, so the column-to-property mapping
 * lives in one place.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 机构：本地商品库 t_branch
    /// </summary>
    public partial class BranchBLL
    {
        private readonly BranchDAL _ssDAL = new BranchDAL();

        /// <summary>
        /// 机构的本地读取
        /// </summary>
        private class BranchDAL
        {
            /// <summary>
            /// 机构号为空时取全部机构
            /// </summary>
            public DataTable ss_Branch_GetDataTable(string aBranchNo)
            {
                // A null or empty branch number binds as an empty text, which makes the first
                // condition true for every row, so all branches come back sorted by branch_no; any
                // other value matches only that branch.
                return DBManage.LocalDal.GetItemHelper().GetDataTable("select * from t_branch where @branch_no = '' or branch_no = @branch_no order by branch_no",
                    new SQLiteParameter("@branch_no", aBranchNo ?? ""));
            }

            public BranchInfo ss_Branch_GetModel(string aBranchNo)
            {
                DataTable tDT = ss_Branch_GetDataTable(aBranchNo);
                // Returns null when no row matches; with an empty number it returns the first
                // branch in branch_no order.
                return tDT.Rows.Count == 0 ? null : _GetModelFromDataRow(tDT.Rows[0]);
            }

            public BranchInfo _GetModelFromDataRow(DataRow aDR)
            {
                return BllUtil.GetModelFromDataRow<BranchInfo>(aDR);
            }

            public BranchInfo _GetModelFromDataTable(DataTable aDT, int aRowIndex)
            {
                return _GetModelFromDataRow(aDT.Rows[aRowIndex]);
            }

            public List<BranchInfo> _GetModelListFromDataTable(DataTable aDT)
            {
                List<BranchInfo> rList = new List<BranchInfo>();
                // An empty table gives an empty list, one model per row in table order.
                foreach (DataRow tDR in aDT.Rows)
                {
                    rList.Add(_GetModelFromDataRow(tDR));
                }
                return rList;
            }
        }
    }
}
