/*
 * Dialog that collects customer, delivery date and memo for an order sale. The order amount comes
 * from the caller and is shown read-only. OK closes with OK, Esc closes with Cancel through
 * HandleKey, and the caller reads the entered data through OSFI.
 */
using System;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Setting;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 订单销售结算单
    /// </summary>
    public partial class FormOrderInput : FormChild
    {
        #region 退出
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        /// <summary>
        /// 订单金额
        /// </summary>
        private decimal mSaleAmt;

        public FormOrderInput(decimal saleAmt)
        {
            InitializeComponent();
            // OSFI reports this stored amount, not the text box, so editing txtOrderAmt doesn't
            // change order_amt.
            mSaleAmt = saleAmt;
            txtOrderAmt.Text = saleAmt.ToString("0.00");
            // The delivery date starts as today in yyyy-MM-dd form.
            txtOutDate.Text = DateTime.Today.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Esc：取消订单录入
        /// </summary>
        private bool HandleKey()
        {
            this.DialogResult = DialogResult.Cancel;
            return true;
        }

        /// <summary>
        /// Esc goes to HandleKey and is reported handled; other keys reach the base form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Returning true marks Esc as handled, so the base form never sees it.
                return this.HandleKey();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #region 属性
        /// <summary>
        /// 录入的订单客户、送货和订金资料
        /// </summary>
        public OrderSaleFlowInfo OSFI
        {
            get
            {
                // Each read builds a new object from the current box texts.
                OrderSaleFlowInfo tInfo = new OrderSaleFlowInfo();
                DateTime tOutDate;
                tInfo.cust_name = txtCustName.Text.Trim();
                tInfo.cust_tel = txtCustTel.Text.Trim();
                tInfo.cust_addr = txtCustAddr.Text.Trim();
                // Unparsable text such as "abc" falls back to today's date.
                tInfo.out_date = DateTime.TryParse(txtOutDate.Text.Trim(), out tOutDate) ? tOutDate : DateTime.Today;
                tInfo.order_amt = mSaleAmt;
                tInfo.memo = txtMemo.Text.Trim();
                return tInfo;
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
