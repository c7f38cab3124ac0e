/*
 * Takes payment for the current sale on the touch-screen till. The amount due is summed from the
 * shared current bill when the form opens, and each pay-way button or Enter records one payment
 * flow against the unpaid balance. Once nothing is left unpaid, the bill is saved and printed,
 * change is shown on the customer display, and a success dialog appears before the form closes
 * with OK. Cancel or Escape closes with Cancel, and ListPayFlow and RetFlowNo expose the outcome
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 正正小票机结算界面：付款方式按钮、小键盘；付清后保存、打印，显示结算成功
    /// </summary>
    public partial class FormZZCheckout : Form
    {
        public static readonly string CLASS_NAME = "FormZZCheckout";

        /// <summary>
        /// 付款方式按钮个数
        /// </summary>
        private const int PAYWAY_BUTTON_COUNT = 4;

        private PayBLL mPayBLL;
        private PayWayBLL mPayWayBLL = new PayWayBLL();
        private List<PayWayInfo> mListPayWay;
        private List<PayflowInfo> mListPayFlow = new List<PayflowInfo>();
        /// <summary>
        /// Sum of sale_money over the bill's sale flows, fixed at construction; mPayedAmt grows by
        /// each flow's convert_amt, and UnPayAmt is their difference.
        /// </summary>
        private decimal mTotalAmt;
        private decimal mPayedAmt;

        /// <summary>
        /// 调用构造器
        /// </summary>
        /// <param name="aFormZZPos">正正pos</param>
        public FormZZCheckout(FormZZPos aFormZZPos)
        {
            InitializeComponent();
            mPayBLL = new PayBLL(aFormZZPos, this, 1);
            // The current bill must already hold its sale flows; an empty bill gives a total of 0,
            // and then every payment is refused because UnPayAmt is not above 0.
            foreach (SaleFlowInfo lRow in SaleBillBLL.mCurSaleBillInfo.List_SaleFlow)
            {
                mTotalAmt += lRow.sale_money;
            }
            mListPayWay = mPayWayBLL.GetModelList() ?? new List<PayWayInfo>();
            InitPayWayButtons();
            RefreshPay();
        }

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
            get { return mTotalAmt - mPayedAmt; }
        }

        /// <summary>
        /// 保存后的流水号
        /// </summary>
        public string RetFlowNo { get; private set; }

        #endregion

        #region 付款

        /// <summary>
        /// 付款方式按钮：现金在前
        /// </summary>
        private void InitPayWayButtons()
        {
            // True sorts before false here, so the COIN_RMB entry comes first and gets the first
            // button; List.Sort is not stable, so the others may change order.
            mListPayWay.Sort((a, b) => (b.pay_way == FormCheckOut.COIN_RMB).CompareTo(a.pay_way == FormCheckOut.COIN_RMB));
            // Only the first PAYWAY_BUTTON_COUNT ways get buttons, but DoPay still accepts any way
            // in the full list.
            for (int i = 0; i < mListPayWay.Count && i < PAYWAY_BUTTON_COUNT; i++)
            {
                LHButtonPlus lButton = new LHButtonPlus();
                lButton.MyFont = new Font("Microsoft YaHei", 16F, FontStyle.Bold);
                lButton.MyForeColor = Color.Black;
                lButton.MyText = mListPayWay[i].pay_name;
                lButton.Tag = mListPayWay[i].pay_way;
                lButton.Size = new Size(150, 70);
                lButton.Margin = new Padding(4);
                lButton.Click += new EventHandler(this.PayWayButton_Click);
                flpPayWay.Controls.Add(lButton);
            }
        }

        /// <summary>
        /// 按付款方式付款，金额取输入框（空时为未付金额）
        /// </summary>
        private void PayWayButton_Click(object sender, EventArgs e)
        {
            decimal lAmt;
            // Empty input pays the whole balance: with 35.50 due and 20.00 already paid, a tap
            // pays 15.50.
            if (textBox_Input.Text.Trim() == "")
            {
                lAmt = UnPayAmt;
            }
            else if (!decimal.TryParse(textBox_Input.Text.Trim(), out lAmt))
            {
                labelMessage.Text = "金额输入错误";
                return;
            }
            DoPay(Convert.ToString(((Control)sender).Tag), lAmt);
        }

        /// <summary>
        /// 付款：现金可以找零，其他付款不能超过未付金额；付清后保存单据
        /// </summary>
        /// <returns>是否已付清并保存</returns>
        public bool DoPay(string aPayWay, decimal aAmt)
        {
            // Rejects non-positive amounts and any payment once the balance is already settled.
            if (aAmt <= 0 || UnPayAmt <= 0)
            {
                labelMessage.Text = "付款金额必须大于0";
                return false;
            }
            PayWayInfo lPayWay = mListPayWay.Find(p => p.pay_way == aPayWay);
            if (lPayWay == null)
            {
                labelMessage.Text = "付款方式[" + aPayWay + "]不存在";
                return false;
            }
            PayflowInfo lPay = PayBLL.NewPayFlow(lPayWay, aAmt, UnPayAmt);
            if (lPay == null)
            {
                labelMessage.Text = lPayWay.pay_name + "不能大于未付金额";
                return false;
            }
            mListPayFlow.Add(lPay);
            // The balance falls by convert_amt, the recorded flow's converted amount, not by the
            // typed amount.
            mPayedAmt += lPay.convert_amt;
            textBox_Input.Text = "";
            labelMessage.Text = "";
            RefreshPay();
            if (UnPayAmt > 0)
            {
                return false;
            }
            // Saving starts only when a payment brings the balance to 0 or below.
            return FinishPay();
        }

        /// <summary>
        /// 付清：保存、上传、打印小票、开钱箱，显示结算成功
        /// </summary>
        private bool FinishPay()
        {
            // A null flow number means the save failed; nothing is printed and the form stays
            // open.
            RetFlowNo = mPayBLL.ZZ_SaveData();
            if (RetFlowNo == null)
            {
                labelMessage.Text = "保存单据失败";
                return false;
            }
            mPayBLL.PrintPayTicket_ZZ();
            decimal lPayAmt = 0;
            decimal lChange = 0;
            // Totals the tendered amounts and change across all flows; the success dialog shows
            // the first flow's pay name, and at least one flow always exists at this point.
            foreach (PayflowInfo lPay in mListPayFlow)
            {
                lPayAmt += lPay.pay_amount;
                lChange += lPay.chg_amt;
            }
            DeviceCtrl.mCustDisplay.Display(Device.CustDisplay.CHANGE, lChange);
            LhLog.Info(LogType.CheckoutLog, CLASS_NAME, "paid " + RetFlowNo + " amount " + mTotalAmt + " payed " + lPayAmt);
            using (FormZZCheckoutSuccess lForm = new FormZZCheckoutSuccess(mTotalAmt, lPayAmt, mListPayFlow[0].pay_name, RetFlowNo))
            {
                lForm.ShowDialog(this);
            }
            // Setting DialogResult closes the modal form and tells the caller the sale was paid.
            this.DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// 刷新金额
        /// </summary>
        private void RefreshPay()
        {
            labelTotal.Text = "应付: " + mTotalAmt.ToString("0.00");
            labelPayed.Text = "已付: " + mPayedAmt.ToString("0.00");
            labelUnPay.Text = "未付: " + UnPayAmt.ToString("0.00");
            DeviceCtrl.mCustDisplay.Display(Device.CustDisplay.TOTAL, UnPayAmt);
        }

        /// <summary>
        /// 小键盘
        /// </summary>
        private void KeyButton_Click(object sender, EventArgs e)
        {
            // Keys are told apart by their caption text, so the captions set in
            // InitializeComponent and these cases must match.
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
                    // Closes the modal form without saving; flows already recorded stay in
                    // ListPayFlow.
                    this.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    // Digits, '.' and '00' are appended without checks; malformed text is caught
                    // by TryParse when paying.
                    textBox_Input.Text += lKey;
                    break;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                return true;
            }
            if (keyData == Keys.Enter)
            {
                // Enter pays in COIN_RMB through the same path as a button, using a throwaway
                // control whose Tag carries the pay way; returning true keeps the key from
                // reaching the text box.
                PayWayButton_Click(new Control() { Tag = FormCheckOut.COIN_RMB }, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
    }
}
