/*
 * Represents one link between a promotion plan code and a goods category or brand code, as held in
 * the list VipCouponInfo.ListCouponClsPp. Clone copies all four strings into a new instance, which
 * lets that list be copied element by element.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class CouponClsPpInfo : ICloneable
    {
        private string plan_No;//方案编码
        private string cls_pp_No;//商品类别编码
        private string cls_pp_Flag;//C-类别;B-品牌
        private string m_memo;//备注
        /// <summary>
        /// 方案编码
        /// </summary>
        public string plan_no
        {
            get { return plan_No; }
            set { plan_No = value; }
        }
        /// <summary>
        /// 商品类别编码
        /// </summary>
        public string cls_pp_no
        {
            get { return cls_pp_No; }
            set { cls_pp_No = value; }
        }
        /// <summary>
        /// C-类别;B-品牌
        /// </summary>
        public string cls_pp_flag
        {
            get { return cls_pp_Flag; }
            set { cls_pp_Flag = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        #region 方法 克隆
        /// <summary>
        /// 克隆
        /// </summary>
        public object Clone()
        {
            // The new object shares no mutable state with this one, since every field is an
            // immutable string, so edits to the copy leave the source unchanged.
            CouponClsPpInfo cloned = new CouponClsPpInfo();
            cloned.plan_No = plan_No;
            cloned.cls_pp_No = cls_pp_No;
            cloned.cls_pp_Flag = cls_pp_Flag;
            cloned.m_memo = m_memo;

            return cloned;
        }
        #endregion
    }
}
