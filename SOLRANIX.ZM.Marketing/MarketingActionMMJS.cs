/*
 * Takes a fixed MONEY amount off the eligible lines when the rule condition holds, and splits it
 * by each line's share of base money through MarketingManage.ShareMoney. It is reached from
 * MarketingManage.ActionCheckout. The checkout-style update puts the plan in each line's TotPlan,
 * so the next item add rolls these lines back.
 */
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 满件减制
    /// </summary>
    public class MarketingActionMMJS
    {
        /// <summary>
        /// 参加商品满条件(如 SUM(ALL.QTY)>=3)时减MONEY元, 按金额分摊到参加的行
        /// </summary>
        public bool Action(List<SaleFlowInfo> aListSaleFlow, MarketingStatInfo aAllStatInfo, List<MarketingStatInfo> aListClsStatInfo, List<MarketingStatInfo> aListBrandStatInfo, MarketingStatInfo aItemStatInfo, PlanMasterInfo aPlanMaster)
        {
            List<SaleFlowInfo> tListPlanSaleFlow = MarketingManage.GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
            // 全场方案按整单统计, 否则按参加的商品统计
            MarketingStatInfo tAllStatInfo = aPlanMaster.plu_flag == "1" && aAllStatInfo != null ? aAllStatInfo
                : MarketingManage.GetAllStatInfo(tListPlanSaleFlow, MarketingConfig.pos_cx_ma_source, true);
            // No current line is passed, so CLS, BIGCLS and BRAND terms are looked up under an
            // empty code.
            if (tListPlanSaleFlow.Count == 0
                || !MarketingManage.NeedPromote(tAllStatInfo, aListClsStatInfo, aListBrandStatInfo, aItemStatInfo, null, MarketingManage.GetRuleValue(aPlanMaster), aPlanMaster.DicParm))
            {
                return false;
            }
            MarketingManage.ShareMoney(aPlanMaster, tListPlanSaleFlow, MarketingManage.GetParmValue(aPlanMaster, "MONEY"));
            return true;
        }
    }
}
