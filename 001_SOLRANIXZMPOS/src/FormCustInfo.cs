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
            FormCustInfo varFormCustInfo = (FormCustInfo)sender;
            varFormCustInfo.MainCloseAll();
        }

        /// <summary>
        /// The close is posted through Thread2 with this form as sender, so CloseAllCallback runs
        /// with the form as its argument; the return value is always true.
        /// </summary>
        private Boolean CloseAll()
        {
            new Thread2().Start(this, new EventHandler(this.CloseAllCallback));
            return true;
        }

        /// <summary>
        /// Every command key is swallowed and routed to CloseAll, so no key reaches the base form's
        /// handling here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            this.CloseAll();
            return true;
        }

        #region 属性
        public SaleSpeInfo RetSaleSpeInfo
        {
            // Currently always null, so callers must handle a missing result even after OK.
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
