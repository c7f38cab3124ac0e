using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.GarviLio;

namespace SOLRANIX.ZM.POS
{
    public partial class FormGetDepositSheetNo : FormChild
    {
        #region 属性
        /// <summary>
        /// Always null at present, so a caller must not rely on it after OK.
        /// </summary>
        public string RetSheetNo
        {
            get
            {
                return null;
            }
        }
        #endregion

        public FormGetDepositSheetNo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always true, so the error branch in SheetNoKeyDown is never reached as written.
        /// </summary>
        public bool CheckSheetNo()
        {
            return true;
        }

        private void SheetNoKeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Enter counts; Enter with a modifier gives a different KeyData and is
            // ignored.
            if (e.KeyData == Keys.Enter)
            {
                if (this.CheckSheetNo())
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // On a rejected number the dialog stays open and the label is shown with empty
                    // text.
                    returnLabel.Visible = true;
                    returnLabel.Text = "";
                }
            }
        }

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
