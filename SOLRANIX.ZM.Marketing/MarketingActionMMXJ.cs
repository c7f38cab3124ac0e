/*
 * Gives a tiered percentage price on the plan's lines. The tier is chosen from the total quantity
 * in scope, and each line's new unit price is written with MarketingManage.UpdateSaleflow.
 */
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 满xjj件减x折,xyzz件减x折套餐设计
    /// </summary>
    public class MarketingActionMMXJ
    {
        /// <summary>
        /// 商品增加时触发
        /// </summary>
        /// <param name="aListSaleFlow"></param>
        /// <param name="aCurSaleFlowInfo"></param>
        /// <param name="aPlanMaster"></param>
        /// <returns></returns>
        public bool ActionItemAdd(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aCurSaleFlowInfo, PlanMasterInfo aPlanMaster)
        {
            // 规则结果为 件数=折扣百分比, 如 "2=95;3=90": 满2件95折, 满3件9折
            List<SaleFlowInfo> tListPlanSaleFlow = MarketingManage.GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
            MarketingStatInfo tAllStatInfo = MarketingManage.GetAllStatInfo(tListPlanSaleFlow, MarketingConfig.pos_cx_ma_source, true);
            // Besides returning the condition, GetRuleValue fills aPlanMaster.DicParm, and the
            // tier loop below reads that dictionary.
            string tRuleCondition = MarketingManage.GetRuleValue(aPlanMaster);
            if (tListPlanSaleFlow.Count == 0
                || !MarketingManage.NeedPromote(tAllStatInfo, null, null, null, aCurSaleFlowInfo, tRuleCondition, aPlanMaster.DicParm))
            {
                return false;
            }
            decimal tQty = 0;
            decimal tRate = 0;
            // Keys that are not numbers, such as MONEY, are skipped. Of the numeric keys, the
            // largest one not above the total quantity wins. Example: tiers 2=95 and 3=90 with 4
            // units pick 3, so the rate is 90.
            foreach (KeyValuePair<string, string> tParm in aPlanMaster.DicParm)
            {
                decimal tParmQty;
                if (decimal.TryParse(tParm.Key, out tParmQty) && tParmQty <= tAllStatInfo.mTotalQty && tParmQty > tQty)
                {
                    tQty = tParmQty;
                    decimal.TryParse(tParm.Value, out tRate);
                }
            }
            // With fewer units than the smallest tier, tQty stays 0 and no price is changed.
            if (tQty == 0)
            {
                return false;
            }
            foreach (SaleFlowInfo tSaleFlow in tListPlanSaleFlow)
            {
                // The rate applies to the pre-promotion sale_price, because GetPlanSaleFlowList
                // only returns lines without a plan. Example: 20 at rate 90 becomes 18.00.
                MarketingManage.UpdateSaleflow(aPlanMaster, tSaleFlow, Math.Round(tSaleFlow.sale_price * tRate / 100, 2));
            }
            return true;
        }
    }
}
