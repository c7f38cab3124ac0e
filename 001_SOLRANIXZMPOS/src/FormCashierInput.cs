using System;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.Setting;
using System.Transactions;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.VIP;
using SOLRANIX.ZM.POS;


namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 营业员和小票备注输入
    /// </summary>
    public partial class FormCashierInput : FormChild
    {
        public FormCashierInput()
        {
            InitializeComponent();
        }

        #region 退出

        /// <summary>
        /// Runs through Thread2 with this form as sender, so the cast holds.
        /// </summary>
        private void ConfirmCallback(object sender, EventArgs e)
        {
            FormCashierInput varFormCashierInput = (FormCashierInput)sender;
            varFormCashierInput.DialogResult = DialogResult.OK;
        }

        private void TxtKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter in any wired text box confirms via a posted callback, not directly.
                new Thread2().Start(this, new EventHandler(this.ConfirmCallback));
            }
        }
        #endregion

        //限制只能输入为数字
        private void NumberKeyPress(object sender, KeyPressEventArgs e)
        {

            // Only digits 0 to 9 and control characters such as Backspace pass; everything else,
            // including '-' and '.', is dropped.
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #region 属性
        public SaleManInfo RetSaleMan
        {
            get
            {
                // Always null at present.
                return null;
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
