/*
 * Shared cashier helpers. They merge print lines, name and check operator rights (asking for
 * supervisor approval when a right is missing), hand out ticket flow numbers and mask member card
 * numbers. The flow number is cached in mFlowNo: GetFlowNo works it out once and returns it until
 * SetFlowNo clears it after a ticket.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// POS公用函数
    /// </summary>
    public static class PosUtil
    {
        public static readonly string CLASS_NAME = "PosUtil";

        /// <summary>
        /// 当前小票流水号（null时从销售库重新取得）
        /// </summary>
        private static string mFlowNo;

        #region 临时单据打印

        /// <summary>
        /// 临时单据打印
        /// </summary>
        /// <param name="aListPrintString"></param>
        /// <param name="aListAdd"></param>
        /// <returns></returns>
        public static List<PrintString> AddListPrt(List<PrintString> aListPrintString, List<PrintString> aListAdd) 
        {
            // A null target is replaced with a new list. Otherwise the caller's list is changed in
            // place and returned.
            if (aListPrintString == null)
            {
                aListPrintString = new List<PrintString>();
            }
            if (aListAdd != null)
            {
                aListPrintString.AddRange(aListAdd);
            }
            return aListPrintString;
        }
        #endregion

        /// <summary>
        /// 取得权限名
        /// </summary>
        /// <param name="aOperAuth"></param>
        /// <returns></returns>
        public static string GetOperAuthName(OperAuth aOperAuth) 
        {
            switch (aOperAuth)
            {
                case OperAuth.Return: return "退货";
                case OperAuth.ItemSend: return "赠送";
                case OperAuth.SingleDiscount: return "单品折扣";
                case OperAuth.AllDiscount: return "整单折扣";
                case OperAuth.VipQuery: return "会员查询";
                case OperAuth.AllDelete: return "整单作废";
                case OperAuth.Account: return "对账";
                case OperAuth.HungBill: return "挂单";
                case OperAuth.SingleDelete: return "单品删除";
                case OperAuth.SinglePrice: return "单品改价";
                case OperAuth.BillQuery: return "单据查询";
                case OperAuth.OpenDraw: return "开钱箱";
                case OperAuth.SysSetting: return "系统设置";
                case OperAuth.LocalStockQuery: return "本地库存查询";
                case OperAuth.OtherStockQuery: return "其他库存查询";
                case OperAuth.ItemQuery: return "商品查询";
                case OperAuth.HungAccount: return "挂账";
                case OperAuth.RePrint: return "重打小票";
                case OperAuth.ReduceQty: return "减少数量";
                case OperAuth.ItemChange: return "换货";
            }
            // Rights not listed fall back to the enum member's name.
            return aOperAuth.ToString();
        }

        /// <summary>
        /// 操作员是否有该权限：cash_grant 第(int)aOperAuth位为'1'
        /// </summary>
        public static bool HasOperAuth(OperatorInfo aOperInfo, OperAuth aOperAuth)
        {
            string lGrant = aOperInfo == null ? null : aOperInfo.cash_grant;
            int lIndex = (int)aOperAuth;
            // For example, with cash_grant "0101", a right whose numeric value is 1 is granted,
            // one with value 2 is not, and one with value 4 is not because the string has only
            // four characters.
            return lGrant != null && lGrant.Length > lIndex && lGrant[lIndex] == '1';
        }

        /// <summary>
        /// 检查操作员权限
        /// </summary>
        /// <param name="aOperInfo">操作员信息</param>
        /// <param name="aOperAuth">授权类型</param>
        /// <returns></returns>
        public static bool CheckOperAuth(ref OperatorInfo aOperInfo, OperAuth aOperAuth)
        {
            if (HasOperAuth(aOperInfo, aOperAuth))
            {
                return true;
            }
            //没有权限时请主管授权
            using (FormAccessAuth lForm = new FormAccessAuth(aOperAuth))
            {
                // When the dialog is cancelled or no operator comes back, the result is false and
                // aOperInfo is left as it was.
                if (lForm.ShowDialog() != DialogResult.OK || lForm.RetOperator == null)
                {
                    return false;
                }
                // The ref argument now points to the authorizing supervisor, so the caller's later
                // actions and the log below name that operator.
                aOperInfo = lForm.RetOperator;
            }
            LhLog.Info(LogType.BllLog, CLASS_NAME, GetOperAuthName(aOperAuth) + " authorized by " + aOperInfo.oper_id);
            return true;
        }
        /// <summary>
        /// 获取小票流水号
        /// </summary>
        /// <returns></returns>
        public static string GetFlowNo()
        {
            // Worked out once per ticket; repeated calls return the same number until SetFlowNo
            // clears it.
            if (mFlowNo == null)
            {
                //流水号：收银机号 + 日期(yyMMdd) + 4位序号
                string lPrefix = PosInit.mPosId + DateTime.Now.ToString("yyMMdd");
                string lMax = new SaleBillBLL().GetSaleFlowMaxFlowNo(PosInit.mBranchNo, PosInit.mPosId);
                int lSeq = 0;
                // A missing maximum, or one from another day or terminal, leaves lSeq at 0, so
                // numbering starts at 0001. A suffix that is not a number also resets it to 0.
                if (!string.IsNullOrEmpty(lMax) && lMax.StartsWith(lPrefix))
                {
                    int.TryParse(lMax.Substring(lPrefix.Length), out lSeq);
                }
                //非销售收款只有付款流水：跳过付款流水已用的号
                do
                {
                    // For prefix P and a highest sale number P0007, P0008 is tried first, then
                    // P0009 if a payment flow already uses P0008. Past 9999 the format gives five
                    // digits.
                    mFlowNo = lPrefix + (++lSeq).ToString("0000");
                } while (DBManage.LocalDal.PayFlow_GetCountOfFlowNo(PosInit.mBranchNo, mFlowNo) > 0);
            }
            return mFlowNo;
        }

        /// <summary>
        /// 流水号增加
        /// </summary>
        /// <returns></returns>
        public static bool SetFlowNo()
        {
            //下次重新从销售库取得最大流水号
            mFlowNo = null;
            // Clearing the cache makes the next GetFlowNo query the sale database again, which is
            // how the number advances once the ticket is saved.
            return true;
        }

        /// <summary>
        /// 显示会员卡号
        /// </summary>
        /// <param name="aVipNo"></param>
        /// <param name="aHideSetting"></param>
        /// <returns></returns>
        public static string GetHideVipNo(string aVipNo, string aHideSetting)
        {
            //aHideSetting: 保留前几位,后几位（如"3,2"），默认保留前3后2
            if (string.IsNullOrEmpty(aVipNo))
            {
                // Null or empty card numbers are returned unchanged.
                return aVipNo;
            }
            int lHead = 3;
            int lTail = 2;
            if (!string.IsNullOrEmpty(aHideSetting))
            {
                string[] lParts = aHideSetting.Split(',');
                // An unparsable part becomes 0, so "x,2" keeps no leading digits.
                int.TryParse(lParts[0], out lHead);
                if (lParts.Length > 1)
                {
                    int.TryParse(lParts[1], out lTail);
                }
            }
            // Nothing is hidden when the kept parts cover the whole number, e.g. a 5-digit number
            // with "3,2".
            if (lHead + lTail >= aVipNo.Length)
            {
                return aVipNo;
            }
            // For "6228123456" with "3,2": 3 kept, 5 stars, 2 kept, giving "622*****56".
            return aVipNo.Substring(0, lHead) + new string('*', aVipNo.Length - lHead - lTail) + aVipNo.Substring(aVipNo.Length - lTail);
        }

        #region 在客显屏上显示随机金额广告信息

        /// <summary>
        /// 在客显屏上显示随机金额
        /// </summary>
        public static void ShowRandAmtOnCustDisplay()
        {
        }
        #endregion       
    }
}
