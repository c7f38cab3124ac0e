using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Device;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 退货流水号输入
    /// </summary>
    public partial class FormRefundFlowNoInput : FormChild
    {
        public FormRefundFlowNoInput()
        {
            InitializeComponent();
        }

        private void TxtFlowNoKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Only a number accepted by CheckFlowNo closes with OK; otherwise the dialog stays
                // open.
                if (this.CheckFlowNo())
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        public bool CheckFlowNo()
        {
            // Always true as shown.
            return true;
        }

        #region 属性
        public string FlowNo
        {
            get
            {
                // Always null at present, even after OK.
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
