using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;

namespace PromotionRules
{
    internal class MarketingActionFallback {
        public bool Action(List<SaleFlowInfo> aListSaleFlow, PlanMasterInfo aPlanMaster)
        {
            // Always returns true and ignores its arguments.
            return true;
        }
    }
}
