/*
 * Represents one link between a promotion plan code and a branch code, as held in the branch list
 * of VipCouponInfo. The two constants give the column names for those values, and Clone copies
 * both strings into a new instance.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class CouponBranchInfo : ICloneable
    {
        /// <summary>
        /// 字段名：促销方案编号
        /// </summary>
        public const string FIELD_PLAN_NO = "plan_no";

        /// <summary>
        /// 字段名：分店编码
        /// </summary>
        public const string FIELD_BRANCH_NO = "branch_no";

        private string plan_No;//方案编码
        private string branch_No;//分店编码
        /// <summary>
        /// 方案编码
        /// </summary>
        public string plan_no
        {
            get { return plan_No; }
            set { plan_No = value; }
        }
        /// <summary>
        /// 分店编码
        /// </summary>
        public string branch_no
        {
            get { return branch_No; }
            set { branch_No = value; }
        }

        #region 方法 克隆
        /// <summary>
        /// 克隆
        /// </summary>
        public object Clone()
        {
            // Copying the two string fields gives a full copy, because strings can't be changed in
            // place.
            CouponBranchInfo cloned = new CouponBranchInfo();
            cloned.plan_No = plan_No;
            cloned.branch_No = branch_No;
            return cloned;
        }
        #endregion
    }
}
