using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 表[Coupon]的业务逻辑类，DAO类是[SS_CouponDAL]，Model类是[CouponInfo]
    /// </summary>
    public partial class CouponBLL
    {
        /// <summary>
        /// 表 Coupon 的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.COUPON_CLASS_NAME;

        #region "只返回数据的函数------------只返回数据，不会有任何数据更新"
        /// <summary>
        /// 取得营业机构优惠劵信息的记录集
        /// </summary>
        /// <param name="aPlanNo">优惠卷号，不为空串</param>
        /// <returns>记录集</returns>
        public DataTable GetDataTable(string aPlanNo)
        {
            // No empty check is made here; aPlanNo goes to the query as given.
            return _ssDAL.ss_Coupon_GetDataTable(aPlanNo);
        }
        /// <summary>
        /// 把表智的一行转换成模型类的实例对像
        /// </summary>
        /// <param name="aDR">数据来自表智的一行</param>
        /// <returns>模型类的实例</returns>
        public CouponInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }
        /// <summary>
        /// 把表智的指定一行转换成模型类的实例对像
        /// </summary>
        /// <param name="aDT">数据来自表智</param>
        /// <param name="aRowIndex">表智的指定行</param>
        /// <returns>模型类的实例</returns>
        public CouponInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetModelFromDataTable(aDT, aRowIndex);
        }
        /// <summary>
        /// 把表智的数据转换成对像数组
        /// </summary>
        /// <param name="aDT">表智</param>
        /// <returns>单据对像数组</returns>
        public List<CouponInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetModelListFromDataTable(aDT);
        }
        /// <summary>
        /// 取得指定的单据对像
        /// </summary>
        /// <param name="aPlanNo">优惠卷号，不为空串</param>
        /// <returns>指定的单据对像</returns>
        public CouponInfo GetModel(string aPlanNo)
        {
            // Unlike CouponClsPpBLL.GetModel, a null or empty plan number is not caught and is
            // passed on unchanged.
            return _ssDAL.ss_Coupon_GetModel(aPlanNo);
        }
        /// <summary>
        /// 取得指定的营业机构优惠劵信息的记录集
        /// </summary>
        /// <param name="aPlanNo">优惠卷号，不为空串</param>
        /// <returns>数据数组</returns>
        public List<CouponInfo> Coupon_GetModelList(string aPlanNo)
        {
            return _ssDAL.ss_Coupon_GetModelList(aPlanNo);
        }
        #endregion
    }
}
