/*
 * Applies a buy-N rule: for every QTY units bought within the plan's scope, that many units on the
 * cheapest lines are repriced at RATE percent. ActionItemAdd gets the eligible lines from
 * MarketingManage.GetPlanSaleFlowList, which first undoes this plan's earlier result. It then
 * checks the QTY parameter and the rule condition, and writes new unit prices with
 * MarketingManage.UpdateSaleflow. ActionItemDecrease undoes every line that carries this plan, so
 * a later ActionItemAdd can recompute from the quantities that remain.
 */
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 买满那几件,有机会获取套餐内其中一件商品的折扣
    /// </summary>
    public class MarkertingActionOSTJ
    {
        /// <summary>
        /// [商品]添加时事件
        /// </summary>
        /// <param name="aModelAll"></param>
        /// <param name="aListCls"></param>
        /// <param name="aListBrand"></param>
        /// <param name="aModelItem"></param>
        /// <param name="aSaleFlow"></param>
        /// <param name="aModelPlanMaster"></param>
        /// <returns></returns>
        public bool ActionItemAdd(List<SaleFlowInfo> aListSaleFlow, MarketingStatInfo aAllStatInfo, List<MarketingStatInfo> aListClsStatInfo, List<MarketingStatInfo> aListBrandStatInfo, MarketingStatInfo aItemStatInfo, SaleFlowInfo aCurSaleFlow, PlanMasterInfo aPlanMaster)
        {
            // 参加的商品每买满QTY件, 其中最便宜的一件按RATE(百分比, 0为送)
            List<SaleFlowInfo> tListPlanSaleFlow = MarketingManage.GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
            // Totals come from the plan's own lines, not from the aAllStatInfo passed in, so ALL
            // terms in the condition only see goods that are in scope.
            MarketingStatInfo tAllStatInfo = MarketingManage.GetAllStatInfo(tListPlanSaleFlow, MarketingConfig.pos_cx_ma_source, true);
            // GetPlanSaleFlowList has already rolled back this plan's lines, so when either check
            // fails here those lines stay at their base price.
            if (!IsPlanMasterValid(aPlanMaster)
                || !MarketingManage.NeedPromote(tAllStatInfo, aListClsStatInfo, aListBrandStatInfo, aItemStatInfo, aCurSaleFlow, MarketingManage.GetRuleValue(aPlanMaster), aPlanMaster.DicParm))
            {
                return false;
            }
            // IsPlanMasterValid has already kept QTY above zero, so this division is guarded. For
            // example, QTY 3 with 7 units in scope gives 2 discounted units.
            decimal tUnits = Math.Floor(tAllStatInfo.mTotalQty / MarketingManage.GetParmValue(aPlanMaster, "QTY"));
            if (tUnits < 1)
            {
                return false;
            }
            decimal tRate = MarketingManage.GetParmValue(aPlanMaster, "RATE");
            // Sorting by ascending price makes the discounted units land on the lowest sale_price
            // lines first.
            tListPlanSaleFlow.Sort((a, b) => a.sale_price.CompareTo(b.sale_price));
            foreach (SaleFlowInfo tSaleFlow in tListPlanSaleFlow)
            {
                // Only whole units count, so a line of 2.5 can give at most 2 units, and a line
                // below 1 unit is skipped.
                decimal tQty = Math.Min(tUnits, Math.Floor(tSaleFlow.sale_qnty));
                if (tQty <= 0)
                {
                    continue;
                }
                tUnits -= tQty;
                // The discount on the chosen units is spread over the whole line as a new unit
                // price. Example: QTY 3, RATE 0, lines of 2 at 10 and 2 at 20 give one unit. The
                // 10 line loses 10, so its price becomes (20 - 10) / 2 = 5. The units are then
                // used up and the 20 line is skipped.
                decimal tMoney = Math.Round(tSaleFlow.sale_price * tQty * (100 - tRate) / 100, 2);
                MarketingManage.UpdateSaleflow(aPlanMaster, tSaleFlow, Math.Round((tSaleFlow.sale_price * tSaleFlow.sale_qnty - tMoney) / tSaleFlow.sale_qnty, 4));
            }
            return true;
        }


        /// <summary>
        /// 商品退货
        /// </summary>
        /// <param name="aModelAll"></param>
        /// <param name="aListCls"></param>
        /// <param name="aListBrand"></param>
        /// <param name="aModelItem"></param>
        /// <param name="aSaleFlow"></param>
        /// <returns></returns>
        public bool ActionItemDecrease(List<SaleFlowInfo> aListSaleFlow, MarketingStatInfo aAllStatInfo, List<MarketingStatInfo> aListClsStatInfo, List<MarketingStatInfo> aListBrandStatInfo, MarketingStatInfo aItemStatInfo, SaleFlowInfo aCurSaleFlow)
        {
            // 件数变了: 撤消本方案各行, 之后重算
            PlanMasterInfo tPlanMaster = aCurSaleFlow.CurPlan.PlanModel;
            foreach (SaleFlowInfo tSaleFlow in aListSaleFlow)
            {
                // A line belongs to this plan only when both plan_no and row_id match. Lines with
                // no CurPlan are left alone here.
                if (tSaleFlow.CurPlan != null && tSaleFlow.CurPlan.PlanModel.plan_no == tPlanMaster.plan_no && tSaleFlow.CurPlan.PlanModel.row_id == tPlanMaster.row_id)
                {
                    MarketingManage.PMERollBack(aAllStatInfo, aListClsStatInfo, aListBrandStatInfo, aItemStatInfo, tSaleFlow);
                }
            }
            return true;
        }


        /// <summary>
        /// 验证组合是否合格
        /// </summary>
        /// <param name="aModelPlanMaster"></param>
        /// <returns></returns>
        private bool IsPlanMasterValid(PlanMasterInfo aModelPlanMaster)
        {
            // A QTY that is zero, missing or not a number reads as 0 and fails the check, which
            // also guards the division in ActionItemAdd.
            return MarketingManage.GetParmValue(aModelPlanMaster, "QTY") > 0;
        }
    }
}
