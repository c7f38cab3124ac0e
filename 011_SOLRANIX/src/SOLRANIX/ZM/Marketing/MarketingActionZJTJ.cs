using System.Collections.Generic;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Data.Util;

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
            // Always returns true and does not change the stats or the sale line being added.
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
            // Always returns true. The stats are not reduced for the returned line.
            return true;
        }

        /// <summary>
        /// 验证组合是否合格
        /// </summary>
        /// <param name="planModel"></param>
        /// <returns></returns>
        public bool IsPlanMasterValid(PlanMasterInfo planModel)
        {
            // Public here, unlike the private check of the same name on MarkertingActionOSTJ. It
            // always returns true and never reads planModel.
            return true;
        }
    }
}
