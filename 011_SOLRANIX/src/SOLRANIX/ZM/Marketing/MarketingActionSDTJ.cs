using System.Collections.Generic;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Data.Util;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 套餐加点
    /// </summary>
    public class MarketingActionSDTJ
    {
        public bool ActionItemAdd(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aCurSaleFlow, PlanMasterInfo aPlanMaster)
        {
            // Always returns true. The line list, the current line and the plan are left
            // unchanged.
            return true;
        }
    }
}
