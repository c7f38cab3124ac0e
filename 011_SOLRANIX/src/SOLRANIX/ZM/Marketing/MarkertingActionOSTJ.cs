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
            // Always returns true. The stats and the current line are left untouched, so totals
            // stay as the caller passed them.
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
            // Always returns true and takes no plan argument. The stats passed in are not adjusted
            // for the returned line.
            return true;
        }


        /// <summary>
        /// 验证组合是否合格
        /// </summary>
        /// <param name="aModelPlanMaster"></param>
        /// <returns></returns>
        private bool IsPlanMasterValid(PlanMasterInfo aModelPlanMaster)
        {
            // Private, and reports every plan as valid, null included, because the argument is
            // never read.
            return true;
        }
    }
}
