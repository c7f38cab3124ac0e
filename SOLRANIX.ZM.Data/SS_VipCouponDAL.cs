/*
 * Reads member coupon records from the local vipcoupon table and marks them as used. Each row
 * carries both the issue data and its plan's fields, such as discount, amounts and week. Rows
 * become VipCouponInfo through one converter that reads every column via LHDbValueTrans, with a
 * date default chosen per field. A static check decides whether a member may receive another
 * coupon of the same plan. Marking coupons as used writes each one to the store and then updates
 * the in-memory objects to match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// [会员礼券换券记录]的数据访问类：平时库 vipcoupon
    /// </summary>
    public class SS_VipCouponDAL
    {
        public VipCouponInfo _GetModelFromDataRow(DataRow aDR)
        {
            // A null row gives null, so an empty lookup can be passed straight through.
            if (aDR == null) return null;
            VipCouponInfo rModel = new VipCouponInfo();
            rModel.flow_id = LHDbValueTrans.GetInt(aDR["flow_id"]);
            rModel.plan_no = LHDbValueTrans.GetString(aDR["plan_no"]);
            rModel.card_id = LHDbValueTrans.GetString(aDR["card_id"]);
            // Missing dates default to DateTime.MinValue, except end_date, which defaults to
            // DateTime.MaxValue, so a comparison against end_date treats a coupon without one as
            // open-ended.
            rModel.send_date = LHDbValueTrans.GetDateTime(aDR["send_date"], DateTime.MinValue);
            rModel.oper_id = LHDbValueTrans.GetString(aDR["oper_id"]);
            rModel.send_branch = LHDbValueTrans.GetString(aDR["send_branch"]);
            rModel.begin_date = LHDbValueTrans.GetDateTime(aDR["begin_date"], DateTime.MinValue);
            rModel.end_date = LHDbValueTrans.GetDateTime(aDR["end_date"], DateTime.MaxValue);
            rModel.is_use = LHDbValueTrans.GetString(aDR["is_use"]);
            rModel.use_date = LHDbValueTrans.GetDateTime(aDR["use_date"], DateTime.MinValue);
            rModel.branch_no = LHDbValueTrans.GetString(aDR["branch_no"]);
            rModel.flow_no = LHDbValueTrans.GetString(aDR["flow_no"]);
            rModel.memo = LHDbValueTrans.GetString(aDR["memo"]);
            rModel.flow_code = LHDbValueTrans.GetString(aDR["flow_code"]);
            rModel.discount = LHDbValueTrans.GetDecimal(aDR["discount"]);
            rModel.plan_name = LHDbValueTrans.GetString(aDR["plan_name"]);
            rModel.plan_memo = LHDbValueTrans.GetString(aDR["plan_memo"]);
            rModel.week = LHDbValueTrans.GetString(aDR["week"]);
            rModel.vip_type = LHDbValueTrans.GetString(aDR["vip_type"]);
            rModel.range_flag = LHDbValueTrans.GetString(aDR["range_flag"]);
            rModel.multiple_flag = LHDbValueTrans.GetString(aDR["multiple_flag"]);
            rModel.amt = LHDbValueTrans.GetDecimal(aDR["amt"]);
            rModel.ex_amt = LHDbValueTrans.GetDecimal(aDR["ex_amt"]);
            rModel.over_amt = LHDbValueTrans.GetDecimal(aDR["over_amt"]);
            rModel.face_amt = LHDbValueTrans.GetDecimal(aDR["face_amt"]);
            rModel.plan_type = LHDbValueTrans.GetString(aDR["plan_type"]);
            return rModel;
        }

        public VipCouponInfo _GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return this._GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        public List<VipCouponInfo> _GetModelListFromDataTable(DataTable aDT)
        {
            List<VipCouponInfo> rList = new List<VipCouponInfo>();
            foreach (DataRow dr in aDT.Rows)
            {
                rList.Add(this._GetModelFromDataRow(dr));
            }
            return rList;
        }

        public DataTable ss_VipCoupon_GetDataTable(string aCardId, string aPlanNo)
        {
            return DBManage.LocalDal.VipCoupon_GetDataTable(aCardId, aPlanNo);
        }

        public VipCouponInfo ss_VipCoupon_GetModel(string aCardId, string aPlanNo)
        {
            DataTable tDT = this.ss_VipCoupon_GetDataTable(aCardId, aPlanNo);
            // Returns the first row's model, or null when nothing matches.
            return (tDT != null && tDT.Rows.Count > 0) ? this._GetModelFromDataRow(tDT.Rows[0]) : null;
        }

        public List<VipCouponInfo> ss_VipCoupon_GetModelList(string aCardId, string aPlanNo)
        {
            DataTable tDT = this.ss_VipCoupon_GetDataTable(aCardId, aPlanNo);
            // A null table gives an empty list, so callers can loop over the result without a null
            // check.
            return (tDT == null) ? new List<VipCouponInfo>() : this._GetModelListFromDataTable(tDT);
        }

        /// <summary>
        /// 方案允许多次领取（multiple_flag=1），或该会员尚未领取过该方案的礼券
        /// </summary>
        public static bool ss_VipCoupon_IsVipCouponCanMultiply(VipCouponInfo aModel)
        {
            // A plan flagged "1" allows any number of issues; otherwise the count of existing
            // coupons for this card and plan must be zero. For example, multiple_flag "0" with one
            // earlier issue gives false. aModel must not be null.
            if (aModel.multiple_flag == "1")
            {
                return true;
            }
            return DBManage.LocalDal.VipCoupon_GetCount(aModel.card_id, aModel.plan_no) == 0;
        }

        /// <summary>
        /// 标记礼券已使用（会员礼券在平时库，不在销售库的事务内）
        /// </summary>
        public bool ss_VipCoupon_SetUseFlag(List<VipCouponInfo> aListVipCoupon, string aFlowNo, string aBranchNo, IDbTransaction aTrans)
        {
            // A null list counts as nothing to mark and reports success.
            if (aListVipCoupon == null) return true;
            foreach (VipCouponInfo o in aListVipCoupon)
            {
                // Each coupon is written on its own; if one call throws, the coupons before it
                // stay marked both in the store and in memory, and the rest are untouched.
                DBManage.LocalDal.VipCoupon_SetUseFlag(o.flow_id, aFlowNo, aBranchNo);
                o.is_use = "1";
                o.flow_no = aFlowNo;
            }
            // Always true once the loop finishes; failures surface only as exceptions from
            // VipCoupon_SetUseFlag.
            return true;
        }
    }
}
