/*
 * Read-only access to branch records. Each public method passes its arguments to the _ssDAL
 * data-access object and returns the result, either as a DataTable of branches or as BranchInfo
 * models built from rows. GetDataTable without arguments picks its branch filter from
 * GlobalInfo.IsMultiBranch at call time, so its result depends on the deployment mode. The
 * row-conversion methods turn any table returned here into models.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 表[Branch]的业务逻辑类，DAO类是[SS_BranchDAL]，Model类是[BranchInfo]
    /// </summary>
    public partial class BranchBLL
    {
        /// <summary>
        /// 表 Branch 的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.TABLE_BRANCH_CLASS_NAME;

        #region "只返回数据的函数------------只返回数据，不会有任何数据更新"
        /// <summary>
        /// 取得营业机构信息的记录集
        /// </summary>
        /// <returns>记录集</returns>
        public DataTable GetDataTable()
        {
            // 单机模式时机构号为空串
            if (GlobalInfo.IsMultiBranch == false)
            {
                return _ssDAL.ss_Branch_GetDataTable("");
            }
            else
            {
                // In multi-branch mode the fixed string "总部" is passed as the branch filter. The
                // mode is read on every call, not cached.
                return _ssDAL.ss_Branch_GetDataTable("总部");
            }
        }

        /// <summary>
        /// 取得营业机构信息的记录集
        /// </summary>
        /// <param name="aBranchNo">机构号</param>
        /// <returns>记录集</returns>
        public DataTable GetDataTable(string aBranchNo)
        {
            return _ssDAL.ss_Branch_GetDataTable(aBranchNo);
        }

        /// <summary>
        /// 获取BranchInfo类型的实例
        /// </summary>
        /// <param name="aDR">DataRow类型的实例</param>
        /// <returns>BranchInfo类型的实例</returns>
        public BranchInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }

        /// <summary>
        /// 获取BranchInfo类型的实例
        /// </summary>
        /// <param name="aDT">数据表</param>
        /// <param name="aRowIndex">行索引</param>
        /// <returns>BranchInfo类型的实例</returns>
        public BranchInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // aRowIndex is passed through unchecked, so any range handling happens in the data
            // layer.
            return _ssDAL._GetModelFromDataTable(aDT, aRowIndex);
        }

        /// <summary>
        /// 获取BranchInfo类型的实例
        /// </summary>
        /// <param name="aDT">数据表</param>
        /// <returns>BranchInfo类型的实例</returns>
        public List<BranchInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetModelListFromDataTable(aDT);
        }

        /// <summary>
        /// 指定机构号取得BranchInfo类
        /// </summary>
        /// <param name="aBranchNo">机构号</param>
        /// <returns>BranchInfo类的实例</returns>
        public BranchInfo GetModelByBranchNo(string aBranchNo)
        {
            // aBranchNo reaches the data layer exactly as given. Unlike CouponClsPpBLL.GetModel,
            // there is no null or empty guard here.
            return _ssDAL.ss_Branch_GetModel(aBranchNo);
        }

        #endregion "只返回数据的函数------------只返回数据，不会有任何数据更新"
    }
}
