using SOLRANIX.ZM.PosBase;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Setting;

namespace SOLRANIX.ZM.POS
{
    public partial class FormDiscountInput : FormChild
    {
        public FormDiscountInput()
        {
            InitializeComponent();
        }

        private void TxtValueKeyDown(object sender, KeyEventArgs e)
        {
            // Enter closes with OK without calling CheckInput.
            if (e.KeyData == Keys.Enter)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private bool CheckInput()
        {
            return true;
        }

        #region 属性

        /// <summary>
        /// Fixed at 0 for now, like DiscountValue below.
        /// </summary>
        public int DiscountType
        {
            get
            {
                return 0;
            }
        }
        public decimal DiscountValue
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
