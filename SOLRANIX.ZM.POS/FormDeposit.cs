/*
 * Dialog that takes a deposit amount for a deposit sheet. One constructor opens an existing sheet
 * with its customer data and order amount read-only. The other starts a blank sheet carrying the
 * given pay_flag. btnOK_Click checks the amount, copies the fields into mSaleSpe and closes with
 * OK, and RetSSI hands that sheet back only for OK. Esc goes through CloseAll, whose callback
 * calls MainCloseAll on this form.
 */
using System;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using System.Transactions;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Device.BarCode;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.Data.WxData;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 订金结算单
    /// </summary>
    public partial class FormDeposit : FormChild
    {
        /// <summary>
        /// 订金单；新收订金时为空白单
        /// </summary>
        private SaleSpeInfo mSaleSpe;

        /// <summary>
        /// 打开已有的订金单(客户资料和订单金额只读，录入本次订金)
        /// </summary>
        public FormDeposit(SaleSpeInfo aSaleSpe)
        {
            InitializeComponent();
            mSaleSpe = aSaleSpe;
            txtCustName.Text = aSaleSpe.cust_name;
            txtCustTel.Text = aSaleSpe.cust_tel;
            txtCustAddr.Text = aSaleSpe.cust_addr;
            txtSaleAmt.Text = aSaleSpe.sale_amt.ToString("0.00");
            // pay_amt is nullable; a null amount is shown as 0.00.
            txtPayAmt.Text = (aSaleSpe.pay_amt ?? 0M).ToString("0.00");
            // These boxes are read-only, so btnOK_Click writes their loaded values back unchanged
            // for an existing sheet.
            txtCustName.ReadOnly = txtCustTel.ReadOnly = txtCustAddr.ReadOnly = txtSaleAmt.ReadOnly = true;
            // Focus starts in the deposit box because it is the only field left to edit.
            this.ActiveControl = txtPayAmt;
        }

        /// <summary>
        /// 新收订金，state 为订金单状态
        /// </summary>
        public FormDeposit(string state)
        {
            InitializeComponent();
            // The blank sheet is filled by btnOK_Click; until then only pay_flag is set.
            mSaleSpe = new SaleSpeInfo();
            mSaleSpe.pay_flag = state;
        }

        #region 退出
        private void CancelCallback(object sender, EventArgs e)
        {
            FormDeposit varFormDeposit = (FormDeposit)sender;
            varFormDeposit.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 订金须大于 0 且不超过订单金额；通过后以 OK 关闭，否则提示并留在窗体
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            decimal tSaleAmt, tPayAmt;
            // The parse result is ignored, so blank or unreadable order-amount text becomes 0, and
            // a 0 amount turns off the upper limit below.
            decimal.TryParse(txtSaleAmt.Text.Trim(), out tSaleAmt);
            // Examples: order 100 with deposit 120 is rejected, order 0 with deposit 120 is
            // accepted, and a deposit of 0 or unparsable text is rejected.
            if (!decimal.TryParse(txtPayAmt.Text.Trim(), out tPayAmt) || tPayAmt <= 0
                || (tSaleAmt > 0 && tPayAmt > tSaleAmt))
            {
                labMessage.Text = "请输入正确的订金金额";
                txtPayAmt.Focus();
                return;
            }
            mSaleSpe.cust_name = txtCustName.Text.Trim();
            mSaleSpe.cust_tel = txtCustTel.Text.Trim();
            mSaleSpe.cust_addr = txtCustAddr.Text.Trim();
            // For a new sheet the order amount comes from the typed text, or 0 when that text
            // didn't parse.
            mSaleSpe.sale_amt = tSaleAmt;
            mSaleSpe.pay_amt = tPayAmt;
            this.DialogResult = DialogResult.OK;
        }

        private void CloseAllCallback(object sender, EventArgs e)
        {
            // The cast needs the form as sender, which CloseAll supplies.
            FormDeposit varFormDeposit = (FormDeposit)sender;
            varFormDeposit.MainCloseAll();
        }

        private Boolean CloseAll()
        {
            new Thread2().Start(this, new EventHandler(this.CloseAllCallback));
            return true;
        }

        /// <summary>
        /// Esc triggers CloseAll; returning true stops further key processing. Other keys reach
        /// the base form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {           
            if (keyData == Keys.Escape)
            {
                this.CloseAll();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region 属性
        public SaleSpeInfo RetSSI
        {
            // 确定后的订金单，取消时为 null
            get
            {
                // The sheet is handed back only after OK. For any other result, including the Esc
                // path, the caller gets null.
                return this.DialogResult == DialogResult.OK ? mSaleSpe : null;
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            base.Dispose(disposing);
        }


        private void ReleaseResources()
        {
        }
        #endregion


    }
}
