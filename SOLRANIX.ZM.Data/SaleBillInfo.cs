/*
 * Serializable holder of the open sale: the member card, the salesperson and the list of sale
 * lines. The constructor sets empty strings and an empty list, so a new bill never has null
 * fields.
 */
using System;
using System.Collections.Generic;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 当前销售单：销售界面、结算共用的一张单（SaleBillBLL.mCurSaleBillInfo）
    /// </summary>
    [Serializable]
    public class SaleBillInfo
    {
        /// <summary>
        /// 会员卡号，""或"000000"表示非会员
        /// </summary>
        public string Vip_Code { get; set; }

        /// <summary>
        /// 当前营业员
        /// </summary>
        public string Sale_Man { get; set; }

        /// <summary>
        /// 销售单行
        /// </summary>
        public List<SaleFlowInfo> List_SaleFlow { get; set; }

        public SaleBillInfo()
        {
            Vip_Code = "";
            Sale_Man = "";
            List_SaleFlow = new List<SaleFlowInfo>();
        }
    }
}
