/*
 * Takes MONEY off a set of named goods when their own totals meet the rule condition, and shares
 * it out with MarketingManage.ShareMoney. Whole-store plans are refused.
 */
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 满减指定商品金额活动
    /// 1.只能是商品,且是满足指定商品数量
    /// 2.满足金额则是指定商品的折扣,除以这个数量,比如整单商品折扣3元,应该不能计算给每个单品
    /// 3.满送赠送的是折扣
    /// </summary>
    public class MarketingActionMMJZS
    {
        /// <summary>
        /// 指定商品满条件(如 SUM(ALL.AMT)>=100)时减MONEY元, 分摊到这些商品
        /// </summary>
        public bool Action(List<SaleFlowInfo> aListSaleFlow, PlanMasterInfo aPlanMaster)
        {
            if (aPlanMaster.plu_flag == "1")
            {
                return false;
            }
            List<SaleFlowInfo> tListPlanSaleFlow = MarketingManage.GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
            MarketingStatInfo tAllStatInfo = MarketingManage.GetAllStatInfo(tListPlanSaleFlow, MarketingConfig.pos_cx_ma_source, true);
            // Only the ALL totals are supplied, so ITEM, CLS, BIGCLS and BRAND terms evaluate to
            // 0. A condition such as SUM(ALL.AMT)>=100 is therefore checked against the named
            // goods alone.
            if (tListPlanSaleFlow.Count == 0
                || !MarketingManage.NeedPromote(tAllStatInfo, null, null, null, null, MarketingManage.GetRuleValue(aPlanMaster), aPlanMaster.DicParm))
            {
                return false;
            }
            MarketingManage.ShareMoney(aPlanMaster, tListPlanSaleFlow, MarketingManage.GetParmValue(aPlanMaster, "MONEY"));
            return true;
        }
    }
}
