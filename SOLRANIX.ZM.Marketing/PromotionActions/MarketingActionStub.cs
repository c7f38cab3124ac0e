using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;

namespace PromotionActions {
    internal class MarketingActionStub {
        public bool Action(List<SaleFlowInfo> aListSaleFlow, PlanMasterInfo aPlanMaster)
        {
            // Always returns true and reads neither argument, so every caller sees success
            // whatever the sale lines or plan hold.
            return true;
        }
    }
}
