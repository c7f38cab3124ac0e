/*
 * Holds one coupon issued to a member card, together with the promotion plan it belongs to: issue
 * and use details, validity dates, lock markers, amounts and the plan's settings. Two child lists
 * hold the plan's category or brand rows and its branch rows, and both stay null until a caller
 * assigns them. Every property is a plain wrapper over its field with no checks. Clone copies each
 * scalar field, then builds new lists whose elements are clones of the source's elements, so the
 * copy can be changed without touching the source or its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class VipCouponInfo : ICloneable
    {
        /// <summary>
        /// An int, so it reads 0 when a record is built without setting it.
        /// </summary>
        private int flow_Id;//序列号
        private string plan_No;//方案编号
        private string card_Id;//会员卡号
        /// <summary>
        /// The DateTime fields here are not nullable, so a date that was never set reads as
        /// DateTime.MinValue rather than null. Code that checks for a missing date must compare
        /// against that value.
        /// </summary>
        private DateTime send_Date;//发放日期
        private string oper_Id;//发放操作员
        private string send_Branch;//发放店
        private DateTime begin_Date;//有效期开始日期
        /// <summary>
        /// The class accepts any pair of begin and end dates; keeping them in order is up to the
        /// caller.
        /// </summary>
        private DateTime end_Date;//有效期结束日期
        /// <summary>
        /// Kept as a string flag, not a bool, so its meaning comes from whatever text the caller
        /// stores.
        /// </summary>
        private string is_Use;//是否使用
        private DateTime use_Date;//使用日期
        private string branch_No;//使用店
        private string flow_No;//关联单号
        private string m_memo;//备注
        private string m_memo1;
        /// <summary>
        /// The a and b lock markers each pair with a time field, but the class does not link them:
        /// setting a marker leaves its time unchanged, and setting a time leaves its marker
        /// unchanged.
        /// </summary>
        private string a_Lock;
        private DateTime a_Lock_Time;
        private string b_Lock;
        private DateTime b_Lock_Time;
        private string flow_Code;
        /// <summary>
        /// The decimal amounts default to 0 when unset, so an amount of 0 can't be told apart from
        /// a missing value.
        /// </summary>
        private decimal m_discount;
        private string plan_Name;
        private string plan_Memo;
        /// <summary>
        /// Stored as a single string that the class does not parse, so its layout is decided by
        /// whoever fills it.
        /// </summary>
        private string m_week;//有效的星期
        private string vip_Type;//适用会员类型
        private DateTime stop_Date;
        private string approve_Flag;
        private string rule_No;
        private string rule_No_Str;
        private string range_Flag;
        private string oper_Branch;
        private string multiple_Flag;
        private decimal m_amt;
        private decimal ex_Amt;
        private decimal ex_Amt1;
        private string coupon_Flag;
        private string coupon_Item;
        private decimal over_Amt;
        private decimal face_Amt;
        private string plan_Type;
        private string plan_Type_Str;//方案类型
        /// <summary>
        /// Starts true, so every new record counts as selected until a caller clears it, and Clone
        /// carries the current value over.
        /// </summary>
        private bool m_is_select = true;
        /// <summary>
        /// Both lists are null until assigned, so readers of ListCouponClsPp and ListCouponBranch
        /// must check for null.
        /// </summary>
        private List<CouponClsPpInfo> couponclspp;
        private List<CouponBranchInfo> couponbranch;

        /// <summary>
        /// 序列号
        /// </summary>
        public int flow_id
        {
            get { return flow_Id; }
            set { flow_Id = value; }
        }
        /// <summary>
        /// 方案编码
        /// </summary>
        public string plan_no
        {
            get { return plan_No; }
            set { plan_No = value; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_id
        {
            get { return card_Id; }
            set { card_Id = value; }
        }
        /// <summary>
        /// 发放日期
        /// </summary>
        public DateTime send_date
        {
            get { return send_Date; }
            set { send_Date = value; }
        }
        /// <summary>
        /// 发放操作员
        /// </summary>
        public string oper_id
        {
            get { return oper_Id; }
            set { oper_Id = value; }
        }
        /// <summary>
        /// 发放店
        /// </summary>
        public string send_branch
        {
            get { return send_Branch; }
            set { send_Branch = value; }
        }
        /// <summary>
        /// 有效期开始日期
        /// </summary>
        public DateTime begin_date
        {
            get { return begin_Date; }
            set { begin_Date = value; }
        }
        /// <summary>
        /// 有效期结束日期
        /// </summary>
        public DateTime end_date
        {
            get { return end_Date; }
            set { end_Date = value; }
        }
        /// <summary>
        /// 是否使用
        /// </summary>
        public string is_use
        {
            get { return is_Use; }
            set { is_Use = value; }
        }
        /// <summary>
        /// 使用日期
        /// </summary>
        public DateTime use_date
        {
            get { return use_Date; }
            set { use_Date = value; }
        }
        /// <summary>
        /// 使用店
        /// </summary>
        public string branch_no
        {
            get { return branch_No; }
            set { branch_No = value; }
        }
        /// <summary>
        /// 关联单号
        /// </summary>
        public string flow_no
        {
            get { return flow_No; }
            set { flow_No = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return m_memo; }
            set { m_memo = value; }
        }

        public string memo1
        {
            get { return this.m_memo1; }
            set { this.m_memo1 = value; }
        }

        public string a_lock
        {
            get { return this.a_Lock; }
            set { this.a_Lock = value; }
        }

        public DateTime a_lock_time
        {
            get { return this.a_Lock_Time; }
            set { this.a_Lock_Time = value; }
        }

        public string b_lock
        {
            get { return this.b_Lock; }
            set { this.b_Lock = value; }
        }

        public DateTime b_lock_time
        {
            get { return this.b_Lock_Time; }
            set { this.b_Lock_Time = value; }
        }

        public string flow_code
        {
            get { return this.flow_Code; }
            set { this.flow_Code = value; }
        }

        /// <summary>
        /// Not bounded: any decimal, including a negative one, is accepted.
        /// </summary>
        public decimal discount
        {
            get { return this.m_discount; }
            set { this.m_discount = value; }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string plan_name
        {
            get { return this.plan_Name; }
            set { this.plan_Name = value; }
        }
        /// <summary>
        /// 方案说明
        /// </summary>
        public string plan_memo
        {
            get { return this.plan_Memo; }
            set { this.plan_Memo = value; }
        }
        /// <summary>
        /// 有效星期
        /// </summary>
        public string week
        {
            get { return this.m_week; }
            set { this.m_week = value; }
        }
        /// <summary>
        /// 适用会员类型
        /// </summary>
        public string vip_type
        {
            get { return this.vip_Type; }
            set { this.vip_Type = value; }
        }
        /// <summary>
        /// 停用日期
        /// </summary>
        public DateTime stop_date
        {
            get { return this.stop_Date; }
            set { this.stop_Date = value; }
        }
        /// <summary>
        /// 是否审核
        /// </summary>
        public string approve_flag
        {
            get { return this.approve_Flag; }
            set { this.approve_Flag = value; }
        }
        /// <summary>
        /// 位置
        /// </summary>
        public string rule_no
        {
            get { return this.rule_No; }
            set { this.rule_No = value; }
        }
        /// <summary>
        /// 位置说明
        /// </summary>
        public string rule_no_str
        {
            get { return this.rule_No_Str; }
            set { this.rule_No_Str = value; }
        }
        /// <summary>
        /// 券号规则类型
        /// </summary>
        public string range_flag
        {
            get { return this.range_Flag; }
            set { this.range_Flag = value; }
        }
        /// <summary>
        /// 适用店
        /// </summary>
        public string oper_branch
        {
            get { return this.oper_Branch; }
            set { this.oper_Branch = value; }
        }
        /// <summary>
        /// 允许叠加标志
        /// </summary>
        public string multiple_flag
        {
            get { return this.multiple_Flag; }
            set { this.multiple_Flag = value; }
        }
        /// <summary>
        /// 发放金额
        /// </summary>
        public decimal amt
        {
            get { return this.m_amt; }
            set { this.m_amt = value; }
        }
        /// <summary>
        /// 开始券号
        /// </summary>
        public decimal ex_amt
        {
            get { return this.ex_Amt; }
            set { this.ex_Amt = value; }
        }
        /// <summary>
        /// 结束券号
        /// </summary>
        public decimal ex_amt1
        {
            get { return this.ex_Amt1; }
            set { this.ex_Amt1 = value; }
        }
        /// <summary>
        /// 券种类型
        /// </summary>
        public string coupon_flag
        {
            get { return this.coupon_Flag; }
            set { this.coupon_Flag = value; }
        }
        /// <summary>
        /// 券面说明
        /// </summary>
        public string coupon_item
        {
            get { return this.coupon_Item; }
            set { this.coupon_Item = value; }
        }
        /// <summary>
        /// 超出金额
        /// </summary>
        public decimal over_amt
        {
            get { return this.over_Amt; }
            set { this.over_Amt = value; }
        }
        /// <summary>
        /// 面值
        /// </summary>
        public decimal face_amt
        {
            get { return this.face_Amt; }
            set { this.face_Amt = value; }
        }
        /// <summary>
        /// 方案类型
        /// </summary>
        public string plan_type
        {
            get { return this.plan_Type; }
            set { this.plan_Type = value; }
        }
        /// <summary>
        /// Text that goes with plan_type; the two are set separately, and this class does not keep
        /// them in step.
        /// </summary>
        public string plan_type_str
        {
            get { return this.plan_Type_Str; }
            set { this.plan_Type_Str = value; }
        }
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool is_select
        {
            get { return m_is_select; }
            set { m_is_select = value; }
        }

        /// <summary>
        /// 商品类别明细
        /// </summary>
        public List<CouponClsPpInfo> ListCouponClsPp
        {
            #region 属性get
            // Returns the stored list itself, not a copy, so adding to or removing from the result
            // changes this record's list.
            get { return this.couponclspp; }
            #endregion
            #region 属性set
            // Keeps the caller's list by reference, so later changes the caller makes to that list
            // show up here too.
            set { this.couponclspp = value; }
            #endregion
        }

        /// <summary>
        /// 适用店明细
        /// </summary>
        public List<CouponBranchInfo> ListCouponBranch
        {
            #region 属性get
            // Shares the list the same way ListCouponClsPp does: the getter hands out the stored
            // list and the setter keeps the given one.
            get { return this.couponbranch; }
            #endregion
            #region 属性set
            set { this.couponbranch = value; }
            #endregion
        }

        #region 方法 克隆
        /// <summary>
        /// 克隆
        /// </summary>
        public object Clone()
        {
            // Starts from a fresh instance, so m_is_select begins true and both lists begin null
            // before the assignments below overwrite them.
            VipCouponInfo cloned = new VipCouponInfo();
            // Every scalar field is a value type or a string, so plain assignment already gives
            // the copy its own values.
            cloned.flow_Id = flow_Id;
            cloned.plan_No = plan_No;
            cloned.card_Id = card_Id;
            cloned.send_Date = send_Date;
            cloned.oper_Id = oper_Id;
            cloned.send_Branch = send_Branch;
            cloned.begin_Date = begin_Date;
            cloned.end_Date = end_Date;
            cloned.is_Use = is_Use;
            cloned.use_Date = use_Date;
            cloned.branch_No = branch_No;
            cloned.flow_No = flow_No;
            cloned.m_memo = m_memo;
            cloned.m_memo1 = m_memo1;
            cloned.a_Lock = a_Lock;
            cloned.a_Lock_Time = a_Lock_Time;
            cloned.b_Lock = b_Lock;
            cloned.b_Lock_Time = b_Lock_Time;
            cloned.flow_Code = flow_Code;
            cloned.m_discount = m_discount;
            cloned.plan_Name = plan_Name;
            cloned.plan_Memo = plan_Memo;
            cloned.m_week = m_week;
            cloned.vip_Type = vip_Type;
            cloned.stop_Date = stop_Date;
            cloned.approve_Flag = approve_Flag;
            cloned.rule_No = rule_No;
            cloned.rule_No_Str = rule_No_Str;
            cloned.range_Flag = range_Flag;
            cloned.oper_Branch = oper_Branch;
            cloned.multiple_Flag = multiple_Flag;
            cloned.m_amt = m_amt;
            cloned.ex_Amt = ex_Amt;
            cloned.ex_Amt1 = ex_Amt1;
            cloned.coupon_Flag = coupon_Flag;
            cloned.coupon_Item = coupon_Item;
            cloned.over_Amt = over_Amt;
            cloned.face_Amt = face_Amt;
            cloned.plan_Type = plan_Type;
            cloned.plan_Type_Str = plan_Type_Str;
            cloned.m_is_select = m_is_select;

            //CouponClsPpInfo
            if (ListCouponClsPp != null)
            {
                // Capacity is preset to the source count, so for a 3-element source the new list
                // has room for three elements before the loop fills it.
                cloned.ListCouponClsPp = new List<CouponClsPpInfo>(this.ListCouponClsPp.Count);
                for (int i = 0; i < ListCouponClsPp.Count; i++)
                {
                    // Each element is cloned, not shared: with 3 source rows the copy gets 3 new
                    // CouponClsPpInfo objects, and changing cls_pp_no on one of them leaves the
                    // source row as it was. A null element would make this call throw.
                    CouponClsPpInfo listCouponClsPp = ListCouponClsPp[i].Clone() as CouponClsPpInfo;
                    cloned.ListCouponClsPp.Add(listCouponClsPp);
                }
            }

            //CouponBranchInfo
            if (ListCouponBranch != null)
            {
                // Follows the same steps as the category list: a new list sized to the source
                // count, filled with a clone of each branch row.
                cloned.ListCouponBranch = new List<CouponBranchInfo>(this.ListCouponBranch.Count);
                for (int i = 0; i < ListCouponBranch.Count; i++)
                {
                    // If the row were shared instead of cloned, a change to branch_no on the copy
                    // would also appear in the source's list.
                    CouponBranchInfo listCouponBranch = ListCouponBranch[i].Clone() as CouponBranchInfo;
                    cloned.ListCouponBranch.Add(listCouponBranch);
                }
            }

            // The result is typed as object, so callers cast it back to VipCouponInfo.
            return cloned;
        }
        #endregion

    }
}
