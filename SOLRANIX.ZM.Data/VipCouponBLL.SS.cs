namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// [会员礼券换券记录]业务逻辑类的数据访问部分
    /// </summary>
    public partial class VipCouponBLL
    {
        /// <summary>
        /// 数据访问对象
        /// </summary>
        private SS_VipCouponDAL _ssDAL = new SS_VipCouponDAL();
    }
}
