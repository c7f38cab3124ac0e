/*
 * Dialog that takes a discount as a percentage or as a fixed amount off. Enter in the value box
 * closes it with OK only after CheckInput accepts the value for the chosen type. The caller then
 * reads DiscountType and DiscountValue.
 */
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
            // Enter closes with OK once CheckInput accepts the value.
            if (e.KeyData == Keys.Enter && CheckInput())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 折扣率须在 0 到 100 之间，折让金额须大于 0
        /// </summary>
        private bool CheckInput()
        {
            decimal tValue;
            // In percentage mode 85 passes but 0 and 120 fail. In amount mode any positive value
            // passes, for example 500. Unparsable text fails in both modes.
            if (!decimal.TryParse(txtValue.Text.Trim(), out tValue) || tValue <= 0
                || (this.DiscountType == 0 && tValue > 100))
            {
                // The message follows the current mode, so switching the radio button changes
                // which rule and text apply.
                labMessage.Text = this.DiscountType == 0 ? "请输入 0 到 100 之间的折扣率" : "请输入大于 0 的折让金额";
                txtValue.SelectAll();
                return false;
            }
            return true;
        }

        #region 属性

        /// <summary>
        /// 0 折扣率(%)，1 折让金额
        /// </summary>
        public int DiscountType
        {
            get
            {
                // Any state other than rbType1 checked, including no button checked, means 0, the
                // percentage mode.
                return rbType1.Checked ? 1 : 0;
            }
        }
        public decimal DiscountValue
        {
            get
            {
                decimal tValue;
                // The text is parsed again here; unparsable text reads as 0.
                return decimal.TryParse(txtValue.Text.Trim(), out tValue) ? tValue : 0M;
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
