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
        public bool Action(List<SaleFlowInfo> aListSaleFlow, MarketingStatInfo aAllStatInfo, List<MarketingStatInfo> aListClsStatInfo, List<MarketingStatInfo> aListBrandStatInfo, MarketingStatInfo aItemStatInfo, PlanMasterInfo aPlanMaster)
        {
            // Always returns true. None of the statistics, sale lines or plan are read or changed.
            return true;
        }
    }
}
