using System.Collections.Generic;
using System.Collections;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// Reads which branches a promotion plan applies to, keyed by plan number and branch code.
    /// </summary>
    public class CouponBranchBLL
    {
        public readonly string CLASS_NAME;

        

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="aPlanNo">促销方案编号</param>
        /// <param name="aBranchNo">分店编码</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(string aPlanNo,string aBranchNo)
        {
            // The query condition holds only the fields whose argument is not null.
            Hashtable hashCondition = new Hashtable();
            // Only null leaves a field out, and then that field is not filtered. An empty string
            // is still added, so it filters on an empty value rather than matching everything.
            if (aPlanNo != null)
                hashCondition.Add(CouponBranchInfo.FIELD_PLAN_NO, aPlanNo);
            if (aBranchNo != null)
                hashCondition.Add(CouponBranchInfo.FIELD_BRANCH_NO, aBranchNo);

            

            return null;
        }
        /// <summary>
        /// 从数据行中获取对象
        /// </summary>
        /// <param name="aDR">数据行</param>
        /// <returns>对象</returns>
        public CouponBranchInfo GetModelFromDataRow(DataRow aDR)
        {
            
            return null;
        }
        /// <summary>
        /// 从第aRowIndex行获取对象
        /// </summary>
        /// <param name="aDT">数据表</param>
        /// <param name="aRowIndex">行数</param>
        /// <returns>对象</returns>
        public CouponBranchInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            
            return null;
        }
        /// <summary>
        /// 从数据表中获取对象集
        /// </summary>
        /// <param name="aDT">数据表</param>
        /// <returns>对象集</returns>
        public List<CouponBranchInfo> GetModelListFromDataTable(DataTable aDT)
        {
            
            return null;
        }
        /// <summary>
        /// 获取数据对象
        /// </summary>
        /// <param name="aPlanNo">促销方案编号</param>
        /// <param name="aBranchNo">分店编码</param>
        /// <returns>对象</returns>
        public CouponBranchInfo GetModel(string aPlanNo, string aBranchNo)
        {
            
            return null;
        }
        /// <summary>
        /// 获取数据对象集
        /// </summary>
        /// <param name="aPlanNo">促销方案编号</param>
        /// <param name="aBranchNo">分店编码</param>
        /// <returns>对象集</returns>
        public List<CouponBranchInfo> GetModelList(string aPlanNo, string aBranchNo)
        {
            
            return null;
        }
    }
}
