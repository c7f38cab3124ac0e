using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public partial class VipCouponBLL
    {
        /// <summary>
        /// 对象[会员礼券换券记录]的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.VIP_COUPON_CLASS_NAME;

        /// <summary>
        /// 取得会员交换礼券的记录
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aPlanNo">换礼券方案</param>
        /// <returns>会员交换礼券记录表</returns>
        public DataTable GetDataTable(string aCardId, string aPlanNo)
        {
            // aPlanNo narrows the records to one exchange plan.
            return _ssDAL.ss_VipCoupon_GetDataTable(aCardId, aPlanNo );
        }

        /// <summary>
        /// 把会员交换礼券的记录转化成VipCouponInfo模型类
        /// </summary>
        /// <param name="aDR">要转换的会员交换礼券记录</param>
        /// <returns>得到的VipCouponInfo实例</returns>
        public VipCouponInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }

        /// <summary>
        /// 把会员交换礼券的记录指定行转化成VipCouponInfo模型类
        /// </summary>
        /// <param name="aDT">要转换的数据源的所在表</param>
        /// <param name="aRowIndex">要转换的数据所在的行的序数</param>
        /// <returns>得到的VipCouponInfo实例</returns>
        public VipCouponInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetModelFromDataTable(aDT, aRowIndex);
        }

        /// <summary>
        /// 把表智下的方案转换成交换礼券的数组
        /// </summary>
        /// <param name="aDT">要转换的数据来源表下</param>
        /// <returns>方案数组</returns>
        public List<VipCouponInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetModelListFromDataTable(aDT);
        }

        /// <summary>
        /// 获取会员交换礼券的记录指定的模型实例
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aPlanNo">换礼券交换方案</param>
        /// <returns>模型类实例</returns>
       public VipCouponInfo GetModel(string aCardId, string aPlanNo)
       {
           return _ssDAL.ss_VipCoupon_GetModel(aCardId, aPlanNo);
       }

        /// <summary>
        /// 取得指定的会员交换礼券的记录的模型实例
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aPlanNo">交换券方案号</param>
        /// <returns>模型实例数组</returns>
       public List<VipCouponInfo> GetModelList(string aCardId, string aPlanNo)
       {
           return _ssDAL.ss_VipCoupon_GetModelList(aCardId, aPlanNo);
       }

        #region 多次领取

        /// <summary>
        /// 是否可以重新兑换。
        /// </summary>
        public bool IsVipCouponCanMultiply(VipCouponInfo aModel)
        {
            // This is a static call on the data-access class, so it needs no instance field.
            return SS_VipCouponDAL.ss_VipCoupon_IsVipCouponCanMultiply(aModel);
        }

        #endregion 多次领取

        /// <summary>
        /// 设置会员礼券的使用标记
        /// </summary>
        /// <param name="aListVipCoupon">会员礼券数组</param>
        /// <param name="aFlowNo">销售流水号</param>
        /// <param name="aBranchNo">机构号</param>
        /// <param name="aTrans">数据库事务变量</param>
        /// <returns>true---成功，false---失败</returns>
        public bool VipCoupon_SetUseFlag(List<VipCouponInfo> aListVipCoupon, string aFlowNo, string aBranchNo, IDbTransaction aTrans)
        {
            // Every coupon in the list is marked in one call with the sale flow number and branch.
            // Passing the sale's transaction as aTrans puts the marking in it.
            return _ssDAL.ss_VipCoupon_SetUseFlag(aListVipCoupon, aFlowNo, aBranchNo, aTrans);
        }
    }
}
