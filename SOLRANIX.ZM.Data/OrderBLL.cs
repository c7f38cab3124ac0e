/*
 * Reads and writes customer orders in the local database: amounts, master and detail tables, the
 * member card number, deposit refunds and saving. Save refuses an empty order list before the data
 * layer stores orders and their payment records together. AddPayFlowForRetOrder writes a negative
 * deposit record through the special-sale save call.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;
using System;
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
            // The amount due is the order's amount; 0 for an unknown flow number.
            decimal rAmt = 0;
            DataTable tDT = DBManage.LocalDal.OrderSaleFlow_GetDataTable(aFlowNo);
            // A null table also gives 0. Example: detail rows of 12.50 and 7.50 sum to 20.00.
            if (tDT != null)
            {
                foreach (DataRow dr in tDT.Rows)
                {
                    rAmt += LHDbValueTrans.GetDecimal(dr["sale_money"]);
                }
            }
            return rAmt;
        }

        /**
         * 获取销售订单数据
         */
        public DataTable GetDataTable1(string aFilter, string aBranchNo)
        {
            return DBManage.LocalDal.OrderSaleFlow_GetMasterDataTable(aFilter, aBranchNo);
        }

        /**
         * 获取指定销售订单明细数据
         */
        public DataTable GetDataTable2(string aFlowNo)
        {
            return DBManage.LocalDal.OrderSaleFlow_GetDataTable(aFlowNo);
        }

        /**
         * 根据销售订单编码取会员卡号，返回字符串
         */
        public string GetOrderVipNoOfFlowNo(string aFlowNo)
        {
            // 订单的会员卡号记在客户编号（cust_no）中
            DataTable tDT = DBManage.LocalDal.OrderSaleFlow_GetDataTable(aFlowNo);
            // A null or empty table gives an empty string rather than null, and only the first
            // row's cust_no is read.
            if (tDT == null || tDT.Rows.Count == 0)
            {
                return "";
            }
            return tDT.Rows[0]["cust_no"].ToString();
        }

        /**
         * 添加单笔退订设置对应订金的负记录
         */
        public bool AddPayFlowForRetOrder(PayflowInfo aPayflowModel, string aFlowNo)
        {
            // 负的订金支付记录，备注中记下取单的销售流水号
            aPayflowModel.pay_amount = -Math.Abs(aPayflowModel.pay_amount);
            // The line above makes pay_amount negative whatever its sign, so 25 and -25 both
            // become -25. The caller's object is changed in place.
            aPayflowModel.memo = aFlowNo;
            return DBManage.LocalDal.SaleSpe_Save(null, new List<PayflowInfo> { aPayflowModel });
        }

        /**
         * 先保存订单，再保存支付流水，事务执行
         */
        public bool Save(List<OrderSaleFlowInfo> aListOrderSaleFlowModel, List<PayflowInfo> aListPayFlowModel)
        {
            // A null or empty order list returns false without touching the database. The payment
            // list is passed on as given, even when it is null or empty.
            if (aListOrderSaleFlowModel == null || aListOrderSaleFlowModel.Count == 0)
            {
                return false;
            }
            return DBManage.LocalDal.OrderSaleFlow_Save(aListOrderSaleFlowModel, aListPayFlowModel);
        }

        /**
         * 更新订单表(退订标志、退订时间、当前本地机单号)
         */
        public bool UpdateRetOrder(string aOrderFlowNo, string aFlowNo)
        {
            // True only when at least one order row is updated.
            return DBManage.LocalDal.OrderSaleFlow_UpdateRet(aOrderFlowNo, aFlowNo) > 0;
        }
    }
}
