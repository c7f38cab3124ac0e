/*
 * Holds an order amount, flow number, payment way and order-status flag as public fields.
 */
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class OrderInfo
    {
        public decimal order_amt;
        public string order_flow_no;
        public string pay_way;
        public bool isOrderStatus = false;   //标示订货状态0是正常1是订货
    }
}
