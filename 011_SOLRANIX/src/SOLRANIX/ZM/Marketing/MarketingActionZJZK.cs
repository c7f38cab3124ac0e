using System;
using System.Collections.Generic;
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
        /// Always returns true. None of the three arguments are read, including the current sale
        /// line.
        /// </summary>
        public bool Action(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aCurSaleFlow, PlanMasterInfo aPlanMaster)
        {
            return true;
        }

        /// <summary>
        /// 验证指定商品类型
        /// </summary>
        /// <param name="aModelPlanMaster"></param>
        /// <returns></returns>
        private bool getCollectionSale(PlanMasterInfo aModelPlanMaster)
        {
            // Always returns true for any plan, null included, since the argument is never
            // touched.
            return true;
        }

    }
}
