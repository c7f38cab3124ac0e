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
            // Always returns true. The current line and the plan are not read.
            return true;
        }
    }
}
