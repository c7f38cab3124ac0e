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
        public bool Action(List<SaleFlowInfo> aListSaleFlow, PlanMasterInfo aPlanMaster)
        {
            // Always returns true without reading the sale lines or the plan.
            return true;
        }
    }
}
