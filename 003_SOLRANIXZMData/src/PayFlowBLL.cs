using System.Drawing;
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class PayFlowBLL
    {
        public readonly string CLASS_NAME = "PayFlowBLL";

        /**
         * 交接班打印，获取最后交接班时间到当前数据库最大流水时间的收款情况
         */
        public List<String> GetAccountReport(string aBranchNo, string aBranchName,
                                             string aPosId, string aCashierId,
                                             string aCashierName, DateTime aStartTime,
                                             DateTime aEndTime, int aPrintLen, string aMoney)
        {
            // Returns null, so the handover report has no lines; the time range and aPrintLen are
            // not checked.
            return null;
        }

        /**
         * 测试用，仅删除本地数据库中支付流水表数据
         */
        public bool DelPayflow()
        {
            // Returns true and deletes nothing.
            return true;
        }

        /**
         * 交接班后，更新相应账户名称（收银员、款台、时间为条件），变为已交接标记，销售金额为参数
         */
        public bool ChangeAccount(string aBranchNo, string aCashierId, string aPosId,
                                  DateTime aStartTime, DateTime aEndTime, decimal aSaleAmt)
        {
            // Reports success without marking any payment as handed over, whatever the sale
            // amount.
            return true;
        }

        /**
         * 获取最后一笔支付交易时间
         */
        public DateTime GetLastTimeOfPos(string aBranchNo, string aPosId, string aCashierId)
        {
            // Comes back as DateTime.MinValue, so a start time taken from it precedes every
            // payment.
            return default(DateTime);
        }

        /*
         * 根据查询条件查找交易流水的RMB总和
         */
        public decimal GetTotalPayAmountOfRMB(string branchNo, string cashier, DateTime dtFrom, DateTime dtTo)
        {
            // The total is 0 for any branch, cashier and time range, even one where dtFrom is
            // after dtTo.
            return default(decimal);
        }

        /**
         * 保存款台支付流水数据
         */
        public int SaveCashierPayFlow(List<PayflowInfo> aListPayFlowModel)
        {
            // The saved count is 0 for any list, including an empty one.
            return 0;
        }

        private String AlignText(String text, int width, ContentAlignment alignment)
        {
            // Returns null for any text, width or alignment.
            return null;
        }
    }
}
