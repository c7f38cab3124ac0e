/*
 * Applies a percentage discount to the eligible lines once the rule condition is met. The discount
 * is recorded as an amount per line through MarketingManage.UpdateSaleflowCheckout, called from
 * ActionCheckout.
 */
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 满送活动
    /// </summary>
    public class MarketingActionMMZK
    {
        /// <summary>
        /// 满条件(如 SUM(ALL.AMT)>=200)时参加的行按RATE(百分比, 90即九折)打折
        /// </summary>
        public bool Action(List<SaleFlowInfo> aListSaleFlow, PlanMasterInfo aPlanMaster)
        {
            List<SaleFlowInfo> tListPlanSaleFlow = MarketingManage.GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
            MarketingStatInfo tAllStatInfo = MarketingManage.GetAllStatInfo(tListPlanSaleFlow, MarketingConfig.pos_cx_ma_source, true);
            if (tListPlanSaleFlow.Count == 0
                || !MarketingManage.NeedPromote(tAllStatInfo, null, null, null, null, MarketingManage.GetRuleValue(aPlanMaster), aPlanMaster.DicParm))
            {
                return false;
            }
            decimal tRate = MarketingManage.GetParmValue(aPlanMaster, "RATE");
            foreach (SaleFlowInfo tSaleFlow in tListPlanSaleFlow)
            {
                // The discount is the line money minus its rounded discounted money. Example: 2 at
                // 35 with RATE 90 gives 70 - 63 = 7 off, and RATE 0 takes off the whole 70.
                decimal tMoney = Math.Round(tSaleFlow.sale_price * tSaleFlow.sale_qnty, 2);
                MarketingManage.UpdateSaleflowCheckout(aPlanMaster, tSaleFlow, tMoney - Math.Round(tMoney * tRate / 100, 2));
            }
            return true;
        }
    }
}
