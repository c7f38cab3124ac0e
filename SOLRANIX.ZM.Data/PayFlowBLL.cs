/*
 * Builds the shift-handover report text and keeps cashier payment records and handover marks in
 * the local database. GetAccountReport lays out fixed-width lines with AlignText and
 * GetShowLength, which count characters above 0x7F as two columns, so mixed Chinese and ASCII text
 * lines up in aPrintLen columns. It also sums the payment rows, negating returns.
 * SaveCashierPayFlow copies each payment record into a cashier payment record by matching property
 * names and types.
 */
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
            // 交接班单：机构、款台、收银员、时间段，各付款方式的笔数、金额，合计
            List<String> rList = new List<String>();
            // Every line is measured against aPrintLen display columns, and the separator is
            // aPrintLen dashes.
            string tLine = new String('-', aPrintLen);
            rList.Add(AlignText("交接班报表", aPrintLen, ContentAlignment.MiddleCenter));
            rList.Add(tLine);
            rList.Add("机构: " + aBranchNo + " " + aBranchName);
            rList.Add("款台: " + aPosId);
            rList.Add("收银员: " + aCashierId + " " + aCashierName);
            rList.Add("开始: " + aStartTime.ToString("yyyy-MM-dd HH:mm:ss"));
            rList.Add("结束: " + aEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            rList.Add(tLine);
            decimal tTotal = 0;
            // Each row carries a payment way and a sale way, with their count and amount in
            // pay_count and pay_amount.
            System.Data.DataTable tDT = DBManage.LocalDal.CashierPayflow_GetAccount(aBranchNo, aCashierId, aStartTime, aEndTime);
            foreach (System.Data.DataRow tDR in tDT.Rows)
            {
                decimal tAmount = Convert.ToDecimal(tDR["pay_amount"]);
                //退货从合计中减去
                if (tDR["sell_way"].ToString() == ((char)PosSaleWay.Return).ToString())
                {
                    tAmount = -tAmount;
                }
                // Example: a sale row of 100.00 and a return row of 30.00 give a total of 70.00,
                // and the return line prints as -30.00.
                tTotal += tAmount;
                string tName = tDR["pay_way"] + "(" + tDR["sell_way"] + ") x" + tDR["pay_count"];
                // The amount is right-aligned in the columns left after the name. If the name
                // already fills aPrintLen, the amount is appended with no padding.
                rList.Add(tName + AlignText(tAmount.ToString("0.00"), aPrintLen - GetShowLength(tName), ContentAlignment.MiddleRight));
            }
            rList.Add(tLine);
            // The label is two wide characters, four columns, hence aPrintLen - 4. aMoney is
            // prefixed to the total as given.
            rList.Add("合计" + AlignText(aMoney + tTotal.ToString("0.00"), aPrintLen - 4, ContentAlignment.MiddleRight));
            return rList;
        }

        /**
         * 测试用，仅删除本地数据库中支付流水表数据
         */
        public bool DelPayflow()
        {
            return DBManage.LocalDal.CashierPayflow_Delete();
        }

        /**
         * 交接班后，更新相应账户名称（收银员、款台、时间为条件），变为已交接标记，销售金额为参数
         */
        public bool ChangeAccount(string aBranchNo, string aCashierId, string aPosId,
                                  DateTime aStartTime, DateTime aEndTime, decimal aSaleAmt)
        {
            return DBManage.LocalDal.PosAccount_Report(aBranchNo, aCashierId, aPosId, aStartTime, aEndTime, aSaleAmt);
        }

        /**
         * 获取最后一笔支付交易时间
         */
        public DateTime GetLastTimeOfPos(string aBranchNo, string aPosId, string aCashierId)
        {
            // 没有支付流水时为今天零点
            DateTime? tEndTime = DBManage.LocalDal.CashierPayflow_GetLocalEndtime();
            return tEndTime ?? DateTime.Today;
        }

        /**
         * 获取最后交接班时间（交接班报表的开始时间）
         */
        public DateTime GetLastAccountTime(string aBranchNo, string aPosId, string aCashierId)
        {
            return DBManage.LocalDal.PosAccount_GetLastTime(aBranchNo, aCashierId, aPosId);
        }

        /*
         * 根据查询条件查找交易流水的RMB总和
         */
        public decimal GetTotalPayAmountOfRMB(string branchNo, string cashier, DateTime dtFrom, DateTime dtTo)
        {
            // The payment way code is fixed to "RMB" for this sum.
            return DBManage.LocalDal.CashierPayflow_GetTotalPayAmountOfRMB(branchNo, cashier, "RMB", dtFrom, dtTo);
        }

        /**
         * 保存款台支付流水数据
         */
        public int SaveCashierPayFlow(List<PayflowInfo> aListPayFlowModel)
        {
            // 支付流水的同名字段转为款台支付流水
            List<CashierPayflowInfo> tList = new List<CashierPayflowInfo>();
            // A null list throws; an empty list sends an empty list to the data layer.
            foreach (PayflowInfo o in aListPayFlowModel)
            {
                CashierPayflowInfo t = new CashierPayflowInfo();
                foreach (System.Reflection.PropertyInfo p in typeof(CashierPayflowInfo).GetProperties())
                {
                    System.Reflection.PropertyInfo q = typeof(PayflowInfo).GetProperty(p.Name);
                    // A property is copied only when it exists on both types with the same name
                    // and the exact same type, and the target is writable; all others keep their
                    // defaults.
                    if (q != null && p.CanWrite && q.PropertyType == p.PropertyType)
                    {
                        p.SetValue(t, q.GetValue(o, null), null);
                    }
                }
                //款台收款为实收金额（现金不含找零）
                t.pay_amount = o.convert_amt;
                tList.Add(t);
            }
            return DBManage.LocalDal.CashierPayflow_Add(tList);
        }

        /// <summary>
        /// 显示宽度（汉字占2）
        /// </summary>
        private static int GetShowLength(String text)
        {
            int rLen = 0;
            foreach (char c in text)
            {
                // Example: two Chinese characters followed by "x2" measure 2 + 2 + 1 + 1 = 6
                // columns.
                rLen += c > 0x7F ? 2 : 1;
            }
            return rLen;
        }

        /// <summary>
        /// Pads text with spaces to width display columns, counting wide characters as two.
        /// </summary>
        private String AlignText(String text, int width, ContentAlignment alignment)
        {
            // 按显示宽度（汉字占2）补空格
            int tPad = width - GetShowLength(text);
            // Nothing is truncated: text as wide as width or wider comes back whole.
            if (tPad <= 0)
            {
                return text;
            }
            switch (alignment)
            {
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                case ContentAlignment.BottomRight:
                    return new String(' ', tPad) + text;
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.TopCenter:
                case ContentAlignment.BottomCenter:
                    // Centering puts the smaller half on the left, so a padding of 5 gives 2
                    // spaces before and 3 after.
                    return new String(' ', tPad / 2) + text + new String(' ', tPad - tPad / 2);
                default:
                    // Every other alignment, including the left ones, pads on the right.
                    return text + new String(' ', tPad);
            }
        }
    }
}
