/*
 * Sets a special price on each eligible line whose own item totals meet the rule condition. The
 * price comes from a matching item detail row with a positive sale_price, or else from the PRICE
 * parameter. A line is written with MarketingManage.UpdateSaleflow only when the new price is
 * above zero and below its current price.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 套餐加点
    /// </summary>
    public class MarketingActionSDTJ
    {
        /// <summary>
        /// 参加的商品满条件(如 SUM(ITEM.QTY)>=2, 可无条件)时按特价卖: 明细商品行的sale_price, 否则方案参数PRICE
        /// </summary>
        public bool ActionItemAdd(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aCurSaleFlow, PlanMasterInfo aPlanMaster)
        {
            List<SaleFlowInfo> tListPlanSaleFlow = MarketingManage.GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
            // Whole-store plans have no detail rows, so only PRICE applies to them.
            DataRow[] tArrayDetail = aPlanMaster.plu_flag == "1" ? new DataRow[0] : MarketingManage.GetPlanDetail(aPlanMaster);
            MarketingStatInfo tAllStatInfo = MarketingManage.GetAllStatInfo(tListPlanSaleFlow, MarketingConfig.pos_cx_ma_source, true);
            string tRuleCondition = MarketingManage.GetRuleValue(aPlanMaster);
            bool rResult = false;
            foreach (SaleFlowInfo tSaleFlow in tListPlanSaleFlow)
            {
                // Item totals are taken over the plan lines, so SUM(ITEM.QTY)>=2 counts all lines
                // of the same item together.
                MarketingStatInfo tItemStatInfo = MarketingManage.GetItemStatInfo(tListPlanSaleFlow, tSaleFlow.item_no, MarketingConfig.pos_cx_ma_source, true);
                if (!MarketingManage.NeedPromote(tAllStatInfo, null, null, tItemStatInfo, tSaleFlow, tRuleCondition, aPlanMaster.DicParm))
                {
                    continue;
                }
                decimal tPrice = MarketingManage.GetParmValue(aPlanMaster, "PRICE");
                DataRow tDetail = Array.Find(tArrayDetail, d => d["plu_type"].ToString() == "I" && MarketingManage.IsDetailOfSaleFlow(d, tSaleFlow) && Convert.ToDecimal(d["sale_price"]) > 0);
                if (tDetail != null)
                {
                    tPrice = Convert.ToDecimal(tDetail["sale_price"]);
                }
                // Example: PRICE 9 and an item detail of 8 for a line at 10 give 8. A line already
                // at 7 stays as it is.
                if (tPrice > 0 && tPrice < tSaleFlow.sale_price)
                {
                    MarketingManage.UpdateSaleflow(aPlanMaster, tSaleFlow, tPrice);
                    rResult = true;
                }
            }
            // True only when at least one line was repriced.
            return rResult;
        }
    }
}
