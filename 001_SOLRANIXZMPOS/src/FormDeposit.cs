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
        public FormDeposit(SaleSpeInfo Saleflow)
        {
            InitializeComponent();
        }

        public FormDeposit(string state)
        {
            InitializeComponent();
        }

        #region 退出
        private void CancelCallback(object sender, EventArgs e)
        {
            FormDeposit varFormDeposit = (FormDeposit)sender;
            varFormDeposit.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The OK button closes with Cancel, not OK, via CancelCallback posted through Thread2.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            new Thread2().Start(this, new EventHandler(this.CancelCallback));
        }

        private void CloseAllCallback(object sender, EventArgs e)
        {
            FormDeposit varFormDeposit = (FormDeposit)sender;
            varFormDeposit.MainCloseAll();
        }

        private Boolean CloseAll()
        {
            new Thread2().Start(this, new EventHandler(this.CloseAllCallback));
            return true;
        }

        /// <summary>
        /// All command keys are consumed and trigger CloseAll; returning true stops further key
        /// processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {           
                this.CloseAll();
                return true;
            
        }
        #endregion

        #region 属性
        public SaleSpeInfo RetSSI
        {
            // Always returns null, whatever the dialog result.
            get
            {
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
