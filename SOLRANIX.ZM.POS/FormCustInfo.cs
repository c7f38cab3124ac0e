/*
 * Collects contact details for a special customer and returns them as a SaleSpeInfo. OK closes the
 * dialog with OK. Esc is caught before normal key handling and asks the main form to close
 * everything, through a callback given to Thread2 rather than a direct call.
 */
using System;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.VIP;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.POS;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 特殊客户资料录入
    /// </summary>
    public partial class FormCustInfo : FormChild
    {
        public FormCustInfo()
        {
            InitializeComponent();
        }

        #region 退出

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        private void CloseAllCallback(object sender, EventArgs e)
        {
            // The sender is cast back to this form type, which is the form that CloseAll gives to
            // Thread2.
            FormCustInfo varFormCustInfo = (FormCustInfo)sender;
            varFormCustInfo.MainCloseAll();
        }

        private Boolean CloseAll()
        {
            new Thread2().Start(this, new EventHandler(this.CloseAllCallback));
            // Always reports success; the close itself happens when the callback runs.
            return true;
        }

        /// <summary>
        /// Esc is routed to CloseAll; other keys reach the base form's handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.CloseAll();
                // Returning true marks Esc as handled, so the base form never processes it.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region 属性
        public SaleSpeInfo RetSaleSpeInfo
        {
            // 录入的客户资料
            get
            {
                // A new object is built from the trimmed text boxes on every read, so edits show
                // in the next read and empty boxes give empty strings.
                SaleSpeInfo tInfo = new SaleSpeInfo();
                tInfo.cust_name = txtCustName.Text.Trim();
                tInfo.cust_man = txtCustMan.Text.Trim();
                tInfo.cust_tel = txtCustTel.Text.Trim();
                tInfo.cust_addr = txtCustAddr.Text.Trim();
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
