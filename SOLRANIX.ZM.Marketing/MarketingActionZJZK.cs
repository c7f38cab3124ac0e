/*
 * Gives a percentage price on named goods when their totals meet the rule condition. It refuses
 * whole-store plans and plans with any detail row that is not an item. New unit prices are written
 * through MarketingManage.UpdateSaleflow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 满减指定商品金额活动
    /// 1.只能是商品,且是满足指定商品数量
    /// 2.满足金额则是指定商品的折扣,除以这个数量,比如整单商品折扣3元,应该不能计算给每个单品
    /// 3.满送赠送的是折扣
    /// </summary>
    public class MarketingActionZJZK
    {
        /// <summary>
        /// 指定商品满条件(如 SUM(ALL.QTY)>=3)时这些商品按RATE(百分比)打折
        /// </summary>
        public bool Action(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aCurSaleFlow, PlanMasterInfo aPlanMaster)
        {
            if (!IsItemOnlyPlan(aPlanMaster))
            {
                return false;
            }
            List<SaleFlowInfo> tListPlanSaleFlow = MarketingManage.GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
            MarketingStatInfo tAllStatInfo = MarketingManage.GetAllStatInfo(tListPlanSaleFlow, MarketingConfig.pos_cx_ma_source, true);
            // The current line is passed, so CLS, BIGCLS and BRAND terms use its class and brand,
            // while ALL totals cover only the named goods.
            if (tListPlanSaleFlow.Count == 0
                || !MarketingManage.NeedPromote(tAllStatInfo, null, null, null, aCurSaleFlow, MarketingManage.GetRuleValue(aPlanMaster), aPlanMaster.DicParm))
            {
                return false;
            }
            decimal tRate = MarketingManage.GetParmValue(aPlanMaster, "RATE");
            foreach (SaleFlowInfo tSaleFlow in tListPlanSaleFlow)
            {
                // The rate applies to each line's pre-promotion price. Example: RATE 85 on a line
                // at 20 gives 17.00.
                MarketingManage.UpdateSaleflow(aPlanMaster, tSaleFlow, Math.Round(tSaleFlow.sale_price * tRate / 100, 2));
            }
            return true;
        }

        /// <summary>
        /// 验证指定商品类型
        /// </summary>
        /// <param name="aModelPlanMaster"></param>
        /// <returns></returns>
        private bool IsItemOnlyPlan(PlanMasterInfo aModelPlanMaster)
        {
            // 只能是商品
            if (aModelPlanMaster.plu_flag == "1")
            {
                return false;
            }
            DataRow[] tArrayDetail = MarketingManage.GetPlanDetail(aModelPlanMaster);
            // An empty detail list also fails, so a plan must name at least one item.
            return tArrayDetail.Length > 0 && Array.TrueForAll(tArrayDetail, d => d["plu_type"].ToString() == "I");
        }

    }
}
