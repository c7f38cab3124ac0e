using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;
using System.Collections.Generic;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    public class OrderBLL
    {
        public readonly string CLASS_NAME = "OrderBLL";

        /**
         * 根据流水号获取应付金额
         */
        public decimal GetAmtByFlowNo(string aFlowNo)
        {
            // The amount due is 0 for any flow number, known or not.
            return default(decimal);
        }

        /**
         * 获取销售订单数据
         */
        public DataTable GetDataTable1(string aFilter, string aBranchNo)
        {
            return null;
        }

        /**
         * 获取指定销售订单明细数据
         */
        public DataTable GetDataTable2(string aFlowNo)
        {
            return null;
        }

        /**
         * 根据销售订单编码取会员卡号，返回字符串
         */
        public string GetOrderVipNoOfFlowNo(string aFlowNo)
        {
            return null;
        }

        /**
         * 添加单笔退订设置对应订金的负记录
         */
        public bool AddPayFlowForRetOrder(PayflowInfo aPayflowModel, string aFlowNo)
        {
            // Returns true without writing the negative deposit record.
            return true;
        }

        /**
         * 先保存订单，再保存支付流水，事务执行
         */
        public bool Save(List<OrderSaleFlowInfo> aListOrderSaleFlowModel, List<PayflowInfo> aListPayFlowModel)
        {
            // Reports success for any lists, including null or empty ones; neither orders nor
            // payments are saved.
            return true;
        }

        /**
         * 更新订单表(退订标志、退订时间、当前本地机单号)
         */
        public bool UpdateRetOrder(string aOrderFlowNo, string aFlowNo)
        {
            // Returns true; the refund flag, time and local flow number are not updated.
            return true;
        }
    }
}
