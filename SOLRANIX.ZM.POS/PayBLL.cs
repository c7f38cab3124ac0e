/*
 * Checkout logic for the POS sale: voiding the whole bill, whole-bill and single-line discounts,
 * member coupons, price changes, saving the sale with its payments, deposits, receipt printing and
 * upload. All of it works on the static current bill SaleBillBLL.mCurSaleBillInfo. DoDiscount and
 * DoChangePrice rewrite its lines and write the whole bill back through CurSaleFlowBLL. SaveData
 * stamps a flow number on every line and payment, saves them, books coupons and member points
 * through SaveVipAcc, then replaces the current bill with an empty one. SaveData also keeps a
 * snapshot of what it saved in instance fields, so PrintPayTicket prints only after SaveData has
 * succeeded on the same instance, which is the order FinishCheckout uses. Applied coupons gather
 * in a static list shared by every instance until a save or a whole-bill void empties it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.DataSync;


namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// Checkout logic for one sale screen: either the main POS form pair or the ZZ form pair is
    /// set, never both, so every method must tolerate the other pair being null.
    /// </summary>
    public class PayBLL
    {
        public readonly string CLASS_NAME = "PayBLL";

        private FormZZPos mfrmZZ;        //正正小票机pos
        private FormZZCheckout mfrmZZCheckout;  //正正小票机结算
        private FormMain mfrmMain;
        private FormCheckOut mfrmCheckOut;
        /// <summary>
        /// Set only when the constructor sees a real member code. Otherwise it stays null, and
        /// SaveVipAcc then books no points.
        /// </summary>
        private VipBLL mVipBLL;
        /// <summary>
        /// 调用构造器
        /// </summary>
        /// <param name="frmMain"></param>
        public PayBLL(FormMain frmMain,FormCheckOut frmPay)
        {
            // The main-form constructor clears both ZZ references, so ShowMessage sends messages
            // to the main form.
            mfrmZZ = null;
            mfrmZZCheckout = null;
            mfrmCheckOut = frmPay;
            mfrmMain = frmMain;
            // Vip_Code is normalised to "" first so the checks below only have to compare against
            // "" and "000000" and never dereference null.
            if (SaleBillBLL.mCurSaleBillInfo.Vip_Code == null)
            {
                SaleBillBLL.mCurSaleBillInfo.Vip_Code = "";
            }
            // Only a real member code ("" and "000000" both mean no member) creates a VipBLL;
            // otherwise mVipBLL stays null and member steps must check it.
            if (SaleBillBLL.mCurSaleBillInfo.Vip_Code != ""
                && SaleBillBLL.mCurSaleBillInfo.Vip_Code != "000000")
            {
                mVipBLL = new SOLRANIX.ZM.Data.VipBLL();
            }
        }

        /// <summary>
        /// 调用构造器(文件)
        /// </summary>
        /// <param name="frmZZ"></param>
        public PayBLL(FormZZPos frmZZ, FormZZCheckout frmPay, int aType)
        {
            // This constructor leaves mfrmMain and mfrmCheckOut null, which makes CancelAllBill
            // report success without voiding anything.
            mfrmZZ = frmZZ;
            // The ZZ checkout form supplies the payments for ZZ_SaveData and PrintPayTicket_ZZ.
            mfrmZZCheckout = frmPay;
            if (SaleBillBLL.mCurSaleBillInfo.Vip_Code == null)
            {
                SaleBillBLL.mCurSaleBillInfo.Vip_Code = "";
            }
            if (SaleBillBLL.mCurSaleBillInfo.Vip_Code != ""
                && SaleBillBLL.mCurSaleBillInfo.Vip_Code != "000000")
            {
                mVipBLL = new SOLRANIX.ZM.Data.VipBLL();
            }
        }


        /// <summary>
        /// 作废全部商品资料入口
        /// </summary>
        public bool CancelAllBill()
        {
            // The overload is called with a null operator, so the void goes ahead without any
            // operator being checked.
            if (this.CancelAllBill(null) == true)
            {
                return true;//返回到当前商品选择界面
            }
            else
            {
                return false;
            }
        }

        public bool CancelAllBill(OperatorInfo aCurOperator)
        {
            // With no main form (the ZZ constructor) there is nothing to void here, and true is
            // returned so callers carry on as if it succeeded.
            if(mfrmMain == null)
            {
                return true;   
            }
            // Asks the cashier (and checks the AllDelete right) first; the result of voiding on the
            // main form is passed straight back, false means the bill is left as it was.
            bool result = AskCancelItems(aCurOperator) && mfrmMain.POS作废全部商品();
            if (result)
            {
                // Coupons applied to the voided bill are forgotten here, so they can be applied to
                // the next bill.
                mListVipCoupon.Clear();
            }
            return result;
        }

        /// <summary>
        /// 询问作废商品
        /// </summary>
        /// <returns></returns>
        private bool AskCancelItems(OperatorInfo aCurOperator)
        {
            // Only an explicit Yes goes on to the permission check; No ends the void with nothing
            // changed.
            if (MessageBox.Show(mfrmMain, "确定作废全部商品？", AppInfo.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }
            // The operator is passed by ref, but aCurOperator is this method's own parameter, so
            // any operator the check puts in it does not reach the caller.
            return PosUtil.CheckOperAuth(ref aCurOperator, OperAuth.AllDelete);
        }

        /// <summary>
        /// 折扣入口
        /// </summary>
        public bool Discount(OperatorInfo aCurOperator)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            // Also stops when there is no main form, because the question box, the selected row
            // and the input dialog all need it.
            if (mfrmMain == null || lList.Count == 0)
            {
                ShowMessage("请先输入商品");
                return false;
            }
            //是：整单折扣，否：当前商品折扣
            DialogResult lAsk = MessageBox.Show(mfrmMain, "整单折扣选[是]，当前商品折扣选[否]", AppInfo.AppName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Yes means the whole bill, No means the selected line, and Cancel stops.
            if (lAsk == DialogResult.Cancel)
            {
                return false;
            }
            SaleFlowInfo lRow = null;
            if (lAsk == DialogResult.No)
            {
                int lIndex = mfrmMain.CurRowIndex;
                // The grid row index must point into the bill; with no row selected it is out of
                // range.
                if (lIndex < 0 || lIndex >= lList.Count)
                {
                    ShowMessage("请选择要折扣的商品");
                    return false;
                }
                lRow = lList[lIndex];
            }
            // A null lRow means a whole-bill discount, which needs AllDiscount; a single line
            // needs SingleDiscount. Because aCurOperator is passed by ref, DoDiscount enforces the
            // limit_discount of whatever operator the check leaves in it.
            if (!PosUtil.CheckOperAuth(ref aCurOperator, lRow == null ? OperAuth.AllDiscount : OperAuth.SingleDiscount))
            {
                return false;
            }
            using (FormDiscountInput lForm = new FormDiscountInput())
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
                return DoDiscount(aCurOperator, lRow, lForm.DiscountType, lForm.DiscountValue);
            }
        }

        /// <summary>
        /// 折扣：aRow为null时整单折扣，否则单品折扣；折扣率不能低于操作员的最低折扣(limit_discount，%)
        /// </summary>
        /// <param name="aOperator">折扣的操作员(或授权人)</param>
        /// <param name="aRow">折扣的商品行，null为整单</param>
        /// <param name="aDiscountType">0 折扣率(%)，1 折让金额</param>
        /// <param name="aDiscountValue">折扣率或折让金额</param>
        public bool DoDiscount(OperatorInfo aOperator, SaleFlowInfo aRow, int aDiscountType, decimal aDiscountValue)
        {
            // For the whole bill the live list itself is used, so the loop below edits the bill's
            // lines in place; a single line is wrapped in a one-item list.
            List<SaleFlowInfo> lRows = aRow == null ? SaleBillBLL.mCurSaleBillInfo.List_SaleFlow : new List<SaleFlowInfo> { aRow };
            decimal lAmt = 0;
            foreach (SaleFlowInfo lRow in lRows)
            {
                lAmt += lRow.sale_money;
            }
            // Guards the divisions by lAmt below: a bill that sums to 0 or less cannot be
            // discounted.
            if (lAmt <= 0)
            {
                ShowMessage("金额为0，不能折扣");
                return false;
            }
            // lRate is the percentage the customer still pays. Type 0 uses the value directly.
            // Type 1 converts an amount off, so 20 off a total of 100 gives (100 - 20) * 100 / 100
            // = 80.
            decimal lRate = aDiscountType == 0 ? aDiscountValue : (lAmt - aDiscountValue) * 100 / lAmt;
            // Rejects a value of 0 or less and any rate at or below 0 or above 100. With type 1
            // this means the amount off must be less than the total: 100 off 100 gives a rate of 0
            // and is refused.
            if (aDiscountValue <= 0 || lRate <= 0 || lRate > 100)
            {
                ShowMessage("折扣超出范围");
                return false;
            }
            // limit_discount is the lowest rate this operator may grant, and a null or 0 limit
            // means no limit. With a limit of 90, a rate of 85 is refused. Coupon and bargain
            // callers may pass a null operator, which skips this check.
            if (aOperator != null && aOperator.limit_discount.GetValueOrDefault() > 0 && lRate < aOperator.limit_discount.Value)
            {
                ShowMessage("折扣超出权限，最低折扣" + aOperator.limit_discount.Value.ToString("0.##") + "%");
                return false;
            }
            // Type 0 rounds the new total to cents, so 99.99 at 85 gives 84.9915 and then 84.99.
            // Type 1 subtracts the amount exactly.
            decimal lNewAmt = aDiscountType == 0 ? Math.Round(lAmt * lRate / 100, 2) : lAmt - aDiscountValue;
            //按金额比例分摊，尾差放在最后一行
            decimal lLeft = lNewAmt;
            // Every line except the last gets its share of the new total in proportion to its old
            // amount, rounded to cents. The last line takes whatever is left, so the lines add up
            // exactly to lNewAmt. For example, three lines of 10.00 cut to 20.00 become 6.67, 6.67
            // and 6.66.
            for (int i = 0; i < lRows.Count; i++)
            {
                SaleFlowInfo lRow = lRows[i];
                decimal lMoney = i == lRows.Count - 1 ? lLeft : Math.Round(lRow.sale_money * lNewAmt / lAmt, 2);
                lLeft -= lMoney;
                // The amount taken off is added to pref_amt, so sale_money plus pref_amt stays at
                // its value from before this discount.
                lRow.pref_amt += lRow.sale_money - lMoney;
                lRow.sale_money = lMoney;
                // The unit price is recomputed from the new amount and rounded, so price times
                // quantity can differ from sale_money by a cent. A line with zero quantity keeps
                // its old price instead of dividing by zero.
                if (lRow.sale_qnty != 0)
                {
                    lRow.sale_price = Math.Round(lMoney / lRow.sale_qnty, 2);
                }
            }
            // Writes the whole current bill to the store that the sale screen uses for recovery
            // after a power loss, not just the changed lines.
            new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo).SaveCurSaleRow(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            LhLog.Info(LogType.BllLog, CLASS_NAME, (aRow == null ? "bill" : "item " + aRow.item_no) + " discount " + lAmt + " -> " + lNewAmt
                + " by " + (aOperator == null ? "" : aOperator.oper_id));
            return true;
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        private void ShowMessage(string aMessage)
        {
            // The main form wins when both are set. With neither form set the message is only
            // logged.
            if (mfrmMain != null)
            {
                mfrmMain.ShowMessage(aMessage);
            }
            else if (mfrmZZ != null)
            {
                MessageBox.Show(mfrmZZ, aMessage, AppInfo.AppName);
            }
            LhLog.Info(LogType.BllLog, CLASS_NAME, aMessage);
        }

        /// <summary>
        /// 利用优惠券对整单进行折扣
        /// </summary>
        /// <returns></returns>
        public bool DiscountByVipCoupon(VipCouponInfo aVipCoupon)
        {
            // Total of the bill before the coupon, used both for the minimum-spend check and for
            // coupons given as a rate.
            decimal lAmt = 0;
            SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.ForEach(r => lAmt += r.sale_money);
            string lMsg = null;
            // A coupon counts as used if it is flagged in its data or already sits in
            // mListVipCoupon with the same flow_id. This stops the same coupon being applied twice
            // before the bill is saved.
            if (aVipCoupon.is_use == "1" || mListVipCoupon.Exists(c => c.flow_id == aVipCoupon.flow_id))
            {
                lMsg = "该购物券已使用";
            }
            else if (DateTime.Now < aVipCoupon.begin_date || DateTime.Now > aVipCoupon.end_date)
            {
                lMsg = "该购物券不在有效期内";
            }
            else if (lAmt < aVipCoupon.over_amt)
            {
                lMsg = "消费满" + aVipCoupon.over_amt.ToString("0.##") + "元才能使用该购物券";
            }
            //减免金额：券面值，没有面值时按折扣率
            decimal lOff = aVipCoupon.face_amt > 0 ? aVipCoupon.face_amt
                : (aVipCoupon.discount > 0 && aVipCoupon.discount < 1 ? Math.Round(lAmt * (1 - aVipCoupon.discount), 2) : 0);
            // The checks run in order and the first failure sets the message. lOff is the face
            // value when there is one. Otherwise the discount is read as the fraction paid, so 0.9
            // on a bill of 200 takes off 200 × 0.1 = 20, and a discount outside (0, 1) gives 0,
            // which is refused here.
            if (lMsg == null && lOff <= 0)
            {
                lMsg = "该购物券没有面值";
            }
            if (lMsg != null)
            {
                ShowMessage(lMsg);
                return false;
            }
            //整单折让，按金额分摊到各行
            if (!DoDiscount(null, null, 1, lOff))
            {
                return false;
            }
            // DoDiscount was called with a null operator, so no limit_discount applies to coupons.
            // The coupon is recorded only after the discount succeeded. A face value that is not
            // below the bill total gives a rate of 0 or less, is refused, and leaves the coupon
            // usable.
            mListVipCoupon.Add(aVipCoupon);
            return true;
        }

        /// <summary>
        /// 调价入口
        /// </summary>
        public bool ChangePrice(OperatorInfo aCurOperator)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            // With no main form there is no selected row, so -1 makes the range check below fail.
            int lIndex = mfrmMain == null ? -1 : mfrmMain.CurRowIndex;
            if (lIndex < 0 || lIndex >= lList.Count)
            {
                ShowMessage("请选择要调价的商品");
                return false;
            }
            // Needs the SinglePrice right before the price dialog opens.
            if (!PosUtil.CheckOperAuth(ref aCurOperator, OperAuth.SinglePrice))
            {
                return false;
            }
            using (FormChangePrice lForm = new FormChangePrice())
            {
                if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                {
                    return false;
                }
                return DoChangePrice(lList[lIndex], lForm.ChangePriceType, lForm.ChangePriceValue);
            }
        }

        /// <summary>
        /// 调价：新单价或新金额，不能低于商品的最低售价
        /// </summary>
        /// <param name="aRow">调价的商品行</param>
        /// <param name="aChangeType">0 新单价，1 新金额</param>
        /// <param name="aValue">新单价或新金额</param>
        public bool DoChangePrice(SaleFlowInfo aRow, int aChangeType, decimal aValue)
        {
            // Zero quantity is refused because type 1 divides by it.
            if (aValue < 0 || aRow.sale_qnty == 0)
            {
                ShowMessage("请输入正确的价格");
                return false;
            }
            // Type 1 derives the unit price from a new line amount: 10 for a quantity of 3 gives
            // 3.33, while sale_money later keeps exactly 10.
            decimal lPrice = aChangeType == 0 ? aValue : Math.Round(aValue / aRow.sale_qnty, 2);
            decimal lMinPrice = new ItemBLL(SaleBillBLL.mCurSaleBillInfo).GetItemMinPrice(aRow.item_no);
            // A minimum price of 0 or less counts as none set.
            if (lMinPrice > 0 && lPrice < lMinPrice)
            {
                ShowMessage("价格不能低于最低售价" + lMinPrice.ToString("0.00"));
                return false;
            }
            LhLog.Info(LogType.BllLog, CLASS_NAME, "item " + aRow.item_no + " price " + aRow.sale_price + " -> " + lPrice);
            aRow.sale_price = lPrice;
            // Type 0 recomputes the amount from the new price, so a quantity of 3 at 3.33 gives
            // 9.99. Type 1 keeps the amount that was entered. pref_amt is not touched.
            aRow.sale_money = aChangeType == 0 ? Math.Round(aRow.sale_qnty * lPrice, 2) : aValue;
            new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo).SaveCurSaleRow(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            return true;
        }

        /// <summary>
        /// 打印支付小票
        /// </summary>
        public bool PrintPayTicket(bool bNeedOpenCashBox, t_order_bill_weixin aWxOrder, PayflowInfo aDepositPay)
        {
            // The cash drawer opens first, even when printing is switched off or nothing has been
            // saved yet.
            if (bNeedOpenCashBox)
            {
                DeviceCtrl.mCashBox.OpenCashBox(DeviceCtrl.mDrawPort, DeviceCtrl.mDrawInstruction);
            }
            //打印开关关闭时不打印
            if (!mPrintTicket || DeviceCtrl.mPrinter == null || mListPayFlow == null)
            {
                // These skips return true, so callers treat printing that is off as success.
                // mListPayFlow is set only by SaveData, so an instance that has not saved anything
                // prints nothing.
                return true;
            }
            PosPrint lPrinter = DeviceCtrl.mPrinter;
            List<PrintString> lList = new List<PrintString>();
            lList.Add(new PrintString(AppInfo.AppName, System.Drawing.ContentAlignment.MiddleCenter));
            lList.Add(new PrintString("门店:" + PosInit.mBranchNo + " 机号:" + PosInit.mPosId + " 收银员:" + AppInfo.strOperId));
            lList.Add(new PrintString("流水号:" + mLastFlowNo));
            lList.Add(new PrintString("时间:" + mLastBillDate.ToString("yyyy-MM-dd HH:mm:ss")));
            if (aWxOrder != null)
            {
                lList.Add(new PrintString("微信订单:" + aWxOrder.sheet_no + " 已付:" + aWxOrder.wx_money.ToString("0.00")));
            }
            if (aDepositPay != null)
            {
                lList.Add(new PrintString("订单:" + aDepositPay.flow_no + " 订金:" + aDepositPay.pay_amount.ToString("0.00")));
            }
            lPrinter.PrintDivLine(lList);
            decimal lTotal = 0;
            // Items come from the copy taken in SaveData, because by now the current bill has
            // already been replaced with an empty one.
            foreach (SaleFlowInfo lRow in mListSaleFlow)
            {
                lList.Add(new PrintString(lRow.item_name));
                lPrinter.GetStringFormat("  " + lRow.item_no + " " + lRow.sale_qnty.ToString("0.###") + " x " + lRow.sale_price.ToString("0.00"),
                    lRow.sale_money.ToString("0.00"), lList);
                lTotal += lRow.sale_money;
            }
            lPrinter.PrintDivLine(lList);
            lPrinter.GetStringFormat("合计:", lTotal.ToString("0.00"), lList);
            // Change is the sum of chg_amt over all payments. NewPayFlow gives change only to cash
            // payments.
            decimal lChange = 0;
            foreach (PayflowInfo lPay in mListPayFlow)
            {
                lPrinter.GetStringFormat(lPay.pay_name + ":", lPay.pay_amount.ToString("0.00"), lList);
                lChange += lPay.chg_amt;
            }
            lPrinter.GetStringFormat("找零:", lChange.ToString("0.00"), lList);
            lList = PosUtil.AddListPrt(lList, new List<PrintString> { new PrintString("谢谢惠顾", System.Drawing.ContentAlignment.MiddleCenter) });
            // The result of PrintOut is returned, and the lines are logged whether or not printing
            // succeeded.
            bool lResult = lPrinter.PrintOut(DeviceCtrl.mPrinterPort, lList);
            SolraNixLog.WritePrintInfo(lList);
            return lResult;
        }

        /// <summary>
        /// 打印支付小票
        /// </summary>
        public bool PrintPayTicket_ZZ()
        {
            //有现金付款时开钱箱
            bool lHaveCash = mfrmZZCheckout.ListPayFlow.Exists(p => p.pay_way == FormCheckOut.COIN_RMB);
            // Needs the ZZ constructor, which sets mfrmZZCheckout. The drawer opens when any
            // payment is cash, and no online order or deposit line is printed.
            return PrintPayTicket(lHaveCash, null, null);
        }

        /// <summary>
        /// The flag is ignored; every bill date is the current local time.
        /// </summary>
        private DateTime GetBillDate(bool aFlag) => DateTime.Now;

        /// <summary>
        /// 小票打印开关（DoSwitchTicketPrint）
        /// </summary>
        public static bool mPrintTicket = true;

        /// <summary>
        /// 最后保存的单据（打印小票用）
        /// </summary>
        private string mLastFlowNo;
        /// <summary>
        /// Set together with mLastFlowNo in SaveData for the receipt header. FinishCheckout also
        /// stamps it on the deposit payment.
        /// </summary>
        private DateTime mLastBillDate;
        /// <summary>
        /// A copy of the saved lines, taken before the current bill is replaced.
        /// </summary>
        private List<SaleFlowInfo> mListSaleFlow;
        /// <summary>
        /// Holds the caller's own payment list, not a copy, so later changes to that list appear on
        /// the receipt.
        /// </summary>
        private List<PayflowInfo> mListPayFlow;

        /// <summary>
        /// 保存销售单入口：销售流水、付款流水、收银员付款流水、操作日志，流水号加一
        /// </summary>
        /// <param name="aListPayFlow">付款流水</param>
        /// <returns>流水号，失败时为null</returns>
        public string SaveData(List<PayflowInfo> aListPayFlow)
        {
            // Works on the live current bill: the same line objects are stamped, saved and then
            // detached from the bill at the end.
            List<SaleFlowInfo> lListSale = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            // The flow number is only read here. PosUtil.SetFlowNo advances it after a successful
            // save, so a failed save leaves the same number for the next try.
            string lFlowNo = PosUtil.GetFlowNo();
            DateTime lBillDate = GetBillDate(true);
            decimal lSaleAmt = 0;
            int i = 0;
            foreach (SaleFlowInfo lRow in lListSale)
            {
                lRow.flow_no = lFlowNo;
                // Lines are renumbered 1..n in list order, whatever flow_id they had before.
                lRow.flow_id = ++i;
                lRow.branch_no = PosInit.mBranchNo;
                lRow.posid = PosInit.mPosId;
                lRow.oper_id = AppInfo.strOperId;
                lRow.oper_date = lBillDate;
                // A line with no sell_way counts as a plain sale; return lines loaded for a refund
                // keep their own.
                if (string.IsNullOrEmpty(lRow.sell_way))
                {
                    lRow.sell_way = ((char)PosSaleWay.Sale).ToString();
                }
                // Sums sale_money of every line as stored. This total becomes each payment's
                // sale_amount and the money in the operator log.
                lSaleAmt += lRow.sale_money;
            }
            i = 0;
            foreach (PayflowInfo lPay in aListPayFlow)
            {
                lPay.flow_no = lFlowNo;
                lPay.flow_id = ++i;
                lPay.branch_no = PosInit.mBranchNo;
                lPay.counter_no = PosInit.mPosId;
                lPay.oper_id = AppInfo.strOperId;
                lPay.cashier_no = AppInfo.strOperId;
                lPay.oper_date = lBillDate;
                lPay.sale_amount = lSaleAmt;
                lPay.vip_no = SaleBillBLL.mCurSaleBillInfo.Vip_Code;
                if (string.IsNullOrEmpty(lPay.sell_way))
                {
                    // A payment with no sell_way takes the first line's, which the loop above has
                    // already filled. With no lines, as in a non-sales income, it takes plain
                    // sale.
                    lPay.sell_way = lListSale.Count > 0 ? lListSale[0].sell_way : ((char)PosSaleWay.Sale).ToString();
                }
            }
            // If the bill save fails, nothing further is written and the bill stays current,
            // though its lines and payments already carry the new flow number.
            if (!new SaleBillBLL().SaveSaleBill(false, false, lListSale, aListPayFlow, null))
            {
                LhLog.Error(LogType.CheckoutLog, CLASS_NAME, "SaveSaleBill failed: " + lFlowNo);
                return null;
            }
            // The cashier payment flow and the operator log are written only once the bill itself
            // is saved.
            new PayFlowBLL().SaveCashierPayFlow(aListPayFlow);
            OperatorLogInfo lLog = new OperatorLogInfo();
            lLog.oper_type = "结算";
            lLog.cashier_no = AppInfo.strOperId;
            lLog.cash_no = PosInit.mPosId;
            lLog.sheet_no = lFlowNo;
            lLog.money = lSaleAmt;
            lLog.oper_date = lBillDate;
            new OperatorLogBLL().AddLog(lLog);
            // Coupons and member points are booked before the current bill is cleared, because
            // SaveVipAcc reads Vip_Code from it.
            SaveVipAcc(lFlowNo, lBillDate, lListSale, aListPayFlow);
            LhLog.Info(LogType.CheckoutLog, CLASS_NAME, "saved " + lFlowNo + " amount " + lSaleAmt);

            mLastFlowNo = lFlowNo;
            mLastBillDate = lBillDate;
            // Copied into a new list for the receipt.
            mListSaleFlow = new List<SaleFlowInfo>(lListSale);
            mListPayFlow = aListPayFlow;
            PosUtil.SetFlowNo();
            // Clears the recovery copy, so a restart does not offer to restore a bill that is
            // already saved.
            new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo).DeleteCurSaleFrow();
            // Replaced with a new list, so the saved line objects are no longer part of the
            // current bill.
            SaleBillBLL.mCurSaleBillInfo.List_SaleFlow = new List<SaleFlowInfo>();
            SaleBillBLL.mCurSaleBillInfo.Vip_Code = "";
            return lFlowNo;
        }

        /// <summary>
        /// 本单用过的会员购物券（结算保存时标记已使用，作废单据时清空）
        /// </summary>
        private static List<VipCouponInfo> mListVipCoupon = new List<VipCouponInfo>();

        /// <summary>
        /// 会员单：按积分规则记本单积分，扣减积分付款和积分换购所用的积分，记会员单积分；标记已用的购物券
        /// </summary>
        private void SaveVipAcc(string aFlowNo, DateTime aBillDate, List<SaleFlowInfo> aListSaleFlow, List<PayflowInfo> aListPayFlow)
        {
            // Coupons are flagged as used under this flow number even on a non-member bill. The
            // list is then emptied so that nothing carries over to the next bill.
            if (mListVipCoupon.Count > 0)
            {
                new VipCouponBLL().VipCoupon_SetUseFlag(mListVipCoupon, aFlowNo, PosInit.mBranchNo, null);
                mListVipCoupon.Clear();
            }
            // mVipBLL exists only if the constructor saw a real member code. In every other case
            // lVip is null and no points are booked.
            VipInfo lVip = mVipBLL == null ? null : mVipBLL.GetModelByCardId(SaleBillBLL.mCurSaleBillInfo.Vip_Code);
            if (lVip == null)
            {
                return;
            }
            VipAccBLL lVipAcc = new VipAccBLL(aListSaleFlow, aListPayFlow);
            lVipAcc.UpdateVipAcc(lVip, null);
            //积分付款(积分 = 金额 × 汇率)、积分换购的行所用积分
            decimal lUsed = 0;
            // A score payment uses convert_amt × coin_rate points, so 10.00 paid at a rate of 100
            // uses 1000 points.
            aListPayFlow.ForEach(p => { if (p.pay_way == FormCheckOut.PAY_WAY_VIP_SCORE) lUsed += p.convert_amt * p.coin_rate; });
            // Redeemed lines hold their points as a negative vip_acc_num, so subtracting it adds
            // the points used.
            aListSaleFlow.ForEach(r => { if (r.vip_acc_num < 0) lUsed -= r.vip_acc_num; });
            // Both kinds of use are deducted as one change of -lUsed and written as one account
            // list record.
            if (lUsed > 0)
            {
                lVipAcc.UpdateAmt(lVip.card_id, 0, -lUsed, null);
                VipAccListInfo lAcc = new VipAccListInfo();
                lAcc.branch_no = PosInit.mBranchNo;
                lAcc.flow_no = aFlowNo;
                lAcc.card_id = lVip.card_id;
                lAcc.card_no = lVip.card_no;
                lAcc.card_type = lVip.card_type;
                lAcc.acc_num = -lUsed;
                lAcc.oper_id = AppInfo.strOperId;
                lAcc.ope_date = aBillDate;
                lAcc.oper_type = "1";
                lAcc.oper_des = "积分付款/换购";
                lAcc.com_flag = "0";
                lVipAcc.Add(lAcc, null);
            }
            // The score is read back after all updates for this flow number and stored per flow
            // and card. SQLite's insert or replace overwrites a row that conflicts on a unique key
            // instead of failing.
            decimal lScore = lVipAcc.GetAccNum(PosInit.mBranchNo, aFlowNo, lVip.card_id);
            CDBHelper.RunSQL("insert or replace into member_score (flow_no, card_id, score, oper_date) values (@flow_no, @card_id, @score, @oper_date)",
                new DataParameter("@flow_no", aFlowNo), new DataParameter("@card_id", lVip.card_id),
                new DataParameter("@score", lScore), new DataParameter("@oper_date", aBillDate));
            LhLog.Info(LogType.CheckoutLog, CLASS_NAME, "vip " + lVip.card_id + " score " + lScore + " used " + lUsed);
        }

        /// <summary>
        /// 一笔付款流水：现金多付的部分为找零；其他付款方式大于未付金额时返回null
        /// </summary>
        public static PayflowInfo NewPayFlow(PayWayInfo aPayWay, decimal aAmt, decimal aUnPayAmt)
        {
            decimal lChange = 0;
            // Only cash may exceed the amount still due: 100 cash against 86.50 unpaid gives
            // change 13.50 and convert_amt 86.50. Any other method above the unpaid amount returns
            // null.
            if (aAmt > aUnPayAmt)
            {
                if (aPayWay.pay_way != FormCheckOut.COIN_RMB)
                {
                    return null;
                }
                lChange = aAmt - aUnPayAmt;
            }
            PayflowInfo lPay = new PayflowInfo();
            lPay.pay_way = aPayWay.pay_way;
            lPay.pay_name = aPayWay.pay_name;
            // coin_no is always the RMB code, whatever the payment method.
            lPay.coin_no = FormCheckOut.COIN_RMB;
            // A method rate of 0 is stored as 1.
            lPay.coin_rate = aPayWay.rate == 0 ? 1 : aPayWay.rate;
            lPay.pay_amount = aAmt;
            lPay.convert_amt = aAmt - lChange;
            lPay.chg_amt = lChange;
            return lPay;
        }

        /// <summary>
        /// 保存销售单入口（结算窗体的付款）
        /// </summary>
        /// <returns></returns>
        public string SaveData()
        {
            // Needs the main-form constructor with a checkout form, because the payments come from
            // that form.
            return SaveData(mfrmCheckOut.ListPayFlow);
        }

        /// <summary>
        /// 保存订金单入口：订金单（新单取新单号）、付款流水、收银员付款流水、操作日志；当前销售单不变
        /// </summary>
        /// <param name="aSSI">订金单，pay_amt 为本次收取（负数为退还）的订金</param>
        /// <param name="aListPayFlow">付款流水</param>
        /// <param name="aHaveCash">有现金时开钱箱</param>
        /// <returns>订金单号，失败时为null</returns>
        public string SaveDeposit(SaleSpeInfo aSSI, List<PayflowInfo> aListPayFlow, bool aHaveCash)
        {
            DateTime lBillDate = GetBillDate(true);
            using (DepositBLL lDepositBLL = new DepositBLL())
            {
                // A new deposit gets a number with prefix D, the first one that GetSheetNo finds
                // unused in the deposit table.
                if (string.IsNullOrEmpty(aSSI.flow_no))
                {
                    aSSI.flow_no = GetSheetNo("D", s => lDepositBLL.GetSaleSpeModel(s, "", "") != null);
                }
                // An empty branch_no marks a new deposit. Only then are the branch, creator and
                // creation date filled in, so later payments on the same deposit keep them.
                if (string.IsNullOrEmpty(aSSI.branch_no))
                {
                    aSSI.branch_no = PosInit.mBranchNo;
                    aSSI.oper_id = AppInfo.strOperId;
                    aSSI.oper_date = lBillDate;
                }
                if (string.IsNullOrEmpty(aSSI.temp_cust_no))
                {
                    // The customer key falls back from the phone number to the sheet number.
                    aSSI.temp_cust_no = string.IsNullOrEmpty(aSSI.cust_tel) ? aSSI.flow_no : aSSI.cust_tel;
                }
                //累计已付订金，付清后置支付标志
                aSSI.payed_amt = (aSSI.payed_amt ?? 0) + (aSSI.pay_amt ?? 0);
                // payed_amt adds up every receipt and refund, with null counted as 0. For example,
                // sale_amt 500 paid as 200 and then 300 reaches 500, and pay_flag becomes 1. A
                // refund, with a negative pay_amt, leaves pay_flag as the caller set it.
                if (aSSI.pay_amt > 0)
                {
                    aSSI.pay_flag = aSSI.payed_amt >= aSSI.sale_amt ? "1" : "0";
                }
                // Needs at least one payment. The first payment's method is recorded on the
                // deposit, and DepositRefund later refunds by that method.
                aSSI.pay_way = aListPayFlow[0].pay_way;
                aSSI.pay_no = aSSI.flow_no;
                aSSI.pay_date = lBillDate;
                aSSI.pay_oper = AppInfo.strOperId;
                int i = 0;
                foreach (PayflowInfo lPay in aListPayFlow)
                {
                    lPay.flow_no = aSSI.flow_no;
                    lPay.flow_id = ++i;
                    lPay.branch_no = PosInit.mBranchNo;
                    lPay.counter_no = PosInit.mPosId;
                    lPay.oper_id = AppInfo.strOperId;
                    lPay.oper_date = lBillDate;
                    // Each payment carries this transaction's deposit amount as its sale amount;
                    // negative amounts are marked as returns.
                    lPay.sale_amount = aSSI.pay_amt ?? 0;
                    lPay.memo = aSSI.pay_amt < 0 ? "退订金" : "订金";
                    lPay.sell_way = ((char)(aSSI.pay_amt < 0 ? PosSaleWay.Return : PosSaleWay.Sale)).ToString();
                }
                // The deposit and its payments are saved in one call. If it fails, the cashier
                // flow, the log and the drawer are all skipped.
                if (!lDepositBLL.UpdateDeposit(new List<SaleSpeInfo> { aSSI }, aListPayFlow))
                {
                    LhLog.Error(LogType.CheckoutLog, CLASS_NAME, "UpdateDeposit failed: " + aSSI.flow_no);
                    return null;
                }
            }
            // These steps run after the using block has disposed the DepositBLL.
            new PayFlowBLL().SaveCashierPayFlow(aListPayFlow);
            OperatorLogInfo lLog = new OperatorLogInfo();
            lLog.oper_type = aSSI.pay_amt < 0 ? "退订金" : "收订金";
            lLog.cashier_no = AppInfo.strOperId;
            lLog.cash_no = PosInit.mPosId;
            lLog.sheet_no = aSSI.flow_no;
            lLog.money = aSSI.pay_amt ?? 0;
            lLog.oper_date = lBillDate;
            new OperatorLogBLL().AddLog(lLog);
            LhLog.Info(LogType.CheckoutLog, CLASS_NAME, "deposit " + aSSI.flow_no + " amount " + aSSI.pay_amt);
            // The drawer opens only after everything has been written, and only when the caller
            // reports cash.
            if (aHaveCash)
            {
                DeviceCtrl.mCashBox.OpenCashBox(DeviceCtrl.mDrawPort, DeviceCtrl.mDrawInstruction);
            }
            return aSSI.flow_no;
        }

        /// <summary>
        /// 新单号（订金单、订单）：前缀 + 收银机号 + 日期(yyMMdd) + 4位序号，取第一个未用的
        /// </summary>
        /// <param name="aPrefix">单据前缀</param>
        /// <param name="aExists">单号是否已用</param>
        public static string GetSheetNo(string aPrefix, Predicate<string> aExists)
        {
            // The number is prefix + POS id + today as yyMMdd + a four-digit sequence. For prefix
            // D on POS 01 that gives D01, the date, then 0001, or 0002 if 0001 is taken.
            string lPrefix = aPrefix + PosInit.mPosId + DateTime.Now.ToString("yyMMdd");
            int lSeq = 1;
            // Each call starts again at 0001 and makes one aExists check per candidate until a
            // free number is found.
            while (aExists(lPrefix + lSeq.ToString("0000")))
            {
                lSeq++;
            }
            return lPrefix + lSeq.ToString("0000");
        }

        /// <summary>
        /// 上传到16服务器
        /// </summary>
        private bool UpdateData(bool aConnectServer)
        {
            // Without a server connection nothing is uploaded and false is returned; otherwise the
            // result of DataSyncManage.UploadAll is returned.
            if (!aConnectServer)
            {
                return false;
            }
            return DataSyncManage.UploadAll();
        }

        /// <summary>
        /// 结算完成：保存、打印小票、开钱箱、上传
        /// </summary>
        /// <returns>流水号，失败时为null</returns>
        /// <param name="aDepositPay">本单抵扣的订金（订金单号为 flow_no），没有时为null</param>
        public string FinishCheckout(List<PayflowInfo> aListPayFlow, bool aHaveCash, t_order_bill_weixin aWxOrder, PayflowInfo aDepositPay)
        {
            // The save comes first. If it fails, nothing is printed, no deposit is charged and
            // nothing is uploaded.
            string lFlowNo = SaveData(aListPayFlow);
            if (lFlowNo == null)
            {
                return null;
            }
            // The print result is not used, so a failed print does not stop the checkout.
            PrintPayTicket(aHaveCash, aWxOrder, aDepositPay);
            if (aDepositPay != null)
            {
                //订金单记一笔负的付款，备注为本单流水号
                aDepositPay.branch_no = PosInit.mBranchNo;
                aDepositPay.counter_no = PosInit.mPosId;
                aDepositPay.oper_id = AppInfo.strOperId;
                aDepositPay.oper_date = mLastBillDate;
                aDepositPay.sell_way = ((char)PosSaleWay.Return).ToString();
                new OrderBLL().AddPayFlowForRetOrder(aDepositPay, lFlowNo);
            }
            // The upload result is not passed on; the flow number is returned whenever the save
            // succeeded.
            UpdateData(DBManage.IsConnectServer);
            return lFlowNo;
        }

        /// <summary>
        /// 保存销售单入口
        /// </summary>
        /// <returns></returns>
        public string ZZ_SaveData()
        {
            // Uses the ZZ checkout form's payments and uploads only after a successful save. No
            // receipt is printed here.
            string lFlowNo = SaveData(mfrmZZCheckout.ListPayFlow);
            if (lFlowNo != null)
            {
                ZZ_UpdateData();
            }
            return lFlowNo;
        }

        /// <summary>
        /// 上传到16服务器
        /// </summary>
        private bool ZZ_UpdateData()
        {
            return UpdateData(DBManage.IsConnectServer);
        }

    }
}
