/*
 * Prices a fixed bundle: every item detail row must be bought in its sale_qnty, and detail rows
 * with a positive sale_price reprice that many units per complete set. ActionItemAdd validates the
 * plan and counts whole sets as the minimum, over the detail rows, of the quantity bought divided
 * by sale_qnty. It then spreads each detail's saving over the matching lines with
 * MarketingManage.UpdateSaleflow. ActionItemDecrease undoes every line of the plan so that the
 * next add recomputes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 买满那几件,有机会获取套餐内其中一件商品的折扣
    /// </summary>
    public class MarketingActionZJTJ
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
            // 明细: 每个商品(sale_qnty件)都买齐成一套; sale_price>0的商品每套内按该价卖
            List<SaleFlowInfo> tListPlanSaleFlow = MarketingManage.GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
            // The plan lines are gathered, and this plan's old prices undone, before validation,
            // so a failed check leaves those lines at their base price.
            if (!IsPlanMasterValid(aPlanMaster))
            {
                return false;
            }
            DataRow[] tArrayDetail = MarketingManage.GetPlanDetail(aPlanMaster);
            decimal tSetQty = decimal.MaxValue;
            foreach (DataRow tDetail in tArrayDetail)
            {
                MarketingStatInfo tStatInfo = MarketingManage.GetItemStatInfo(tListPlanSaleFlow, tDetail["plu_no"].ToString(), MarketingConfig.pos_cx_ma_source, true);
                // IsPlanMasterValid keeps every sale_qnty above zero. An item not bought gets a
                // zero total from GetItemStatInfo, which drops tSetQty to 0. Example: A needs 1
                // with 1 bought, and B needs 2 with 5 bought, giving min(1, 2) = 1 set.
                tSetQty = Math.Min(tSetQty, Math.Floor(tStatInfo.mTotalQty / Convert.ToDecimal(tDetail["sale_qnty"])));
            }
            if (tSetQty < 1)
            {
                return false;
            }
            foreach (DataRow tDetail in tArrayDetail)
            {
                decimal tPrice = Convert.ToDecimal(tDetail["sale_price"]);
                decimal tUnits = tSetQty * Convert.ToDecimal(tDetail["sale_qnty"]);
                foreach (SaleFlowInfo tSaleFlow in tListPlanSaleFlow)
                {
                    // Detail rows priced 0 only help complete the set. Lines already at or below
                    // the set price are left alone.
                    if (tPrice <= 0 || tUnits <= 0 || tPrice >= tSaleFlow.sale_price || !MarketingManage.IsDetailOfSaleFlow(tDetail, tSaleFlow))
                    {
                        continue;
                    }
                    decimal tQty = Math.Min(tUnits, tSaleFlow.sale_qnty);
                    tUnits -= tQty;
                    decimal tMoney = (tSaleFlow.sale_price - tPrice) * tQty;
                    // Example: B set price 6, with 2 units taken from a line of 5 at 10. The
                    // saving is (10 - 6) x 2 = 8, so the new price is (50 - 8) / 5 = 8.4.
                    MarketingManage.UpdateSaleflow(aPlanMaster, tSaleFlow, Math.Round((tSaleFlow.sale_price * tSaleFlow.sale_qnty - tMoney) / tSaleFlow.sale_qnty, 4));
                }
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
            // 套餐不全了: 撤消本方案各行, 之后重算
            PlanMasterInfo tPlanMaster = aCurSaleFlow.CurPlan.PlanModel;
            foreach (SaleFlowInfo tSaleFlow in aListSaleFlow)
            {
                // Both plan_no and row_id must match. The rollback restores the base price and
                // clears the plan fields.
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
        /// <param name="planModel"></param>
        /// <returns></returns>
        public bool IsPlanMasterValid(PlanMasterInfo planModel)
        {
            // 套餐要有商品明细, 每个商品数量大于0
            DataRow[] tArrayDetail = MarketingManage.GetPlanDetail(planModel);
            // Only item rows (plu_type I) count, so one class or brand row makes the whole plan
            // invalid.
            return tArrayDetail.Length > 0
                && Array.TrueForAll(tArrayDetail, d => d["plu_type"].ToString() == "I" && Convert.ToDecimal(d["sale_qnty"]) > 0);
        }
    }
}
