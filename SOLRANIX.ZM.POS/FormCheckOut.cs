/*
 * Runs the checkout dialog for the current sale bill, or for a special deposit bill. It takes
 * payments until the amount due is covered, then saves the bill. The main constructor sums the
 * static SaleBillBLL.mCurSaleBillInfo rows into mTotalAmt and puts any usable order deposit and
 * WeChat prepaid amounts into mDiscountAmt. Payment buttons, the keypad cash key and Enter all go
 * through PayWayButton_Click to DoPay. DoPay builds a pay flow, handles score, scan and refund
 * cases, adds the flow to mListPayFlow and mPayedAmt, and calls FinishPay once UnPayAmt reaches
 * zero. FinishPay saves through PayBLL, marks a used deposit and closes the dialog with OK;
 * RefreshPay redraws the totals after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Security.Cryptography;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.POS;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.VIP;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Marketing;
using SOLRANIX.ZM.Setting;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// Every constructor body is empty, so each field below starts at its default: null for
    /// references, 0 for numbers and false for flags.
    /// </summary>
    public partial class FormCheckOut : FormBase
    {
        #region    FormBase Copi

        public readonly string CLASS_NAME = "FormCheckOut";
        /// <summary>
        /// A const is copied into any assembly that reads it at build time, so changing the text
        /// means rebuilding those callers too.
        /// </summary>
        public const string COIN_RMB = "RMB";
        /// <summary>
        /// 积分付款的付款方式：其汇率(rate)为 1 RMB 折合的积分
        /// </summary>
        public const string PAY_WAY_VIP_SCORE = "JF";

        private FormMain mFormMain;
        private VipBLL mVipBLL;
        private List<VipCouponInfo> mListVipCoupon;
        private List<VipSavOtherInfo> mListVipItemClsSave;
        private List<t_order_bill_weixin> mListWxOrder;
        private string mCurInput;
        private bool mOnLoading;
        /// <summary>
        /// Money amounts use decimal so base-10 values stay exact, for example 0.1 + 0.2 equals
        /// 0.3, where double would not.
        /// </summary>
        private decimal mTotalAmt;
        /// <summary>
        /// Sum of convert_amt over every flow DoPay has accepted; UnPayAmt subtracts it from the
        /// amount due.
        /// </summary>
        private decimal mPayedAmt;
        /// <summary>
        /// Set only by the deposit constructor; when non-null, FinishPay saves through SaveDeposit
        /// and skips the order-deposit deduction.
        /// </summary>
        private SaleSpeInfo mSSI;
        private List<PayflowInfo> mListPayFlow;
        private SaleSpeInfo mSuspendSSI;
        private int mRetType;
        private bool mIsPayByOnline;
        private bool mIsPaying;
        private CurSaleFlowBLL mCurSaleFlowBLL;
        private PayWayBLL mPayWayBLL;
        /// <summary>
        /// 本单所取订单的订金单（订单商品行 card_no 记订单号，SaleBLL.GetOrder），销售结算时抵扣应收
        /// </summary>
        private SaleSpeInfo mOrderSSI;
        /// <summary>
        /// The order deposit plus WeChat prepaid amounts, capped at mTotalAmt by the main
        /// constructor and reset to 0 for deposit bills.
        /// </summary>
        private decimal mDiscountAmt;
        private Color mSelectedBackColor;
        private Font mGridFont;
        private Color mRowBackColor;
        private Color mAltRowBackColor;
        private BindingSource bindingSource_PayFlow;
        /// <summary>
        /// Filled lazily by GetVipInfo and then kept for the life of the form.
        /// </summary>
        private VipInfo mVipInfo;

        private IContainer components;
        private LHButtonPlus lhButtonPlus_Key7;
        private LHButtonPlus lhButtonPlus_Key8;
        private LHButtonPlus lhButtonPlus_Key9;
        private LHButtonPlus lhButtonPlus_Backspace;
        private LHButtonPlus lhButtonPlus_Key4;
        private LHButtonPlus lhButtonPlus_Key5;
        private LHButtonPlus lhButtonPlus_Key6;
        private LHButtonPlus lhButtonPlus_Clear;
        private LHButtonPlus lhButtonPlus_Key1;
        private LHButtonPlus lhButtonPlus_Key2;
        private LHButtonPlus lhButtonPlus_Key3;
        private LHButtonPlus lhButtonPlus_Cancel;
        private LHButtonPlus lhButtonPlus_Key0;
        private LHButtonPlus lhButtonPlus_Key00;
        private LHButtonPlus lhButtonPlus_Dot;
        private LHButtonPlus lhButtonPlus_Cash;
        private LHButtonPlus lhButtonPlus_PayWay1;
        private LHButtonPlus lhButtonPlus_PayWay2;
        private LHButtonPlus lhButtonPlus_PayWay3;
        private LHButtonPlus lhButtonPlus_PayWay4;
        private LHButtonPlus lhButtonPlus_PayWay5;
        private LHButtonPlus lhButtonPlus_PayWay6;
        private LHButtonPlus lhButtonPlus_PayWay7;
        private LHButtonPlus lhButtonPlus_PayWay8;
        private LHButtonPlus lhButtonPlus_PayWay9;
        private LHButtonPlus lhButtonPlus_PayWay10;
        private LHButtonPlus lhButtonPlus_PayWay11;
        private GroupBox groupBox_Amount;
        private GroupBox groupBox_PayFlow;
        private DataGridView dataGridView_PayFlow;
        private LHLabel lhLabel_Total;
        private LHLabel lhLabel_Payed;
        private LHLabel lhLabel_UnPay;
        private LHLabel lhLabel_Change;
        private Label label1;
        private Label label2;
        private LHLabel lhLabel_Message;
        private Label label3;
        private Label label4;
        private LHPanel lhPanel1;
        private LHPanel lhPanel2;
        private LHPanel lhPanel3;
        private LHPanel lhPanel4;
        private LHPanel lhPanel5;
        private LHPanelTableLayout lhPanelTableLayout_Keys;
        private TableLayoutPanel tableLayoutPanel1;
        private LHPanelTableLayout lhPanelTableLayout_PayWay;
        private TextBox textBox_Input;
        private LHButtonPlus lhButtonPlus_OtherPayWay;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;

        private PayBLL mPayBLL;
        /// <summary>
        /// Loaded in the main constructor before the controls exist, then reordered by
        /// InitPayWayButtons.
        /// </summary>
        private List<PayWayInfo> mListPayWay;

        /// <summary>
        /// Builds the controls only; the lists and BLL objects stay null, so taking payments needs
        /// one of the other constructors.
        /// </summary>
        public FormCheckOut()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 预付款、订单等特殊单据结算
        /// </summary>
        public FormCheckOut(FormMain aFormMain, SaleSpeInfo aSSI)
            : this(aFormMain, false, null, null, null)
        {
            // The chained constructor has already summed the sale bill and called RefreshPay, so
            // the total and deduction are overwritten here and the screen is refreshed again.
            mSSI = aSSI;
            //订金单：应收为本次订金，不是当前销售单
            mTotalAmt = aSSI.pay_amt ?? 0;
            // A deposit bill takes no deduction: with pay_amt 200 the amount due is 200. mOrderSSI
            // may still have been set by the chained constructor, but FinishPay ignores it while
            // mSSI is set.
            mDiscountAmt = 0;
            RefreshPay();
        }

        public FormCheckOut(FormMain aFormMain, bool aOnLoading, List<VipCouponInfo> aListVipCoupon, List<VipSavOtherInfo> aListVipItemClsSave, List<t_order_bill_weixin> aListWxOrder)
        {
            mFormMain = aFormMain;
            mOnLoading = aOnLoading;
            mListVipCoupon = aListVipCoupon;
            mListVipItemClsSave = aListVipItemClsSave;
            mListWxOrder = aListWxOrder;
            mListPayFlow = new List<PayflowInfo>();
            mPayWayBLL = new PayWayBLL();
            mCurSaleFlowBLL = new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo);
            mPayBLL = new PayBLL(aFormMain, this);
            // The amount due is the sum of sale_money over every row of the shared current bill.
            foreach (SaleFlowInfo lRow in SaleBillBLL.mCurSaleBillInfo.List_SaleFlow)
            {
                mTotalAmt += lRow.sale_money;
            }
            //取单的订金（未使用、未退的）、微信订单线上已付的金额抵扣应收
            SaleFlowInfo lOrderRow = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Find(r => !string.IsNullOrEmpty(r.card_no));
            using (DepositBLL lDepositBLL = new DepositBLL())
            {
                mOrderSSI = lOrderRow == null ? null : lDepositBLL.GetSaleSpeModel(lOrderRow.card_no, GlobalInfo.DefaultBranch.BranchNo, "");
            }
            // FinishPay writes flag "2" once a deposit has been used, so this check keeps a
            // deposit from being deducted twice.
            if (mOrderSSI != null && (mOrderSSI.pay_flag == "2" || mOrderSSI.pay_flag == "3" || (mOrderSSI.payed_amt ?? 0) <= 0))
            {
                mOrderSSI = null;
            }
            // Example: total 100, deposit 30, WeChat 50 gives 80. With a deposit of 120 it becomes
            // min(120,100)=100, then 150 after WeChat, and the cap below brings it back to 100.
            mDiscountAmt = mOrderSSI == null ? 0 : Math.Min(mOrderSSI.payed_amt ?? 0, mTotalAmt);
            aListWxOrder?.ForEach(o => mDiscountAmt += o.wx_money);
            mDiscountAmt = Math.Min(mDiscountAmt, mTotalAmt);
            // The list is read before InitializeComponent, but InitPayWayButtons and RefreshPay
            // must run after it because they touch the controls.
            mListPayWay = mPayWayBLL.GetModelList() ?? new List<PayWayInfo>();
            InitializeComponent();
            InitPayWayButtons();
            RefreshPay();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 付款流水
        /// </summary>
        public List<PayflowInfo> ListPayFlow
        {
            get { return mListPayFlow; }
        }

        /// <summary>
        /// 未付金额
        /// </summary>
        public decimal UnPayAmt
        {
            // Example: total 100, deduction 30, paid 50 gives 20 still due.
            get { return mTotalAmt - mDiscountAmt - mPayedAmt; }
        }

        /// <summary>
        /// 保存后的流水号
        /// </summary>
        public string RetFlowNo { get; private set; }

        /// <summary>
        /// 保存后的找零
        /// </summary>
        public decimal RetChange { get; private set; }

        /// <summary>
        /// 退货的原流水号（扫码付款按原单的交易号退款），销售时为null
        /// </summary>
        public string RefundFlowNo { get; set; }

        #endregion

        #region 付款

        /// <summary>
        /// 付款方式按钮：现金在前
        /// </summary>
        private void InitPayWayButtons()
        {
            LHButtonPlus[] lButtons = { lhButtonPlus_PayWay1, lhButtonPlus_PayWay2, lhButtonPlus_PayWay3, lhButtonPlus_PayWay4, lhButtonPlus_PayWay5,
                lhButtonPlus_PayWay6, lhButtonPlus_PayWay7, lhButtonPlus_PayWay8, lhButtonPlus_PayWay9, lhButtonPlus_PayWay10, lhButtonPlus_PayWay11 };
            // True sorts before false, so RMB comes first. List.Sort is not stable, so the order
            // of the other methods is not guaranteed to be kept.
            mListPayWay.Sort((a, b) => (b.pay_way == COIN_RMB).CompareTo(a.pay_way == COIN_RMB));
            // Only as many buttons as there are methods are shown, up to eleven. Each Tag holds
            // the pay_way code that PayWayButton_Click reads.
            for (int i = 0; i < lButtons.Length; i++)
            {
                lButtons[i].Visible = i < mListPayWay.Count;
                if (i < mListPayWay.Count)
                {
                    lButtons[i].MyText = mListPayWay[i].pay_name;
                    lButtons[i].Tag = mListPayWay[i].pay_way;
                }
            }
        }

        /// <summary>
        /// 按付款方式付款，金额取输入框（空时为未付金额）
        /// </summary>
        private void PayWayButton_Click(object sender, EventArgs e)
        {
            // Convert.ToString turns a null Tag into "", so a button with no tag does nothing.
            string lPayWay = Convert.ToString(((Control)sender).Tag);
            if (lPayWay == "")
            {
                return;
            }
            //积分付款：输入要用的积分，折成金额
            if (lPayWay == PAY_WAY_VIP_SCORE && GetVipInfo() != null)
            {
                // The dialog turns the points chosen into money, which is written to the input box
                // and then parsed like a typed amount. With no member the dialog is skipped, and
                // CheckVipScore later reports the missing card.
                using (FormPayByVipScore lForm = new FormPayByVipScore(mVipInfo, UnPayAmt, 0))
                {
                    if (lForm.ShowDialog(this) != DialogResult.OK || lForm.ReturnMoney <= 0)
                    {
                        return;
                    }
                    textBox_Input.Text = lForm.ReturnMoney.ToString("0.00");
                }
            }
            decimal lAmt;
            // An empty input box means pay the whole remaining amount.
            if (textBox_Input.Text.Trim() == "")
            {
                lAmt = UnPayAmt;
            }
            else if (!decimal.TryParse(textBox_Input.Text.Trim(), out lAmt))
            {
                lhLabel_Message.Text = "金额输入错误";
                return;
            }
            DoPay(lPayWay, lAmt);
        }

        /// <summary>
        /// 其他付款方式
        /// </summary>
        private void OtherPayWay_Click(object sender, EventArgs e)
        {
            using (FormOtherPayWay lForm = new FormOtherPayWay())
            {
                if (lForm.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(lForm.RetPayWay))
                {
                    // A throwaway Control carries the chosen code in its Tag so the button click
                    // path can be reused.
                    PayWayButton_Click(new Control() { Tag = lForm.RetPayWay }, e);
                }
            }
        }

        /// <summary>
        /// 付款：现金可以找零，其他付款不能超过未付金额；付清后保存单据
        /// </summary>
        /// <returns>是否已付清并保存</returns>
        public bool DoPay(string aPayWay, decimal aAmt)
        {
            //订金或微信订单已抵扣全部应收：不用再付款
            if (mDiscountAmt > 0 && UnPayAmt <= 0)
            {
                // When deductions already cover the whole amount, any method and amount finishes
                // at once without adding a flow.
                return FinishPay();
            }
            // This also stops payment when nothing is due and there was no deduction.
            if (aAmt <= 0 || UnPayAmt <= 0)
            {
                lhLabel_Message.Text = "付款金额必须大于0";
                return false;
            }
            // Codes not in the loaded list, such as one picked in the other-payment dialog, are
            // looked up in the database.
            PayWayInfo lPayWay = mListPayWay.Find(p => p.pay_way == aPayWay) ?? mPayWayBLL.GetModelByPayWay(aPayWay);
            if (lPayWay == null)
            {
                lhLabel_Message.Text = "付款方式[" + aPayWay + "]不存在";
                return false;
            }
            // A null flow is reported as an amount over the unpaid remainder.
            PayflowInfo lPay = PayBLL.NewPayFlow(lPayWay, aAmt, UnPayAmt);
            if (lPay == null)
            {
                lhLabel_Message.Text = lPayWay.pay_name + "不能大于未付金额";
                return false;
            }
            // The points check runs before anything is recorded. The new amount is not in
            // mListPayFlow yet, so it is not counted twice.
            if (aPayWay == PAY_WAY_VIP_SCORE && !CheckVipScore(lPayWay, aAmt))
            {
                return false;
            }
            // When RefundFlowNo is set, a scan method refunds to the gateway instead of showing
            // the scan dialog, and the refund number is stored as the trade number.
            if (FormLhPay.IsLhPayWay(lPayWay.pay_way) && RefundFlowNo != null)
            {
                lPay.pay_trade_no = LhPayRefund(lPayWay, aAmt);
                if (lPay.pay_trade_no == null)
                {
                    return false;
                }
            }
            else if (FormLhPay.IsLhPayWay(lPayWay.pay_way))
            {
                //扫码支付：付款成功后记付款码类型的付款方式和交易号
                using (FormLhPay lForm = new FormLhPay(aAmt))
                {
                    if (lForm.ShowDialog(this) != DialogResult.OK)
                    {
                        lhLabel_Message.Text = "扫码支付未完成";
                        return false;
                    }
                    // The scan dialog may replace the method with the one matching the scanned
                    // code.
                    lPay.pay_way = (lForm.PayInfo ?? lPayWay).pay_way;
                    lPay.pay_name = (lForm.PayInfo ?? lPayWay).pay_name;
                    lPay.pay_trade_no = lForm.OutTradeNo;
                }
            }
            // RefreshPay does not touch the change label, so change is shown after the refresh.
            mListPayFlow.Add(lPay);
            mPayedAmt += lPay.convert_amt;
            textBox_Input.Text = "";
            RefreshPay();
            if (lPay.chg_amt > 0)
            {
                lhLabel_Change.Text = "找零: " + lPay.chg_amt.ToString("0.00");
            }
            // A partial payment keeps the dialog open and returns false.
            if (UnPayAmt > 0)
            {
                return false;
            }
            return FinishPay();
        }

        /// <summary>
        /// 扫码付款的退货：按原单该付款方式的交易号向支付网关退款
        /// </summary>
        /// <returns>退款单号，原单没有该付款或退款失败时为null</returns>
        private string LhPayRefund(PayWayInfo aPayWay, decimal aAmt)
        {
            // Reads the original bill's pay flows at this branch and takes the first one with the
            // same method and a non-empty trade number. Convert.ToString turns DBNull into "".
            System.Data.DataRow lOrgPay = Array.Find(DBManage.LocalDal.PayFlow_GetDataTable(PosInit.mBranchNo, "", RefundFlowNo).Select(),
                r => Convert.ToString(r["pay_way"]) == aPayWay.pay_way && Convert.ToString(r["pay_trade_no"]) != "");
            if (lOrgPay == null)
            {
                lhLabel_Message.Text = "原单没有" + aPayWay.pay_name + "付款";
                return null;
            }
            // The WeChat scan code maps to the WeChat gateway type; every other scan method is
            // refunded as Alipay.
            LhPayRefundResult lResult = LhPayUtils.Refund(aPayWay.pay_way == FormLhPay.EXPENSE_PAY_BY_LH_WX ? Device.BarCode.PayBarCode.PAY_TYPE_WEIXIN
                : Device.BarCode.PayBarCode.PAY_TYPE_ALIPAY, lOrgPay["pay_trade_no"].ToString(), aAmt);
            // Any return code other than the success string counts as a failure.
            if (lResult.strReturnCode != LhPayRefundResult.RETURN_VALUE_SUCCESS)
            {
                lhLabel_Message.Text = aPayWay.pay_name + "退款失败: " + lResult.strMsg + " " + lResult.strSubMsg;
                return null;
            }
            return lResult.strOutRefundNo;
        }

        /// <summary>
        /// 当前单据的会员，非会员单为null
        /// </summary>
        private VipInfo GetVipInfo()
        {
            // Loads the member only when the bill has a Vip_Code, and tries again on each call
            // while the result is still null.
            if (mVipInfo == null && !string.IsNullOrEmpty(SaleBillBLL.mCurSaleBillInfo.Vip_Code))
            {
                mVipBLL = new VipBLL();
                mVipInfo = mVipBLL.GetModelByCardId(SaleBillBLL.mCurSaleBillInfo.Vip_Code);
            }
            return mVipInfo;
        }

        /// <summary>
        /// 积分付款：所需积分(金额 × 汇率)加上本单已用的积分不能超过会员可用积分
        /// </summary>
        private bool CheckVipScore(PayWayInfo aPayWay, decimal aAmt)
        {
            if (GetVipInfo() == null)
            {
                lhLabel_Message.Text = "请先刷会员卡";
                return false;
            }
            // A rate of 0 is treated as 1. Example: 10.00 at rate 100 needs 1000 points. Earlier
            // score flows add convert_amt × coin_rate, and negative vip_acc_num on sale rows adds
            // the points goods already use.
            decimal lUsed = aAmt * (aPayWay.rate == 0 ? 1 : aPayWay.rate);
            mListPayFlow.ForEach(p => { if (p.pay_way == PAY_WAY_VIP_SCORE) lUsed += p.convert_amt * p.coin_rate; });
            SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.ForEach(r => { if (r.vip_acc_num < 0) lUsed -= r.vip_acc_num; });
            if (lUsed > mVipInfo.now_acc_num)
            {
                lhLabel_Message.Text = string.Format(SOLRANIX.ZM.Data.Resources.VIP_SCORE_ENOUGH_WARN, mVipInfo.now_acc_num.ToString("0.##"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 付清：保存、打印、开钱箱
        /// </summary>
        private bool FinishPay()
        {
            // Whether any cash flow exists is passed on to the save call.
            bool lHaveCash = mListPayFlow.Exists(p => p.pay_way == COIN_RMB);
            //订金抵扣的金额：订金单的付款方式，记为订金单的负付款（PayBLL.FinishCheckout）
            PayflowInfo lDepositPay = null;
            // The deposit counts only for a normal sale. It is recorded as min(paid, total), for
            // example total 100 with deposit 30 gives 30, and it is tied to the deposit bill
            // through flow_no.
            if (mSSI == null && mOrderSSI != null)
            {
                lDepositPay = PayBLL.NewPayFlow(new PayWayInfo { pay_way = mOrderSSI.pay_way, pay_name = "订金" }, Math.Min(mOrderSSI.payed_amt ?? 0, mTotalAmt), mTotalAmt);
                lDepositPay.flow_no = mOrderSSI.flow_no;
            }
            // Only the first WeChat order is passed to FinishCheckout.
            RetFlowNo = mSSI != null ? mPayBLL.SaveDeposit(mSSI, mListPayFlow, lHaveCash)
                : mPayBLL.FinishCheckout(mListPayFlow, lHaveCash,
                mListWxOrder != null && mListWxOrder.Count > 0 ? mListWxOrder[0] : null, lDepositPay);
            // On a failed save the dialog stays open and the deposit is left unmarked.
            if (RetFlowNo == null)
            {
                lhLabel_Message.Text = "保存单据失败";
                return false;
            }
            if (lDepositPay != null)
            {
                //订金已用于本单，订金单记为销售(2)
                mOrderSSI.pay_flag = "2";
                using (DepositBLL lDepositBLL = new DepositBLL())
                {
                    lDepositBLL.UpdateDeposit(new List<SaleSpeInfo> { mOrderSSI }, null);
                }
            }
            // The change returned to the caller is the sum of chg_amt over all flows, and it is
            // also sent to the customer display.
            RetChange = 0;
            mListPayFlow.ForEach(p => RetChange += p.chg_amt);
            DeviceCtrl.mCustDisplay.Display(Device.CustDisplay.CHANGE, RetChange);
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// 刷新金额和付款明细
        /// </summary>
        private void RefreshPay()
        {
            // Shows the total after deductions, matching the base that UnPayAmt uses.
            lhLabel_Total.Text = "应收: " + (mTotalAmt - mDiscountAmt).ToString("0.00");
            lhLabel_Payed.Text = "已付: " + mPayedAmt.ToString("0.00");
            lhLabel_UnPay.Text = "未付: " + UnPayAmt.ToString("0.00");
            // The grid is rebuilt from mListPayFlow on every refresh.
            dataGridView_PayFlow.Rows.Clear();
            foreach (PayflowInfo lPay in mListPayFlow)
            {
                dataGridView_PayFlow.Rows.Add(lPay.pay_name, lPay.pay_amount.ToString("0.00"), lPay.chg_amt.ToString("0.00"));
            }
            DeviceCtrl.mCustDisplay.Display(Device.CustDisplay.TOTAL, UnPayAmt);
        }

        /// <summary>
        /// 小键盘
        /// </summary>
        private void KeyButton_Click(object sender, EventArgs e)
        {
            // The button text decides the action. Digits, "00" and the dot are appended without
            // checks; the text is parsed only when paying.
            string lKey = ((LHButtonPlus)sender).MyText;
            switch (lKey)
            {
                case "清除":
                    textBox_Input.Text = "";
                    break;
                case "退格":
                    if (textBox_Input.Text.Length > 0)
                    {
                        textBox_Input.Text = textBox_Input.Text.Substring(0, textBox_Input.Text.Length - 1);
                    }
                    break;
                case "取消":
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case "现金":
                    PayWayButton_Click(new Control() { Tag = COIN_RMB }, e);
                    break;
                default:
                    textBox_Input.Text += lKey;
                    break;
            }
            // Focus returns to the input box so keyboard entry and Enter keep working.
            textBox_Input.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape cancels the dialog, and Enter pays the input amount in cash. Returning true
            // stops the key from going any further.
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                return true;
            }
            if (keyData == Keys.Enter)
            {
                PayWayButton_Click(new Control() { Tag = COIN_RMB }, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
    }
}
