using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.POS
{
    public partial class FormChangePrice : FormChild
    {
        public FormChangePrice()
        {
            InitializeComponent();
        }

        private void TxtValueKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Closes on Enter without calling CheckInput.
                this.DialogResult = DialogResult.OK;
            }
        }

        private bool CheckInput()
        {
            return true;
        }

        #region 属性
        public int ChangePriceType
        {
            get
            {
                // Fixed at 0, like ChangePriceValue.
                return 0;
            }
        }

        public decimal ChangePriceValue
        {
            get
            {
                return 0M;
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
