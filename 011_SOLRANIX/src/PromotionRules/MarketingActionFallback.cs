using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;

namespace PromotionRules
{
    internal class MarketingActionFallback {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Action(List<SaleFlowInfo> aListSaleFlow, PlanMasterInfo aPlanMaster)
        {
            // Always returns true and ignores its arguments. NoInlining keeps the call visible as
            // its own frame.
            return true;
        }
    }
}
