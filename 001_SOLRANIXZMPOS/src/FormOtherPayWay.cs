using System;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.POS
{
    public partial class FormOtherPayWay : FormChild
    {
        public FormOtherPayWay()
        {
            InitializeComponent();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void PayWayDoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void ConfirmPayWay()
        {
            this.DialogResult = DialogResult.OK;
        }

        #region 属性
        public string RetPayWay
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
