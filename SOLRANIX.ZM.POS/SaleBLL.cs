using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.Marketing;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// Sale-screen operations for the shared current bill SaleBillBLL.mCurSaleBillInfo; dispose it
    /// so the bill, barcode and deposit helpers are released.
    /// </summary>
    public class SaleBLL : IDisposable
    {
        public static readonly string CLASS_NAME = "SaleBLL";
        /// <summary>
        /// Parses scale barcodes. The ZZ constructor creates it for aType 1; otherwise
        /// NormalizeBarcodeByDict creates it on first use.
        /// </summary>
        private FreshBarcodeUtil mFreshBarcodeUtil;
        /// <summary>
        /// Created on first use by DoQueryCust or DepositRefund and released in Dispose.
        /// </summary>
        private DepositBLL mDepositBLL = null;
        private FormMain mfrmMain;
        private FormZZPos mfrmZZ;
        private ItemBLL mItemBLL = null;
        private CurSaleFlowBLL mCurSaleFlowBLL = null;
        private MarketingBLL mMarketingBLL = null;
        private VipBLL mVipBLL = null;
        private SaleBillBLL mSaleBillBLL = null;
        
        /// <summary>
        /// mBarcode, mFreshQty and mFreshAmt hold one item entry's working values. AddItemByCode
        /// resets them at its start, and NormalizeBarcodeByDict fills them from a scale barcode.
        /// </summary>
        private string mBarcode = "";       //当前行的条码
        private decimal mFreshQty = 0;      //鲜食条码里的重量/数量
        private decimal mFreshAmt = 0;      //鲜食条码里的金额
        /// <summary>
        /// 是否有现金
        /// </summary>
        public bool mHaveCash = false;  

        /// <summary>
        /// 调用构造器
        /// </summary>
        /// <param name="frmMain"></param>
        public SaleBLL(FormMain frmMain)
        {
            // Main-form mode: the ZZ form is null, so ShowMessage and RefreshSaleList go to the
            // main form.
            mfrmMain = frmMain;
            mfrmZZ = null;
            // The item, sale-flow and marketing helpers all share the one static current bill, so
            // a change made through any of them is seen by the others.
            mItemBLL = new ItemBLL(SaleBillBLL.mCurSaleBillInfo);
            mCurSaleFlowBLL = new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo);
            mMarketingBLL = new MarketingBLL(SaleBillBLL.mCurSaleBillInfo); //促销类
            // Created for every instance, since member lookups here (current member type,
            // switching to member mode, queries) do not depend on the bill already having a
            // member.
            mVipBLL = new VipBLL();
            // When promotions are not checked locally, the marketing helper calls the web service
            // every time; otherwise it reads local data.
            if (GlobalInfo.sysPara.isCheckActivityInLocal == false)
            {
                mMarketingBLL.mInvokeNetEnum = MarketingBLL.InvokeNetEnum.EveryInvokWebService;
            }
            else
            {
                mMarketingBLL.mInvokeNetEnum = MarketingBLL.InvokeNetEnum.OpenLocalInfo;            
            }

            // Used for recalling hung bills, refund lookups and bill queries, and released in
            // Dispose.
            mSaleBillBLL = new SaleBillBLL();
        }

        /// <summary>
        /// 条码秤，正正小票机使用
        /// </summary>
        public SaleBLL(FormZZPos frmZZ, int aType)
        {
            // Used for barcode scales and the ZZ receipt printer; mfrmMain stays null, so code
            // must not rely on the main form in this mode.
            mfrmZZ = frmZZ;
            mfrmMain = null;
            mItemBLL = new ItemBLL(SaleBillBLL.mCurSaleBillInfo);
            mCurSaleFlowBLL = new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo);
            mMarketingBLL = new MarketingBLL(SaleBillBLL.mCurSaleBillInfo); //促销类
            mVipBLL = new VipBLL();
            mSaleBillBLL = new SaleBillBLL();
            if (GlobalInfo.sysPara.isCheckActivityInLocal == false)
            {
                mMarketingBLL.mInvokeNetEnum = MarketingBLL.InvokeNetEnum.EveryInvokWebService;
            }
            else
            {
                mMarketingBLL.mInvokeNetEnum = MarketingBLL.InvokeNetEnum.OpenLocalInfo;
            }
            // Only aType 1 creates the fresh-barcode helper; for any other value it stays null and
            // Dispose skips it.
            if (aType == 1)
            {
                mFreshBarcodeUtil = new FreshBarcodeUtil();
            }
            else 
            {
                mFreshBarcodeUtil = null;
  
            }
        }

        /// <summary>
        /// Each helper is checked for null first because mFreshBarcodeUtil depends on aType and
        /// mDepositBLL is never created in the constructors.
        /// </summary>
        public void Dispose()
        {
            if (mSaleBillBLL != null)
            {
                mSaleBillBLL.Dispose();
            }

            if (mFreshBarcodeUtil != null)
            {
                mFreshBarcodeUtil.Dispose();
            }

            if (mDepositBLL != null)
            {
                mDepositBLL.Dispose();
            }
           
        }

        /// <summary>
        /// 是否有挂单
        /// </summary>
        /// <returns></returns>
        public bool haveHangBill()
        {
            // True when the hung-bill store holds at least one bill.
            return new SaleBillHangBLL().GetTotalCount() > 0;
        }

        /// <summary>
        /// 活动判断、显示入口
        /// </summary>
        /// <returns></returns>
        public bool DoMarketingBeforeTOT(List<SaleFlowInfo> aListSaleFlow)
        {
            // The member type selects which promotion plans apply; it is empty for non-members.
            string lVipType = GetCurVipType();
            bool lIsSource = MarketingConfig.pos_cx_ma_source;
            bool lIsSpec = MarketingConfig.pos_cx_ma_sepcitem;
            //结账促销重算
            foreach (SaleFlowInfo lSaleFlow in aListSaleFlow)
            {
                // Lines that already carry a checkout plan are rolled back first, so running this
                // again before another checkout attempt does not stack checkout promotions.
                if (lSaleFlow.TotPlan != null)
                {
                    MarketingManage.PMERollBack(null, null, null, null, lSaleFlow);
                }
            }
            // Statistics are built once, after the rollback: for the whole bill and per class,
            // brand and item. Plans are then fetched for the class, brand and item numbers
            // present.
            MarketingStatInfo lAllStat = MarketingManage.GetAllStatInfo(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lClsStat = MarketingManage.GetClsStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lBrandStat = MarketingManage.GetBrandStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lItemStat = MarketingManage.GetItemStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            foreach (PlanMasterInfo lPlan in mMarketingBLL.GetPlanMasterList2(GlobalInfo.DefaultBranch.BranchNo, lVipType, "1",
                MarketingManage.GetStatNoList(lClsStat), MarketingManage.GetStatNoList(lBrandStat), MarketingManage.GetStatNoList(lItemStat)))
            {
                // Each plan is applied in the order returned, all against the statistics built
                // before the loop.
                MarketingManage.ActionCheckout(aListSaleFlow, lAllStat, lClsStat, lBrandStat, null, lPlan);
            }
            // Always returns true.
            return true;
        }

        /// <summary>
        /// 按当前行所在的促销方案重算单品促销
        /// </summary>
        private void DoMarketingItemAdd(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aSaleflow)
        {
            string lVipType = GetCurVipType();
            bool lIsSource = MarketingConfig.pos_cx_ma_source;
            bool lIsSpec = MarketingConfig.pos_cx_ma_sepcitem;
            MarketingStatInfo lAllStat = MarketingManage.GetAllStatInfo(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lClsStat = MarketingManage.GetClsStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lBrandStat = MarketingManage.GetBrandStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            MarketingStatInfo lItemStat = MarketingManage.GetItemStatInfo(aListSaleFlow, aSaleflow.item_no, lIsSource, lIsSpec);
            // Unlike the checkout pass, only plans matching this line's class, brand or item are
            // fetched, and the item statistics cover this item only.
            foreach (PlanMasterInfo lPlan in mMarketingBLL.GetPlanMasterList(GlobalInfo.DefaultBranch.BranchNo, lVipType, "1", aSaleflow.item_clsno, aSaleflow.item_brand, aSaleflow.item_no))
            {
                MarketingManage.ActionItemAdd(aListSaleFlow, lAllStat, lClsStat, lBrandStat, lItemStat, aSaleflow, lPlan);
            }
        }

        /// <summary>
        /// 当前会员的类别，非会员为""
        /// </summary>
        private string GetCurVipType()
        {
            string lVipCode = SaleBillBLL.mCurSaleBillInfo.Vip_Code;
            // "000000" counts as no member, the same as in PayBLL's constructor.
            if (string.IsNullOrEmpty(lVipCode) || lVipCode == "000000")
            {
                return "";
            }
            VipInfo lVip = mVipBLL.GetModelByCardId(lVipCode);
            // A card that is not found also gives "", so the bill is priced as for a non-member.
            return lVip == null ? "" : lVip.card_type;
        }

        /// <summary>
        /// 门店串货检查
        /// </summary>
        /// <returns></returns>
        public bool DoCheckAccount()
        {
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.Account))
            {
                return false;
            }
            //交班对账：本收银员上次交班到最后一笔支付的收款
            PayFlowBLL lPayFlowBLL = new PayFlowBLL();
            OperatorInfo lCashier = AppInfo.GetOperator(AppInfo.strOperId);
            // The period runs from this cashier's last handover on this POS to their latest
            // payment, and lCash is the RMB total within it.
            DateTime lStart = lPayFlowBLL.GetLastAccountTime(PosInit.mBranchNo, PosInit.mPosId, AppInfo.strOperId);
            DateTime lEnd = lPayFlowBLL.GetLastTimeOfPos(PosInit.mBranchNo, PosInit.mPosId, AppInfo.strOperId);
            decimal lCash = lPayFlowBLL.GetTotalPayAmountOfRMB(PosInit.mBranchNo, AppInfo.strOperId, lStart, lEnd);
            List<string> lLines = lPayFlowBLL.GetAccountReport(PosInit.mBranchNo, GlobalInfo.DefaultBranch.BranchName, PosInit.mPosId,
                AppInfo.strOperId, lCashier == null ? "" : lCashier.oper_name, lStart, lEnd, 32, "");
            // A null or empty report means there is nothing to hand over.
            if (lLines == null || lLines.Count == 0)
            {
                ShowMessage("没有收款记录");
                return false;
            }
            // The whole report is shown for confirmation, and only Yes records the handover.
            if (MessageBox.Show(mfrmMain, string.Join(Environment.NewLine, lLines.ToArray()) + Environment.NewLine + Environment.NewLine + "确认交班？",
                "对账", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            // The handover is recorded before the report is printed, and the print result is not
            // used.
            lPayFlowBLL.ChangeAccount(PosInit.mBranchNo, AppInfo.strOperId, PosInit.mPosId, lStart, lEnd, lCash);
            // Printing follows the same switch as receipts and needs a configured printer.
            if (PayBLL.mPrintTicket && DeviceCtrl.mPrinter != null)
            {
                List<PrintString> lPrint = new List<PrintString>();
                foreach (string lLine in lLines)
                {
                    lPrint.Add(new PrintString(lLine));
                }
                DeviceCtrl.mPrinter.PrintOut(DeviceCtrl.mPrinterPort, lPrint);
            }
            ShowMessage("交班完成");
            return true;
        }

        /// <summary>
        /// 修改操作员密码
        /// </summary>
        /// <returns></returns>
        public bool DoModifyOperPwd()
        {
            using (FormModifyPwd lForm = new FormModifyPwd(AppInfo.strOperId))
            {
                // Only the dialog's OK result is used here.
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
            }
            ShowMessage("密码已修改");
            return true;
        }

        /// <summary>
        /// 序列号检查与导入
        /// </summary>
        /// <returns></returns>
        public bool DoCheckSeirals()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            // Needs the main form, because the selected row and the input box supply the line and
            // the serial number.
            int lIndex = mfrmMain.CurRowIndex;
            if (lIndex < 0 || lIndex >= lList.Count)
            {
                ShowMessage("请选择商品");
                return false;
            }
            if (!SetSerialsNo(lList[lIndex], mfrmMain.InputText.Trim()))
            {
                return false;
            }
            // The bill is saved and the input cleared only after the serial number passed the
            // checks.
            SaveCurSale();
            mfrmMain.InputText = "";
            mfrmMain.RefreshSaleList();
            ShowMessage("序列号[" + lList[lIndex].serials_no + "]已录入");
            return true;
        }

        /// <summary>
        /// 检查序列号（不能为空、本单不能重复）并记入商品行
        /// </summary>
        private bool SetSerialsNo(SaleFlowInfo aRow, string aSerialsNo)
        {
            // Callers trim the input first, so input made only of spaces is also refused here.
            if (aSerialsNo == "")
            {
                ShowMessage("请输入序列号");
                return false;
            }
            // The duplicate check skips the line itself, so entering the same serial again on the
            // same line is allowed. Serial numbers are compared exactly and case-sensitively.
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Exists(r => r != aRow && r.serials_no == aSerialsNo))
            {
                ShowMessage("序列号[" + aSerialsNo + "]重复");
                return false;
            }
            aRow.serials_no = aSerialsNo;
            return true;
        }

        /// <summary>
        /// 打印开关
        /// </summary>
        /// <returns></returns>
        public bool DoSwitchTicketPrint()
        {
            // This static flag is shared with PayBLL, so it affects every later receipt and
            // handover printout until it is switched again. A new run of the program starts with
            // it on.
            PayBLL.mPrintTicket = !PayBLL.mPrintTicket;
            ShowMessage(PayBLL.mPrintTicket ? "小票打印已打开" : "小票打印已关闭");
            return true;
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        /// <returns></returns>
        public bool DoSysSetting()
        {
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.SysSetting))
            {
                return false;
            }
            // The settings dialog's result is not used; true is returned once it closes.
            using (SOLRANIX.ZM.Setting.FormSetting lForm = new SOLRANIX.ZM.Setting.FormSetting())
            {
                lForm.ShowDialog(mfrmMain);
            }
            return true;
        }

        /// <summary>
        /// 从当前销售单里作废一个商品
        /// </summary>
        public void DoDelItemFromSaleList()
        {
            // Needs the main form for the selected row.
            DelItemAt(mfrmMain.CurRowIndex);
        }

        /// <summary>
        /// 作废第aIndex行（0开始），需要单品删除权限
        /// </summary>
        private void DelItemAt(int aIndex)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (aIndex < 0 || aIndex >= lList.Count)
            {
                ShowMessage("请选择要删除的商品");
                return;
            }
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.SingleDelete))
            {
                return;
            }
            // Deleting removes the whole quantity: DecSaleQtyInPLU brings it to 0, which takes the
            // line out of the bill and renumbers the rest.
            DecSaleQtyInPLU(lList, lList[aIndex], lList[aIndex].sale_qnty);
            // The recovery copy is rewritten after the removal, or deleted if the bill is now
            // empty.
            SaveCurSale();
            RefreshSaleList();
        }

        /// <summary>
        /// 刷新当前销售界面
        /// </summary>
        private void RefreshSaleList()
        {
            if (mfrmMain != null)
            {
                mfrmMain.RefreshSaleList();
            }
            else if (mfrmZZ != null)
            {
                mfrmZZ.RefreshSaleList();
            }
        }

        /// <summary>
        /// 断电恢复：有上次未结算的销售时询问是否恢复，不恢复时删除
        /// </summary>
        public void RestoreCurSale()
        {
            List<SaleFlowInfo> lLast = mCurSaleFlowBLL.GetLastSaleFlowList();
            // Offered only when the recovery store has lines and the current bill is still empty,
            // so stored lines never mix with a bill in progress.
            if (lLast != null && lLast.Count > 0 && SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count == 0)
            {
                // The question box is owned by whichever form is set, with the main form first.
                Form lOwner = mfrmMain != null ? (Form)mfrmMain : mfrmZZ;
                if (MessageBox.Show(lOwner, "有上次未结算的销售，是否恢复？", AppInfo.AppName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Only the lines are restored; Vip_Code and Sale_Man are not set here.
                    SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.AddRange(lLast);
                }
                else
                {
                    // Declining deletes the stored copy, so the question is not asked again.
                    mCurSaleFlowBLL.DeleteCurSaleFrow();
                }
            }
        }

        /// <summary>
        /// 保存当前销售（断电恢复用），单据为空时删除
        /// </summary>
        private void SaveCurSale()
        {
            // An empty bill clears the store instead of saving an empty list, so RestoreCurSale
            // finds nothing to offer.
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count == 0)
            {
                mCurSaleFlowBLL.DeleteCurSaleFrow();
            }
            else
            {
                mCurSaleFlowBLL.SaveCurSaleRow(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            }
        }

        /// <summary>
        /// 从当前销售单里作废一个商品
        /// </summary>
        /// <param name="aIndex">0开始的Index</param>
        public void ZZ_DoDelItemFromSaleList(int aIndex)
        {
            // Same as the main-form delete, with the index supplied by the ZZ screen; the range
            // check, permission check and messages are shared.
            DelItemAt(aIndex);
        }

        /// <summary>
        /// 查客户
        /// </summary>
        /// <returns></returns>
        public bool DoQueryCust()
        {
            SaleSpeInfo lCust;
            using (FormCustInfo lForm = new FormCustInfo())
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
                lCust = lForm.RetSaleSpeInfo;
            }
            //按电话查，没有电话时按名称查（模糊）
            if (mDepositBLL == null)
            {
                mDepositBLL = new DepositBLL();
            }
            // Searches by phone number when one was entered, otherwise by name.
            List<SaleCustTmpInfo> lList = mDepositBLL.GetModelListFromDataTable(
                mDepositBLL.GetDataTable(lCust.cust_tel != "" ? lCust.cust_tel : lCust.cust_name, true));
            if (lList.Count == 0)
            {
                ShowMessage("没有找到客户");
                return false;
            }
            // Only the first match is shown, with the number of matches when there is more than
            // one.
            SaleCustTmpInfo lInfo = lList[0];
            ShowMessage("客户:" + lInfo.cust_name + " " + lInfo.cust_man + " 电话:" + lInfo.cust_tel + " 地址:" + lInfo.cust_addr
                + (lList.Count > 1 ? " (共" + lList.Count + "个)" : ""));
            return true;
        }

        /// <summary>
        /// 返券
        /// </summary>
        /// <returns></returns>
        public bool DoRebate()
        {
            //会员返得的购物券抵扣本单
            return InputShoppingCoupon();
        }

        /// <summary>
        /// 预付款退款功能
        /// </summary>
        /// <returns></returns>
        public bool DoDepositRefund()
        {
            string lSheetNo;
            using (FormGetDepositSheetNo lForm = new FormGetDepositSheetNo())
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
                lSheetNo = lForm.RetSheetNo;
            }
            // The sheet number comes from the dialog unchanged; DepositRefund checks whether it
            // exists.
            return DepositRefund(lSheetNo);
        }

        /// <summary>
        /// 按订金单号退还已付订金（原付款方式），订金单记为退货(3)
        /// </summary>
        /// <param name="aSheetNo">订金单号</param>
        /// <returns></returns>
        public bool DepositRefund(string aSheetNo)
        {
            if (mDepositBLL == null)
            {
                mDepositBLL = new DepositBLL();
            }
            // The deposit is looked up in the default branch.
            SaleSpeInfo lSSI = mDepositBLL.GetSaleSpeModel(aSheetNo, GlobalInfo.DefaultBranch.BranchNo, "");
            if (lSSI == null)
            {
                ShowMessage("订金单[" + aSheetNo + "]不存在");
                return false;
            }
            // "3" is the flag this method sets after a refund. A deposit with nothing paid is
            // refused the same way, and "2" is refused with its own message.
            if (lSSI.pay_flag == "3" || (lSSI.payed_amt ?? 0) <= 0)
            {
                ShowMessage("订金单[" + aSheetNo + "]已退款");
                return false;
            }
            if (lSSI.pay_flag == "2")
            {
                ShowMessage("订金单[" + aSheetNo + "]已使用");
                return false;
            }
            // The refund goes back by the deposit's recorded method. If that method can no longer
            // be found, it falls back to cash.
            PayWayInfo lPayWay = new PayWayBLL().GetModelByPayWay(lSSI.pay_way);
            PayflowInfo lPay = new PayflowInfo();
            lPay.pay_way = lPayWay == null ? FormCheckOut.COIN_RMB : lPayWay.pay_way;
            lPay.pay_name = lPayWay == null ? "现金" : lPayWay.pay_name;
            lPay.coin_no = FormCheckOut.COIN_RMB;
            lPay.coin_rate = 1;
            // The whole paid amount is refunded as one negative payment, so a payed_amt of 300
            // gives a pay_amount of -300.
            lPay.pay_amount = -(lSSI.payed_amt ?? 0);
            lPay.convert_amt = lPay.pay_amount;
            // A negative pay_amt makes SaveDeposit add it to payed_amt (300 + -300 = 0), mark the
            // payments as returns and log a refund. The "3" set next stays, because SaveDeposit
            // changes pay_flag only for positive amounts.
            lSSI.pay_amt = lPay.pay_amount;
            lSSI.pay_flag = "3";
            // The drawer opens only for a cash refund. A PayBLL on the main form is enough here,
            // since SaveDeposit uses no form.
            if (new PayBLL(mfrmMain, null).SaveDeposit(lSSI, new List<PayflowInfo> { lPay }, lPay.pay_way == FormCheckOut.COIN_RMB) == null)
            {
                ShowMessage("退订金失败");
                return false;
            }
            ShowMessage("订金单 " + aSheetNo + " 退订金 " + (-lPay.pay_amount).ToString("0.00"));
            return true;
        }

        /// <summary>
        /// 输入营业员工号
        /// </summary>
        /// <returns></returns>
        public bool DoInputSaler()
        {
            using (FormCashierInput lForm = new FormCashierInput())
            {
                // A null salesman from the dialog counts as cancelled.
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK || lForm.RetSaleMan == null)
                {
                    return false;
                }
                //之后录入的商品都记这个营业员
                SaleBillBLL.mCurSaleBillInfo.Sale_Man = lForm.RetSaleMan.sale_id;
                // Lines added from now on take this salesman in AddItemByCode; lines already on
                // the bill keep theirs.
                ShowMessage("营业员: " + lForm.RetSaleMan.sale_id + " " + lForm.RetSaleMan.sale_name);
            }
            return true;
        }

        /// <summary>
        /// 预付款(收银台收款)
        /// </summary>
        /// <returns></returns>
        public bool DoDepositReceive()
        {
            SaleSpeInfo lSSI;
            using (FormDeposit lForm = new FormDeposit("0"))
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
                lSSI = lForm.RetSSI;
            }
            // The deposit record from the dialog goes straight to payment.
            return DepositCheckOut(lSSI);
        }

        /// <summary>
        /// 订金结算：付清后订金单保存（新单取新单号）
        /// </summary>
        private bool DepositCheckOut(SaleSpeInfo aSSI)
        {
            // The checkout form receives the deposit record itself, so whatever it fills in, such
            // as the sheet number, is visible here.
            using (FormCheckOut lForm = new FormCheckOut(mfrmMain, aSSI))
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
                // Only an OK result counts as success; the sheet number and change shown come from
                // the form.
                ShowMessage("订金单 " + lForm.RetFlowNo + " 收订金 " + (aSSI.pay_amt ?? 0).ToString("0.00") + "，找零 " + lForm.RetChange.ToString("0.00"));
            }
            return true;
        }

        /// <summary>
        /// 非销售收款
        /// </summary>
        /// <returns></returns>
        public bool DoNotSalesIncome()
        {
            // The current bill must be empty, because the income is saved as a bill without lines
            // through the normal checkout save.
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count > 0)
            {
                ShowMessage("请先结算当前单据");
                return false;
            }
            decimal lAmt;
            // Any positive decimal typed in the input box is accepted; 0, negatives and text are
            // refused.
            if (!decimal.TryParse(mfrmMain.InputText.Trim(), out lAmt) || lAmt <= 0)
            {
                ShowMessage("请输入收款金额");
                return false;
            }
            if (MessageBox.Show(mfrmMain, "非销售收款 " + lAmt.ToString("0.00") + " ？", AppInfo.AppName, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            // Returns null when the save failed.
            string lFlowNo = SaveNotSalesIncome(lAmt);
            if (lFlowNo == null)
            {
                ShowMessage("保存失败");
                return false;
            }
            mfrmMain.InputText = "";
            ShowMessage("非销售收款完成，流水号 " + lFlowNo);
            return true;
        }

        /// <summary>
        /// 非销售收款：只有现金付款流水、没有商品行的单据
        /// </summary>
        /// <returns>流水号，失败时为null</returns>
        private string SaveNotSalesIncome(decimal aAmt)
        {
            PayWayInfo lPayWay = new PayWayBLL().GetModelByPayWay(FormCheckOut.COIN_RMB);
            PayflowInfo lPay = new PayflowInfo();
            lPay.pay_way = FormCheckOut.COIN_RMB;
            // Falls back to a fixed name when the cash method is not configured.
            lPay.pay_name = lPayWay == null ? "人民币" : lPayWay.pay_name;
            lPay.coin_no = FormCheckOut.COIN_RMB;
            lPay.coin_rate = 1;
            lPay.pay_amount = aAmt;
            lPay.convert_amt = aAmt;
            lPay.memo = "非销售收款";
            // FinishCheckout saves the current, empty bill with this single cash payment, prints,
            // opens the drawer and uploads. The payment's sale_amount ends up 0 because there are
            // no lines.
            return new PayBLL(mfrmMain, null).FinishCheckout(new List<PayflowInfo> { lPay }, true, null, null);
        }

        /// <summary>
        /// 挂单
        /// </summary>
        /// <returns></returns>
        public bool DoSuspendBill()
        {
            // The same command hangs a non-empty bill and recalls a hung one when the bill is
            // empty.
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count == 0)
            {
                //没有商品时取挂单
                return DoSuspendBillPay();
            }
            // The HungBill right is needed only for hanging, not for recalling.
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.HungBill))
            {
                return false;
            }
            // On failure the bill is left as it was, apart from the operator, POS and branch
            // stamped on its lines.
            if (!HangBill())
            {
                ShowMessage("挂单失败");
                return false;
            }
            mfrmMain.RefreshSaleList();
            ShowMessage("挂单成功");
            return true;
        }

        /// <summary>
        /// 外部礼品卡
        /// </summary>
        /// <returns></returns>
        public bool DoGift()
        {
            //会员积分换领赠品
            return PointsExchange();
        }

        /// <summary>
        /// 选择单无开始悬挂单收银
        /// </summary>
        /// <returns></returns>
        public bool DoSuspendBillPay()
        {
            // Recalling is allowed only into an empty bill, so recalled lines never mix with
            // others.
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count > 0)
            {
                ShowMessage("请先结算或挂起当前单据");
                return false;
            }
            if (!haveHangBill())
            {
                ShowMessage("没有挂单");
                return false;
            }
            string lFlowNo;
            using (FormHungOrder lForm = new FormHungOrder())
            {
                // Cancelling, or confirming with no bill chosen, returns false.
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK || string.IsNullOrEmpty(lForm.FlowNo))
                {
                    return false;
                }
                lFlowNo = lForm.FlowNo;
            }
            if (!RecallHungBill(lFlowNo))
            {
                return false;
            }
            mfrmMain.RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 取回挂单到当前销售单，并删除该挂单
        /// </summary>
        private bool RecallHungBill(string aFlowNo)
        {
            SaleBillHangBLL lHangBLL = new SaleBillHangBLL();
            HungBillInfo lHung = lHangBLL.GetModelByFlowNo(aFlowNo);
            // Lines are read only when the hung bill's header exists; a missing header gives null
            // and the not-found message.
            List<SaleFlowInfo> lList = lHung == null ? null : mSaleBillBLL.GetSaleFlowModelListFromDataTable(lHangBLL.GetHungFlowDataTable(aFlowNo));
            if (lList == null)
            {
                ShowMessage("挂单[" + aFlowNo + "]不存在");
                return false;
            }
            // Sorted by their stored flow_id, so the lines come back in their original order.
            lList.Sort((a, b) => a.flow_id.CompareTo(b.flow_id));
            SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.AddRange(lList);
            // Salesman and member come from the hung bill, with null read as "".
            SaleBillBLL.mCurSaleBillInfo.Sale_Man = lHung.sale_man ?? "";
            SaleBillBLL.mCurSaleBillInfo.Vip_Code = lHung.vip_cardid ?? "";
            // The hung bill is deleted once its lines are in the current bill, and the lines are
            // then written to the recovery store.
            DBManage.LocalDal.HungBill_Delele(aFlowNo);
            SaveCurSale();
            LhLog.Info(LogType.BllLog, CLASS_NAME, "recall hung bill " + aFlowNo);
            return true;
        }

        /// <summary>
        /// 换货
        /// </summary>
        /// <returns></returns>
        public bool DoExchangeGood()
        {
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count > 0)
            {
                ShowMessage("请先结算或挂起当前单据");
                return false;
            }
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.ItemChange))
            {
                return false;
            }
            //换货：先退原单商品，再按销售录入新商品
            if (!RefundBill())
            {
                return false;
            }
            // After the refund checkout the bill is empty again, and the new goods are entered and
            // checked out as a normal sale.
            ShowMessage("原商品已退，请录入换货商品");
            return true;
        }

        /// <summary>
        /// 设置当前商品数量
        /// </summary>
        /// <returns></returns>
        public bool DoInputNum(bool aIsShowWindow)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            int lIndex = mfrmMain.CurRowIndex;
            if (lIndex < 0 || lIndex >= lList.Count)
            {
                mfrmMain.ShowMessage("请先输入商品");
                return false;
            }
            decimal lNum;
            // The number comes from a dialog or from the input box; parse errors are reported only
            // for the input box.
            if (aIsShowWindow)
            {
                using (FormItemNumInput lForm = new FormItemNumInput())
                {
                    if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                    {
                        return false;
                    }
                    lNum = lForm.ItemNum;
                }
            }
            else if (!decimal.TryParse(mfrmMain.InputText.Trim(), out lNum))
            {
                mfrmMain.ShowMessage("数量输入错误");
                return false;
            }
            // Zero is refused here; removing a line goes through delete instead.
            if (lNum <= 0)
            {
                mfrmMain.ShowMessage("数量必须大于0");
                return false;
            }
            // The input is cleared only when the quantity was applied.
            if (!SetNumAt(lIndex, lNum))
            {
                return false;
            }
            mfrmMain.InputText = "";
            return true;
        }

        /// <summary>
        /// 设置第aIndex行（0开始）的数量，减少数量需要权限
        /// </summary>
        private bool SetNumAt(int aIndex, decimal aNum)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            SaleFlowInfo lRow = lList[aIndex];
            // Redeemed lines are locked, because their negative vip_acc_num was computed for the
            // quantity at the time of redemption.
            if (lRow.vip_acc_num < 0)
            {
                ShowMessage("该商品已积分换购");
                return false;
            }
            // Lowering needs the ReduceQty right: 5 to 3 removes 2 through DecSaleQtyInPLU.
            // Raising needs no right: 3 to 5 adds 2 through AddSaleQtyInPLU, and an unchanged
            // quantity only reruns the promotions.
            if (aNum < lRow.sale_qnty)
            {
                OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
                if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.ReduceQty))
                {
                    return false;
                }
                DecSaleQtyInPLU(lList, lRow, lRow.sale_qnty - aNum);
            }
            else
            {
                AddSaleQtyInPLU(lList, lRow, aNum - lRow.sale_qnty);
            }
            SaveCurSale();
            RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 设置当前商品Index=aIndex的数量为aNum
        /// </summary>
        /// <param name="aIndex">该值从0开始与收银界面保持一致</param>
        /// <param name="aNum">设置的值</param>
        public bool ZZ_DoSetNum(int aIndex, decimal aNum)
        {
            // Range and positivity are checked here because the ZZ screen passes the index and
            // value directly, without the main form's checks.
            if (aIndex < 0 || aIndex >= SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count || aNum <= 0)
            {
                return false;
            }
            return SetNumAt(aIndex, aNum);
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        /// <returns></returns>
        public bool DoOpenCashBox()
        {
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.OpenDraw))
            {
                return false;
            }
            // A failed opening is reported and not counted.
            if (!DeviceCtrl.mCashBox.OpenCashBox(DeviceCtrl.mDrawPort, DeviceCtrl.mDrawInstruction))
            {
                ShowMessage("开钱箱失败");
                return false;
            }
            // Counted for lOper, which is whatever operator CheckOperAuth left in it.
            new PosCashBoxBLL().AddOpenNumber(lOper.oper_id);
            return true;
        }

        /// <summary>
        /// 预定商品
        /// </summary>
        /// <returns></returns>
        public bool DoBookingGoods()
        {
            OrderSaleFlowInfo lOSFI = InputOrder();
            if (lOSFI == null)
            {
                return false;
            }
            // SaveSaleAsOrder has already cleared the current bill, so the order exists from here
            // on even if no deposit is taken.
            string lOrderNo = SaveSaleAsOrder(lOSFI);
            if (lOrderNo == null)
            {
                return false;
            }
            //订金单号即订单号
            SaleSpeInfo lSSI = new SaleSpeInfo();
            // The deposit uses the order number as its sheet number, so SaveDeposit keeps it
            // instead of making a D number. GetOrder later tags the order's lines with this same
            // number.
            lSSI.flow_no = lOrderNo;
            lSSI.cust_name = lOSFI.cust_name;
            lSSI.cust_tel = lOSFI.cust_tel;
            lSSI.cust_addr = lOSFI.cust_addr;
            lSSI.sale_amt = lOSFI.order_amt;
            lSSI.pay_flag = "0";
            using (FormDeposit lForm = new FormDeposit(lSSI))
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    // Declining the deposit dialog still returns true, because the order was
                    // saved.
                    return true;
                }
            }
            return DepositCheckOut(lSSI);
        }

        /// <summary>
        /// PLU快捷键
        /// </summary>
        /// <returns></returns>
        public int FunKeyPLU(bool bCallFlag, bool bFromVipSwitch)
        {
            string lCode = mfrmMain.InputText.Trim();
            if (lCode == "")
            {
                mfrmMain.ShowMessage("请输入商品编码或条码");
                return 0;
            }
            // Returns AddItemByCode's code: 1 when added, -1 when not found, 0 when the price
            // entry was cancelled. The input is kept unless an item was added, so the cashier can
            // correct it.
            int lRet = AddItemByCode(lCode);
            if (lRet > 0)
            {
                mfrmMain.InputText = "";
                mfrmMain.RefreshSaleList();
            }
            return lRet;
        }

        /// <summary>
        /// 按商品编码、条码、货号或鲜食条码加入一行商品
        /// </summary>
        /// <returns>1:加入成功 -1:商品不存在</returns>
        private int AddItemByCode(string aCode)
        {
            // Working values are reset so that an earlier scale barcode cannot pass its weight or
            // amount to this item.
            mBarcode = aCode;
            mFreshQty = 0;
            mFreshAmt = 0;
            // A scale barcode is rewritten to its item code and sets mFreshQty and mFreshAmt; the
            // marketing step leaves mBarcode as it is.
            NormalizeBarcodeByDict();
            NormalizeBarcodeByMarketing();

            // Lookup order: barcode, then sub number, then the item's rem field, and finally the
            // code itself as an item number.
            string lItemNo = mItemBLL.GetItemNoByBarCode(mBarcode);
            if (string.IsNullOrEmpty(lItemNo))
            {
                lItemNo = mItemBLL.GetItemNoByItemSubNo(mBarcode);
            }
            if (string.IsNullOrEmpty(lItemNo))
            {
                lItemNo = mItemBLL.GetItemNoByItemRem(mBarcode);
            }
            if (string.IsNullOrEmpty(lItemNo))
            {
                lItemNo = mBarcode;
            }
            // The quantity comes from the barcode when it carries one, otherwise it is 1.
            decimal lQty = mFreshQty > 0 ? mFreshQty : 1;
            SaleFlowInfo lSaleFlow = mItemBLL.GetSaleFlowInfo(GlobalInfo.DefaultBranch.BranchNo, lItemNo, lQty, true);
            if (lSaleFlow == null)
            {
                ShowMessage("商品[" + aCode + "]不存在");
                LhLog.Info(LogType.BllLog, CLASS_NAME, "item not found: " + aCode);
                return -1;
            }
            // The raw input is kept on the line, unchanged by the barcode rewriting.
            lSaleFlow.OriInputItemNo = aCode;
            // Each line takes the salesman that is current when it is added.
            lSaleFlow.sale_man = SaleBillBLL.mCurSaleBillInfo.Sale_Man;

            //鲜食条码：金额由条码给出
            if (mFreshAmt > 0)
            {
                // An amount-only barcode gives quantity = amount ÷ price to three places, so 12.60
                // at 8.40 gives 1.500. An item without a price becomes 1 × the barcode amount.
                if (mFreshQty <= 0)
                {
                    lSaleFlow.sale_qnty = lSaleFlow.sale_price > 0 ? Math.Round(mFreshAmt / lSaleFlow.sale_price, 3) : 1;
                    if (lSaleFlow.sale_price <= 0)
                    {
                        lSaleFlow.sale_price = mFreshAmt;
                    }
                }
                // sale_money is exactly the barcode amount, not price × quantity.
                lSaleFlow.sale_money = mFreshAmt;
            }
            //变价商品输入价格
            else if (lSaleFlow.sale_price <= 0)
            {
                // For an item without a price, the price dialog is owned by whichever form is set.
                // Cancelling, or a price of 0 or less, adds nothing and returns 0.
                using (FormPriceInput lForm = new FormPriceInput())
                {
                    if (lForm.ShowDialog(mfrmMain != null ? (Form)mfrmMain : mfrmZZ) != DialogResult.OK || lForm.Price <= 0)
                    {
                        return 0;
                    }
                    lSaleFlow.sale_price = lForm.Price;
                    lSaleFlow.source_price = lForm.Price;
                }
            }
            // Lines without a barcode amount are priced at quantity × price, rounded to cents.
            if (mFreshAmt <= 0)
            {
                lSaleFlow.sale_money = Math.Round(lSaleFlow.sale_qnty * lSaleFlow.sale_price, 2);
            }
            //会员状态下按会员价
            if (!string.IsNullOrEmpty(SaleBillBLL.mCurSaleBillInfo.Vip_Code))
            {
                // Any non-empty Vip_Code, "000000" included, triggers a lookup; SetVipPrice
                // ignores a card that is not found.
                SetVipPrice(lSaleFlow, mVipBLL.GetModelByCardId(SaleBillBLL.mCurSaleBillInfo.Vip_Code));
            }
            // The line is appended with flow_id set to the new count, and its quantity stays as
            // set; the 0 only runs the item promotions.
            AddSaleQtyInPLU(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow, lSaleFlow, 0);
            // The whole bill is written to the recovery store right after each added item.
            mCurSaleFlowBLL.SaveCurSaleRow(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            return 1;
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        private void ShowMessage(string aMessage)
        {
            // Unlike PayBLL's version, this one does not log. With neither form set, nothing is
            // shown.
            if (mfrmMain != null)
            {
                mfrmMain.ShowMessage(aMessage);
            }
            else if (mfrmZZ != null)
            {
                MessageBox.Show(mfrmZZ, aMessage, AppInfo.AppName);
            }
        }

        /// <summary>
        /// 取系统参数，没有时为默认值
        /// </summary>
        private static string GetSysParam(string aName, string aDefault)
        {
            // A missing parameter and an empty value both give the default.
            SystemParamInfo lInfo = SystemParam.Instance.GetSystemParams("ParamName", aName);
            return lInfo == null || string.IsNullOrEmpty(lInfo.ParamValue) ? aDefault : lInfo.ParamValue;
        }

        /// <summary>
        /// 重新计算行金额
        /// </summary>
        private static void ReCalcRow(SaleFlowInfo aSaleflow)
        {
            // Math.Round rounds half to even by default, so 1.235 × 9.90 = 12.2265 gives 12.23,
            // and an exact 0.125 gives 0.12.
            aSaleflow.sale_money = Math.Round(aSaleflow.sale_qnty * aSaleflow.sale_price, 2);
        }

        /// <summary>
        /// 会员价：按会员的会员价类型取商品的会员价(vip_price..vip_price5)，没有会员价时按会员折扣(原价 × 折扣)；
        /// 只在低于售价时使用
        /// </summary>
        private static void SetVipPrice(SaleFlowInfo aSaleflow, VipInfo aVip)
        {
            if (aVip == null)
            {
                return;
            }
            decimal lPrice;
            // price_type picks the price column; 1 and any value outside 2 to 5 use vip_price.
            switch (aVip.price_type)
            {
                case 2: lPrice = aSaleflow.vip_price2; break;
                case 3: lPrice = aSaleflow.vip_price3; break;
                case 4: lPrice = aSaleflow.vip_price4; break;
                case 5: lPrice = aSaleflow.vip_price5; break;
                default: lPrice = aSaleflow.vip_price; break;
            }
            // The member discount is used only when that column has no price, so a source_price of
            // 20 with a discount of 0.88 gives 17.60.
            if (lPrice <= 0 && aVip.discount > 0 && aVip.discount < 1)
            {
                lPrice = Math.Round(aSaleflow.source_price * aVip.discount, 2);
            }
            // Only a lower price is applied, so running this again never raises a price. ReCalcRow
            // then sets sale_money to quantity × price, also on lines whose amount came from a
            // scale barcode or a discount.
            if (lPrice > 0 && lPrice < aSaleflow.sale_price)
            {
                aSaleflow.sale_price = lPrice;
                ReCalcRow(aSaleflow);
            }
        }
        /// <summary>
        /// 正正PLU快捷键
        /// </summary>
        /// <returns></returns>
        public int ZZ_FunKeyPLU(bool bCallFlag, bool bFromVipSwitch)
        {
            string lCode = mfrmZZ.InputText.Trim();
            if (lCode == "")
            {
                // Empty input returns 0 without a message, unlike the main-form version.
                return 0;
            }
            //商品编码、条码或鲜食条码(aType == 1)
            int lRet = AddItemByCode(lCode);
            // The input is cleared and the list refreshed only when a line was added.
            if (lRet > 0)
            {
                mfrmZZ.InputText = "";
                mfrmZZ.RefreshSaleList();
            }
            return lRet;
        }

        /// <summary>
        /// 议价
        /// </summary>
        /// <returns></returns>
        public bool DoBargain()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (lList.Count == 0)
            {
                ShowMessage("请先输入商品");
                return false;
            }
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            // Needs AllDiscount, the same right as a whole-bill discount.
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.AllDiscount))
            {
                return false;
            }
            //议价：输入整单成交金额，差额作为整单折让
            decimal lAmt;
            using (FormPriceInput lForm = new FormPriceInput())
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
                lAmt = lForm.Price;
            }
            decimal lTotal = 0;
            // The difference between the bill total and the agreed amount becomes the amount off:
            // a total of 105.80 and an agreed 100 give 5.80, spread over the lines by DoDiscount.
            // An agreed amount above the total gives a negative value, which DoDiscount refuses.
            lList.ForEach(r => lTotal += r.sale_money);
            // lOper's limit_discount applies. With a limit of 90, agreeing 100 on a total of 120
            // gives a rate of 83.33 and is refused.
            if (!new PayBLL(mfrmMain, null).DoDiscount(lOper, null, 1, lTotal - lAmt))
            {
                return false;
            }
            mfrmMain.RefreshSaleList();
            return true;
        }


        /// <summary>
        /// 退货
        /// </summary>
        /// <returns></returns>
        public bool DoRefund()
        {
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count > 0)
            {
                ShowMessage("请先结算或挂起当前单据");
                return false;
            }
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.Return))
            {
                return false;
            }
            return RefundBill();
        }

        /// <summary>
        /// 按原流水号退货：原单未退的商品作为退货行，像销售一样结算保存，并记下已退数量
        /// </summary>
        private bool RefundBill()
        {
            string lFlowNo;
            using (FormRefundFlowNoInput lForm = new FormRefundFlowNoInput())
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
                lFlowNo = lForm.FlowNo;
            }
            // On success the current bill holds the return lines, and they have already been saved
            // for recovery.
            if (!LoadRefundBill(lFlowNo))
            {
                return false;
            }
            // A copy of the return lines, taken before checkout because the bill may be cleared by
            // then.
            List<SaleFlowInfo> lRetList = new List<SaleFlowInfo>(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            bool lResult;
            mfrmMain.RefreshSaleList();
            // RefundFlowNo tells the checkout form which original bill this refund belongs to.
            using (FormCheckOut lForm = new FormCheckOut(mfrmMain, false, null, null, null) { RefundFlowNo = lFlowNo })
            {
                lResult = lForm.ShowDialog(mfrmMain) == DialogResult.OK;
                if (lResult)
                {
                    // Returned quantities are recorded against the original flow number only after
                    // a successful checkout.
                    new SaleRetBLL().AddRetRecord(PosInit.mBranchNo, lFlowNo, lForm.RetFlowNo, lRetList);
                    mfrmMain.ShowMessage("退货完成，流水号 " + lForm.RetFlowNo);
                }
                else
                {
                    //未结算时放弃退货
                    SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Clear();
                    // Cancelling the checkout discards the return lines and clears the recovery
                    // copy.
                    SaveCurSale();
                }
            }
            mfrmMain.RefreshSaleList();
            return lResult;
        }

        /// <summary>
        /// 把原单还没退的商品作为退货行(sell_way = B)放入当前销售单
        /// </summary>
        /// <returns>原单不存在或已全部退货时为false</returns>
        private bool LoadRefundBill(string aFlowNo)
        {
            // Reads the original bill's lines; a null table means the flow number does not exist.
            System.Data.DataTable lDT = DBManage.LocalDal.SaleFlow_GetRetDataTable(PosInit.mBranchNo, aFlowNo);
            List<SaleFlowInfo> lSaleList = lDT == null ? null : mSaleBillBLL.GetSaleFlowModelListFromDataTable(lDT);
            if (lSaleList == null)
            {
                ShowMessage("流水号[" + aFlowNo + "]不存在");
                return false;
            }
            //每个商品可退数量 = 原单数量 - 已退数量
            Dictionary<string, decimal> lCanRet = new Dictionary<string, decimal>();
            // Each item starts from the quantity Saleflow_GetItemNum gives for that flow, and
            // several lines of the same item share one entry.
            foreach (SaleFlowInfo lRow in lSaleList)
            {
                if (!lCanRet.ContainsKey(lRow.item_no))
                {
                    lCanRet[lRow.item_no] = DBManage.LocalDal.Saleflow_GetItemNum(PosInit.mBranchNo, aFlowNo, lRow.item_no);
                }
            }
            // Quantities from the rows GetSaleFlowDataTableForRet returns for this flow are
            // subtracted; items that are not on the original bill are ignored.
            System.Data.DataTable lRetDT = mSaleBillBLL.GetSaleFlowDataTableForRet(PosInit.mBranchNo, aFlowNo);
            foreach (System.Data.DataRow lDR in lRetDT.Rows)
            {
                string lItemNo = lDR["item_no"].ToString();
                if (lCanRet.ContainsKey(lItemNo))
                {
                    lCanRet[lItemNo] -= Convert.ToDecimal(lDR["sale_qnty"]);
                }
            }
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            string lReturn = ((char)PosSaleWay.Return).ToString();
            foreach (SaleFlowInfo lRow in lSaleList)
            {
                // Each line takes at most what is left for its item. With two lines of 3 and 4
                // still returnable, the lines get 3 and 1.
                decimal lQty = Math.Min(lRow.sale_qnty, lCanRet[lRow.item_no]);
                // Lines already marked as returns on the original bill are skipped.
                if (lRow.sell_way == lReturn || lQty <= 0)
                {
                    continue;
                }
                lCanRet[lRow.item_no] -= lQty;
                if (lQty != lRow.sale_qnty)
                {
                    // A partial line gets a proportional amount, so 1 of 3 at 29.70 gives 9.90.
                    lRow.sale_money = Math.Round(lRow.sale_money * lQty / lRow.sale_qnty, 2);
                    lRow.sale_qnty = lQty;
                }
                lRow.sell_way = lReturn;
                // flow_no is cleared so that the new refund flow number is stamped when it is
                // saved.
                lRow.flow_no = "";
                // Lines are appended to the current bill, which callers require to be empty, and
                // numbered by position.
                lList.Add(lRow);
                lRow.flow_id = lList.Count;
            }
            // An empty result means every item was already returned, or the original held only
            // return lines.
            if (lList.Count == 0)
            {
                ShowMessage("流水号[" + aFlowNo + "]的商品已全部退货");
                return false;
            }
            // The return lines are written to the recovery store before checkout.
            SaveCurSale();
            LhLog.Info(LogType.BllLog, CLASS_NAME, "refund " + aFlowNo + " lines " + lList.Count);
            return true;
        }

        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="aOnLoading">loading界面结算</param>
        /// <returns></returns>
        public void DoSettlement(bool aOnLoading)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (lList.Count == 0)
            {
                mfrmMain.ShowMessage("没有商品，不能结算");
                return;
            }
            // Checkout promotions are applied before the form opens. A cancelled checkout leaves
            // them on the lines until the next run of DoMarketingBeforeTOT rolls them back.
            DoMarketingBeforeTOT(lList);
            // aOnLoading is passed through to the checkout form.
            using (FormCheckOut lForm = new FormCheckOut(mfrmMain, aOnLoading, null, null, null))
            {
                // The flow number and change shown come from the form.
                if (lForm.ShowDialog(mfrmMain) == DialogResult.OK)
                {
                    mfrmMain.ShowMessage("结算完成，流水号 " + lForm.RetFlowNo + "，找零 " + lForm.RetChange.ToString("0.00"));
                }
            }
            // The list is refreshed whether the checkout succeeded or not.
            mfrmMain.RefreshSaleList();
        }

        /// <summary>
        /// 正正pos结算
        /// </summary>
        public void ZZ_DoSettlement()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (lList.Count == 0)
            {
                ShowMessage("请先输入商品");
                return;
            }
            DoMarketingBeforeTOT(lList);
            using (FormZZCheckout lForm = new FormZZCheckout(mfrmZZ))
            {
                // The dialog result is not used; the list is refreshed either way.
                lForm.ShowDialog(mfrmZZ);
            }
            mfrmZZ.RefreshSaleList();
        }
        
        /// <summary>
        /// 结算--线上支付情况
        /// </summary>
        /// <param name="aListWxOrder"></param>
        /// <returns></returns>
        public void DoSettlementOnline(List<t_order_bill_weixin> aListWxOrder)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (lList.Count == 0)
            {
                mfrmMain.ShowMessage("没有商品，不能结算");
                return;
            }
            // Promotions are applied the same way as in a normal checkout.
            DoMarketingBeforeTOT(lList);
            // The online orders are passed to the checkout form.
            using (FormCheckOut lForm = new FormCheckOut(mfrmMain, false, null, null, aListWxOrder))
            {
                if (lForm.ShowDialog(mfrmMain) == DialogResult.OK)
                {
                    //微信订单记为已结算
                    foreach (t_order_bill_weixin lWxOrder in aListWxOrder)
                    {
                        // Each online order is set to state 1 only after the checkout returned OK.
                        OrderBillWeixinBLL.Instance.UpdateState(lWxOrder.sheet_no, 1);
                    }
                    mfrmMain.ShowMessage("结算完成，流水号 " + lForm.RetFlowNo + "，找零 " + lForm.RetChange.ToString("0.00"));
                }
            }
            mfrmMain.RefreshSaleList();
        }

        /// <summary>
        /// 转入会员状态
        /// </summary>
        /// <returns></returns>
        public bool DoSwitchVipState()
        {
            //卡号：输入框有输入时取输入，否则刷卡
            string lCardId = ReadVipCardId();
            if (lCardId == null)
            {
                return false;
            }
            VipInfo lVip = mVipBLL.GetModelByCardId(lCardId);
            string lMsg = "";
            // CheckVipValidPay receives the card as looked up, possibly null, and supplies the
            // message when it refuses.
            if (!mVipBLL.CheckVipValidPay(lVip, ref lMsg))
            {
                ShowMessage(lMsg);
                LhLog.Info(LogType.BllLog, CLASS_NAME, "vip refused: " + lCardId + " " + lMsg);
                return false;
            }
            // Stores the card_id from the member record, not the raw input.
            SaleBillBLL.mCurSaleBillInfo.Vip_Code = lVip.card_id;
            // Lines already on the bill are repriced now; later lines get member prices in
            // AddItemByCode.
            foreach (SaleFlowInfo lRow in SaleBillBLL.mCurSaleBillInfo.List_SaleFlow)
            {
                SetVipPrice(lRow, lVip);
            }
            // The repriced lines are written to the recovery store.
            SaveCurSale();
            mfrmMain.InputText = "";
            mfrmMain.RefreshSaleList();
            ShowMessage("会员: " + PosUtil.GetHideVipNo(lVip.card_id, "") + " " + lVip.vip_name);
            return true;
        }

        /// <summary>
        /// 会员卡号：输入框有输入时取输入，否则读卡（读卡器或刷卡窗口）；取消时为null
        /// </summary>
        private string ReadVipCardId()
        {
            string lCardId = mfrmMain.InputText.Trim();
            // Typed input takes precedence over the card reader.
            if (lCardId != "")
            {
                return lCardId;
            }
            string lError;
            lCardId = SOLRANIX.ZM.VIP.VipReadCard.ReadCardID(out lError);
            if (string.IsNullOrEmpty(lCardId))
            {
                // Shows the reader's error message when there is one, otherwise a prompt.
                ShowMessage(lError ?? "请输入会员卡号");
                return null;
            }
            return lCardId.Trim();
        }

        /// <summary>
        /// 称重
        /// </summary>
        /// <returns></returns>
        public bool DoWeight()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            int lIndex = mfrmMain.CurRowIndex;
            // measure_flag 0 marks items that are not sold by weight, and those cannot be weighed.
            if (lIndex < 0 || lIndex >= lList.Count || lList[lIndex].measure_flag == 0)
            {
                mfrmMain.ShowMessage("请选择称重商品");
                return false;
            }
            // The scale must report that it is working before its weight is read.
            if (!WeighingDevice.Instance.IsWorking())
            {
                mfrmMain.ShowMessage("电子秤未连接");
                return false;
            }
            decimal lWeight = WeighingDevice.Instance.GetWeight();
            if (lWeight <= 0)
            {
                mfrmMain.ShowMessage("重量必须大于0");
                return false;
            }
            // The weight replaces the quantity directly and the amount is recomputed, without
            // going through AddSaleQtyInPLU.
            lList[lIndex].sale_qnty = lWeight;
            ReCalcRow(lList[lIndex]);
            SaveCurSale();
            mfrmMain.RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 取单
        /// </summary>
        /// <returns></returns>
        public bool DoGetOrder()
        {
            string lOrderNo = mfrmMain.InputText.Trim();
            if (lOrderNo == "")
            {
                mfrmMain.ShowMessage("请输入订单号");
                return false;
            }
            // The input is cleared only when the order was taken.
            if (!GetOrder(lOrderNo))
            {
                return false;
            }
            mfrmMain.InputText = "";
            mfrmMain.RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 订单商品按订单价取回当前销售单，会员卡号取自订单，订单记为已取单
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <returns></returns>
        public bool GetOrder(string aOrderNo)
        {
            OrderBLL lOrderBLL = new OrderBLL();
            System.Data.DataTable lDT = lOrderBLL.GetDataTable2(aOrderNo);
            // An order whose first row has ret_flag "1" is refused, as is an order with no rows.
            if (lDT == null || lDT.Rows.Count == 0 || lDT.Rows[0]["ret_flag"].ToString() == "1")
            {
                ShowMessage("订单[" + aOrderNo + "]不存在或已取单");
                return false;
            }
            // Lines are built in a separate list first, so a missing item stops the whole order
            // before anything is added to the bill.
            List<SaleFlowInfo> lRows = new List<SaleFlowInfo>();
            foreach (System.Data.DataRow dr in lDT.Rows)
            {
                decimal lQty = LHDbValueTrans.GetDecimal(dr["sale_qnty"]);
                // The item master supplies names and other fields; quantity, price, amount and
                // salesman are then replaced with the order's values.
                SaleFlowInfo lSaleFlow = mItemBLL.GetSaleFlowInfo(GlobalInfo.DefaultBranch.BranchNo, dr["item_no"].ToString(), lQty, true);
                if (lSaleFlow == null)
                {
                    ShowMessage("商品[" + dr["item_no"] + "]不存在");
                    return false;
                }
                lSaleFlow.sale_qnty = lQty;
                lSaleFlow.sale_price = LHDbValueTrans.GetDecimal(dr["sale_price"]);
                lSaleFlow.sale_money = LHDbValueTrans.GetDecimal(dr["sale_money"]);
                lSaleFlow.sale_man = dr["sale_man"].ToString();
                //订单商品行记订单号（即订金单号），结算时按它抵扣订金，挂单、断电恢复后仍随本单
                lSaleFlow.card_no = aOrderNo;
                lRows.Add(lSaleFlow);
            }
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            foreach (SaleFlowInfo lSaleFlow in lRows)
            {
                lList.Add(lSaleFlow);
                // Each order line is numbered by its position in the current bill.
                lSaleFlow.flow_id = lList.Count;
            }
            // The order's member replaces the bill's member only when the order has one.
            string lVipNo = lOrderBLL.GetOrderVipNoOfFlowNo(aOrderNo);
            if (!string.IsNullOrEmpty(lVipNo))
            {
                SaleBillBLL.mCurSaleBillInfo.Vip_Code = lVipNo;
            }
            // GetFlowNo only reads the next flow number; SaveData advances it once the sale is
            // saved.
            lOrderBLL.UpdateRetOrder(aOrderNo, PosUtil.GetFlowNo());
            SaveCurSale();
            ShowMessage("已取订单 " + aOrderNo);
            return true;
        }

        /// <summary>
        /// 转单
        /// </summary>
        /// <returns></returns>
        public bool DoSaveSaleAsOrder()
        {
            OrderSaleFlowInfo lOSFI = InputOrder();
            // True only when input was given and the order was saved.
            return lOSFI != null && SaveSaleAsOrder(lOSFI) != null;
        }

        /// <summary>
        /// 录入当前销售单的订单客户、送货资料，取消时为null
        /// </summary>
        private OrderSaleFlowInfo InputOrder()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (lList.Count == 0)
            {
                ShowMessage("没有商品，不能转为订单");
                return null;
            }
            decimal lAmt = 0;
            // The bill total is passed to the order form.
            lList.ForEach(r => lAmt += r.sale_money);
            using (FormOrderInput lForm = new FormOrderInput(lAmt))
            {
                // Cancelling gives null, which callers treat as stop.
                return lForm.ShowDialog(mfrmMain) == DialogResult.OK ? lForm.OSFI : null;
            }
        }

        /// <summary>
        /// 当前销售单存为客户订单（客户、送货资料取自aOSFI，会员卡号记在cust_no），清空当前销售
        /// </summary>
        /// <returns>订单号，失败时为null</returns>
        public string SaveSaleAsOrder(OrderSaleFlowInfo aOSFI)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (lList.Count == 0)
            {
                ShowMessage("没有商品，不能转为订单");
                return null;
            }
            OrderBLL lOrderBLL = new OrderBLL();
            // The number has prefix O and is the first one not yet found in the order table.
            string lOrderNo = PayBLL.GetSheetNo("O", s => lOrderBLL.GetDataTable2(s).Rows.Count > 0);
            DateTime lNow = DateTime.Now;
            List<OrderSaleFlowInfo> lOrder = new List<OrderSaleFlowInfo>();
            foreach (SaleFlowInfo lRow in lList)
            {
                // Each line starts from a clone of the customer and delivery data and then takes
                // the item fields, so every line carries the same customer data.
                OrderSaleFlowInfo lInfo = (OrderSaleFlowInfo)aOSFI.Clone();
                lInfo.flow_no = lOrderNo;
                lInfo.flow_id = lOrder.Count + 1;
                lInfo.branch_no = PosInit.mBranchNo;
                lInfo.counter_no = PosInit.mPosId;
                lInfo.item_no = lRow.item_no;
                lInfo.sale_price = lRow.sale_price;
                lInfo.source_price = lRow.source_price;
                lInfo.in_price = lRow.in_price;
                lInfo.sale_qnty = lRow.sale_qnty;
                lInfo.sale_money = lRow.sale_money;
                lInfo.pref_amt = lRow.pref_amt;
                lInfo.spec_flag = lRow.spec_flag;
                lInfo.sale_man = lRow.sale_man;
                // Every line is stored as a plain sale, whatever its sell_way was.
                lInfo.sell_way = ((char)PosSaleWay.Sale).ToString();
                lInfo.oper_id = AppInfo.strOperId;
                lInfo.oper_date = lNow;
                // The member code is kept in cust_no on every line.
                lInfo.cust_no = SaleBillBLL.mCurSaleBillInfo.Vip_Code;
                lOrder.Add(lInfo);
            }
            // On failure the current bill is left untouched.
            if (!lOrderBLL.Save(lOrder, null))
            {
                ShowMessage("保存订单失败");
                return null;
            }
            // After a successful save the bill is cleared as after a checkout, without using a
            // flow number.
            mCurSaleFlowBLL.DeleteCurSaleFrow();
            SaleBillBLL.mCurSaleBillInfo.List_SaleFlow = new List<SaleFlowInfo>();
            SaleBillBLL.mCurSaleBillInfo.Vip_Code = "";
            // Needs the main form.
            mfrmMain.RefreshSaleList();
            ShowMessage("已转为订单 " + lOrderNo);
            return lOrderNo;
        }

        /// <summary>
        /// 悬挂单
        /// </summary>
        /// <returns></returns>
        private bool HangBill()
        {
            SaleBillInfo lBill = SaleBillBLL.mCurSaleBillInfo;
            SaleBillHangBLL lHangBLL = new SaleBillHangBLL();
            //挂单号：收银机号 + 日期(yyMMdd) + 4位序号
            string lPrefix = PosInit.mPosId + DateTime.Now.ToString("yyMMdd");
            // The new number follows the highest stored one when that one has today's prefix for
            // this POS; otherwise it starts at 0001. A highest number ending in 0007 with today's
            // prefix gives 0008.
            string lMax = lHangBLL.GetMaxFlowNo();
            int lSeq = 0;
            if (lMax.StartsWith(lPrefix))
            {
                // A suffix that does not parse leaves lSeq at 0, so the next number is 0001.
                int.TryParse(lMax.Substring(lPrefix.Length), out lSeq);
            }
            HungBillInfo lHung = new HungBillInfo();
            lHung.flow_no = lPrefix + (lSeq + 1).ToString("0000");
            lHung.counter_no = PosInit.mPosId;
            lHung.sale_man = lBill.Sale_Man;
            lHung.vip_cardid = lBill.Vip_Code;
            // Takes sell_way from the first line; DoSuspendBill hangs only a non-empty bill.
            lHung.vip_saleway = lBill.List_SaleFlow[0].sell_way;
            foreach (SaleFlowInfo lRow in lBill.List_SaleFlow)
            {
                lRow.oper_id = AppInfo.strOperId;
                lRow.posid = PosInit.mPosId;
                lRow.branch_no = PosInit.mBranchNo;
            }
            // Lines and header are saved together. On failure the bill stays current.
            if (!lHangBLL.Add(lBill.List_SaleFlow, lHung))
            {
                return false;
            }
            LhLog.Info(LogType.BllLog, CLASS_NAME, "hang bill " + lHung.flow_no);
            // The lines are cleared in place and the member dropped; Sale_Man stays for the next
            // bill.
            lBill.List_SaleFlow.Clear();
            lBill.Vip_Code = "";
            mCurSaleFlowBLL.DeleteCurSaleFrow();
            return true;
        }

        /// <summary>
        /// 根据字典表正则化当前条码
        /// </summary>
        /// <returns></returns>
        private bool NormalizeBarcodeByDict()
        {
            //鲜食（电子秤）条码：前缀、重量/金额长度取自系统参数
            if (mFreshBarcodeUtil == null)
            {
                // Main-form instances never get this helper from the constructor, so it is created
                // here on first use.
                mFreshBarcodeUtil = new FreshBarcodeUtil();
            }
            // The prefix defaults to "2" when the parameter is unset or empty.
            string lPrefix = GetSysParam("PluFreshNo", "2");
            // Only codes that start with the prefix are parsed as scale barcodes.
            if (lPrefix == "" || !mBarcode.StartsWith(lPrefix))
            {
                return false;
            }
            string lItemNo = "";
            decimal lQty = 0;
            decimal lAmt = 0;
            // The defaults are: check digit on, weight mode off, a weight field 5 long, and an
            // amount precision of 0.01. The stored values must be numeric for int.Parse and
            // decimal.Parse.
            if (!mFreshBarcodeUtil.CheckFreshBarCode(mBarcode, lPrefix, GetSysParam("PluFreshEan13Check", "1") == "1",
                GetSysParam("PluFreshIsWeight", "0") == "1", int.Parse(GetSysParam("PluFreshWeightLen", "5")),
                decimal.Parse(GetSysParam("PluFreshAmtPrecision", "0.01")), ref lItemNo, ref lQty, ref lAmt))
            {
                return false;
            }
            // On success the barcode is replaced by the parsed item code, so AddItemByCode looks
            // up that code.
            mBarcode = lItemNo;
            mFreshQty = lQty;
            mFreshAmt = lAmt;
            return true;
        }

        /// <summary>
        /// 根据活动正则化当前条码
        /// </summary>
        /// <returns></returns>
        private bool NormalizeBarcodeByMarketing()
        {
            return true;
        }

        /// <summary>
        /// 查询单
        /// </summary>
        /// <returns></returns>
        public bool DoQureySaleBill()
        {
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.BillQuery))
            {
                return false;
            }
            //输入流水号，不输入时查本机最后一单
            string lFlowNo = mfrmMain.InputText.Trim();
            // Empty input shows this POS's highest flow number.
            if (lFlowNo == "")
            {
                lFlowNo = mSaleBillBLL.GetSaleFlowMaxFlowNo(PosInit.mBranchNo, PosInit.mPosId);
            }
            string lText = GetSaleBillText(lFlowNo);
            if (lText == null)
            {
                ShowMessage("流水号[" + lFlowNo + "]不存在");
                return false;
            }
            mfrmMain.InputText = "";
            // The bill text is shown in a plain message box titled with the flow number.
            MessageBox.Show(mfrmMain, lText, "单据查询 " + lFlowNo);
            return true;
        }

        /// <summary>
        /// 单据的商品和付款明细
        /// </summary>
        /// <returns>没有该单时为null</returns>
        private string GetSaleBillText(string aFlowNo)
        {
            List<SaleFlowInfo> lSaleList = string.IsNullOrEmpty(aFlowNo) ? null
                : mSaleBillBLL.GetSaleFlowModelListFromDataTable(mSaleBillBLL.GetSaleFlowDataTable(PosInit.mBranchNo, aFlowNo));
            List<PayflowInfo> lPayList = string.IsNullOrEmpty(aFlowNo) ? null
                : mSaleBillBLL.GetPayFlowModelListFromDataTable(mSaleBillBLL.GetPayFlowDataTable(PosInit.mBranchNo, PosInit.mPosId, aFlowNo));
            // null only when both lookups gave null; a bill found in either one is shown, with the
            // other part empty.
            if (lSaleList == null && lPayList == null)
            {
                return null;
            }
            System.Text.StringBuilder lText = new System.Text.StringBuilder();
            decimal lTotal = 0;
            foreach (SaleFlowInfo lRow in lSaleList ?? new List<SaleFlowInfo>())
            {
                // Return lines get a marker in front, and the total adds every line's sale_money
                // as stored.
                lText.AppendLine((lRow.sell_way == ((char)PosSaleWay.Return).ToString() ? "[退]" : "") + lRow.item_no + " " + lRow.item_name
                    + "  " + lRow.sale_qnty.ToString("0.###") + " x " + lRow.sale_price.ToString("0.00") + " = " + lRow.sale_money.ToString("0.00"));
                lTotal += lRow.sale_money;
            }
            lText.AppendLine("合计: " + lTotal.ToString("0.00"));
            foreach (PayflowInfo lPay in lPayList ?? new List<PayflowInfo>())
            {
                // Payments show the method code, not its name.
                lText.AppendLine(lPay.pay_way + ": " + lPay.pay_amount.ToString("0.00") + (string.IsNullOrEmpty(lPay.memo) ? "" : " " + lPay.memo));
            }
            return lText.ToString();
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <returns></returns>
        public bool DoQueryItem()
        {
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.ItemQuery))
            {
                return false;
            }
            // FindItem shows its own message when nothing is found.
            SaleFlowInfo lItem = FindItem(mfrmMain.InputText.Trim());
            if (lItem == null)
            {
                return false;
            }
            mfrmMain.InputText = "";
            MessageBox.Show(mfrmMain, "商品编码: " + lItem.item_no + Environment.NewLine + "商品名称: " + lItem.item_name + Environment.NewLine
                + "规格: " + lItem.item_size + "  单位: " + lItem.unit_no + Environment.NewLine
                + "售价: " + lItem.sale_price.ToString("0.00") + "  会员价: " + lItem.vip_price.ToString("0.00"), "商品查询");
            return true;
        }

        /// <summary>
        /// 按输入的商品编码、条码、货号查商品，没有时提示
        /// </summary>
        private SaleFlowInfo FindItem(string aCode)
        {
            if (aCode == "")
            {
                ShowMessage("请输入商品编码或条码");
                return null;
            }
            string lItemNo = mItemBLL.GetItemNoByBarCode(aCode);
            if (string.IsNullOrEmpty(lItemNo))
            {
                lItemNo = mItemBLL.GetItemNoByItemSubNo(aCode);
            }
            if (string.IsNullOrEmpty(lItemNo))
            {
                lItemNo = mItemBLL.GetItemNoByItemRem(aCode);
            }
            // Same lookup order as AddItemByCode but without scale barcode parsing; the quantity
            // of 1 only serves to fetch the item record.
            SaleFlowInfo lItem = mItemBLL.GetSaleFlowInfo(GlobalInfo.DefaultBranch.BranchNo, string.IsNullOrEmpty(lItemNo) ? aCode : lItemNo, 1, true);
            if (lItem == null)
            {
                ShowMessage("商品[" + aCode + "]不存在");
            }
            return lItem;
        }

        /// <summary>
        /// 本地库存
        /// </summary>
        /// <param name="aIsLocal">是否本地查询</param>
        /// <returns></returns>
        public bool DoQueryStock(bool aIsLocal)
        {
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            // Local and other-branch queries need separate rights.
            if (!PosUtil.CheckOperAuth(ref lOper, aIsLocal ? OperAuth.LocalStockQuery : OperAuth.OtherStockQuery))
            {
                return false;
            }
            SaleFlowInfo lItem = FindItem(mfrmMain.InputText.Trim());
            if (lItem == null)
            {
                return false;
            }
            mfrmMain.InputText = "";
            //本地：本店库存；否则各门店库存
            string lText;
            if (aIsLocal)
            {
                // Even the local query needs the server connection.
                lText = DBManage.IsConnectServer ? "库存: " + mItemBLL.GetItemStockQty(PosInit.mBranchNo, lItem.item_no).ToString("0.###") : "总部未连接，不能查询库存";
            }
            else
            {
                // For other branches, every column of every row is joined with two spaces, one
                // line per row.
                System.Data.DataTable lDT = mItemBLL.GetItemStockDataTable("", lItem.item_no, true);
                System.Text.StringBuilder lSB = new System.Text.StringBuilder();
                foreach (System.Data.DataRow lDR in (lDT == null ? new System.Data.DataRow[0] : lDT.Select()))
                {
                    lSB.AppendLine(string.Join("  ", Array.ConvertAll(lDR.ItemArray, o => Convert.ToString(o))));
                }
                lText = lSB.Length == 0 ? "没有库存记录" : lSB.ToString();
            }
            MessageBox.Show(mfrmMain, lItem.item_no + " " + lItem.item_name + Environment.NewLine + lText, aIsLocal ? "本地库存" : "其他库存");
            return true;
        }

        /// <summary>
        /// 查询VIP
        /// </summary>
        /// <returns></returns>
        public bool DoQueryVip()
        {
            //输入框没有输入时查当前会员
            string lCardId = mfrmMain.InputText.Trim() == "" && !string.IsNullOrEmpty(SaleBillBLL.mCurSaleBillInfo.Vip_Code)
                ? SaleBillBLL.mCurSaleBillInfo.Vip_Code : ReadVipCardId();
            // With empty input and a member on the bill, that member is shown; otherwise the input
            // or the card reader supplies the card.
            if (lCardId == null)
            {
                return false;
            }
            VipInfo lVip = mVipBLL.GetModelByCardId(lCardId);
            if (lVip == null)
            {
                ShowMessage(SOLRANIX.ZM.Data.Resources.VIP_CARD_NOT_FIND);
                return false;
            }
            // The card number is masked through GetHideVipNo, and an end date of DateTime.MaxValue
            // is shown as long-term.
            string lInfo = "卡号: " + PosUtil.GetHideVipNo(lVip.card_id, "")
                + "\r\n姓名: " + lVip.vip_name
                + "\r\n类型: " + mVipBLL.GetVipTypeByTypeID(lVip.card_type)
                + "\r\n状态: " + mVipBLL.GetVipStatusString(lVip.card_status)
                + "\r\n可用积分: " + lVip.now_acc_num.ToString("0.##")
                + "\r\n储值余额: " + lVip.remain_amt.ToString("0.00")
                + "\r\n累计消费: " + lVip.sale_amt.ToString("0.00")
                + "\r\n有效期至: " + (lVip.vip_end_date == DateTime.MaxValue ? "长期" : lVip.vip_end_date.ToString("yyyy-MM-dd"));
            mfrmMain.InputText = "";
            MessageBox.Show(mfrmMain, lInfo, AppInfo.AppName);
            return true;
        }

        /// <summary>
        /// 输入购物券
        /// </summary>
        /// <returns></returns>
        private bool InputShoppingCoupon()
        {
            string lVipCode = SaleBillBLL.mCurSaleBillInfo.Vip_Code;
            // Any non-empty Vip_Code passes, "000000" included.
            if (string.IsNullOrEmpty(lVipCode))
            {
                ShowMessage("请先刷会员卡");
                return false;
            }
            //购物券号：会员礼券的券号或流水号
            string lCode = mfrmMain.InputText.Trim();
            if (lCode == "")
            {
                ShowMessage("请输入购物券号");
                return false;
            }
            // The coupon is matched among this member's coupons by its code or by flow_id written
            // as text.
            VipCouponInfo lCoupon = new VipCouponBLL().GetModelList(lVipCode, null).Find(c => c.flow_code == lCode || c.flow_id.ToString() == lCode);
            if (lCoupon == null)
            {
                ShowMessage("购物券[" + lCode + "]不存在");
                return false;
            }
            // PayBLL runs the checks and spreads the amount. Its coupon list is static, so a
            // PayBLL created just for this call still passes the coupon on to the later SaveData.
            if (!new PayBLL(mfrmMain, null).DiscountByVipCoupon(lCoupon))
            {
                return false;
            }
            // Saved for recovery only after the discount was applied.
            SaveCurSale();
            mfrmMain.InputText = "";
            mfrmMain.RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 积分换购
        /// </summary>
        /// <returns></returns>
        private bool PointsExchange()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            int lIndex = mfrmMain.CurRowIndex;
            if (lIndex < 0 || lIndex >= lList.Count)
            {
                ShowMessage("请选择要换购的商品");
                return false;
            }
            string lVipCode = SaleBillBLL.mCurSaleBillInfo.Vip_Code;
            VipInfo lVip = string.IsNullOrEmpty(lVipCode) ? null : mVipBLL.GetModelByCardId(lVipCode);
            if (lVip == null)
            {
                ShowMessage("请先刷会员卡");
                return false;
            }
            SaleFlowInfo lRow = lList[lIndex];
            if (lRow.vip_acc_num < 0)
            {
                ShowMessage("该商品已积分换购");
                return false;
            }
            //积分换购规则（jf_type=2）：vip_amt为每件所需积分
            VipSetInfo lSet = new VipAccBLL().GetVipSetModel(lVip.card_type, "2", lRow.item_clsno ?? "");
            // The rule is looked up by card type, rule type "2" and the line's class. No rule, or
            // 0 points, means the item cannot be redeemed.
            if (lSet == null || lSet.vip_amt <= 0)
            {
                ShowMessage("该商品不能积分换购");
                return false;
            }
            // For example, 150 points per unit at a quantity of 2 needs 300 points.
            decimal lNeed = lSet.vip_amt * lRow.sale_qnty;
            decimal lHave = lVip.now_acc_num;
            // Points already reserved by other redeemed lines on this bill are subtracted, because
            // their vip_acc_num is negative. The same points therefore cannot be spent twice
            // before the bill is saved.
            lList.ForEach(r => { if (r.vip_acc_num < 0) lHave += r.vip_acc_num; });
            if (lNeed > lHave)
            {
                ShowMessage(string.Format(SOLRANIX.ZM.Data.Resources.VIP_SCORE_ENOUGH_WARN, lHave.ToString("0.##")));
                return false;
            }
            //换购的行不收钱，所用积分记为负的行积分，结算时扣减
            lRow.vip_acc_num = -lNeed;
            // The whole amount moves to pref_amt, and ReCalcRow then sets sale_money to 0.
            lRow.pref_amt += lRow.sale_money;
            lRow.sale_price = 0;
            //换购的行退出促销，之后的促销重算不再恢复、不再改它的价
            lRow.plan_no = "";
            lRow.change_price = "1";
            // The amount becomes quantity × 0 = 0.
            ReCalcRow(lRow);
            SaveCurSale();
            mfrmMain.RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 增减PLU的Qyt
        /// </summary>
        /// <param name="aSaleflow">待加量的销售流水行</param>
        /// <param name="addQty">待加量</param>
        /// <returns></returns>
        public bool AddSaleQtyInPLU(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aSaleflow, decimal addQty)
        {
            // A line not yet in the list is appended and numbered by its position.
            if (!aListSaleFlow.Contains(aSaleflow))
            {
                aListSaleFlow.Add(aSaleflow);
                aSaleflow.flow_id = aListSaleFlow.Count;
            }
            // For example, addQty 2 on a line of 3 at 4.50 gives a quantity of 5 and an amount of
            // 22.50.
            if (addQty != 0)
            {
                aSaleflow.sale_qnty += addQty;
                ReCalcRow(aSaleflow);
            }
            // Item promotions for this line are rerun every time, even when addQty is 0.
            DoMarketingItemAdd(aListSaleFlow, aSaleflow);
            return true;
        }

        /// <summary>
        /// 减PLU的Qyt
        /// </summary>
        /// <param name="aSaleflow"></param>
        /// <param name="aDecQty">在aSaleflow的基础上减少的数量</param>
        /// <returns></returns>
        public bool DecSaleQtyInPLU(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aSaleflow, decimal aDecQty)
        {
            // A decrease larger than the quantity is refused and the line is left unchanged.
            if (!DecSaleQtyInRow(aDecQty, aSaleflow))
            {
                return false;
            }
            //数量减到0时删除该行，行号重排
            if (aSaleflow.sale_qnty == 0)
            {
                aListSaleFlow.Remove(aSaleflow);
                // Renumbering keeps flow_id equal to position plus one after a removal.
                for (int i = 0; i < aListSaleFlow.Count; i++)
                {
                    aListSaleFlow[i].flow_id = i + 1;
                }
            }
            // Promotions are rerun for the removed line too, against the list without it.
            DoMarketingItemAdd(aListSaleFlow, aSaleflow);
            return true;
        }

        /// <summary>
        /// 减PLU的Qyt单行操作
        /// </summary>
        /// <param name="aDecQty"></param>
        /// <param name="aSaleflow"></param>
        /// <returns></returns>
        private bool DecSaleQtyInRow(decimal aDecQty, SaleFlowInfo aSaleflow)
        {
            if (aDecQty > aSaleflow.sale_qnty)
            {
                return false;
            }
            aSaleflow.sale_qnty -= aDecQty;
            ReCalcRow(aSaleflow);
            // The promotion decrease runs after the amount is recomputed, against the whole
            // current bill.
            MarketingManage.ActionItemDecrease(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow, null, null, null, null, aSaleflow);
            return true;
        }
    }
}
