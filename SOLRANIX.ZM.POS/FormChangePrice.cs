/*
 * Dialog that asks for a new price and whether it replaces the unit price or the line amount.
 * Enter in the value box closes it with OK once CheckInput accepts the text. The caller then reads
 * ChangePriceType and ChangePriceValue.
 */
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
                // Closes on Enter once CheckInput accepts the value.
                if (CheckInput())
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// 新价格须是不小于 0 的数
        /// </summary>
        private bool CheckInput()
        {
            decimal tValue;
            // Text that doesn't parse is rejected, and so is a negative value. Zero passes: "0"
            // and "12.5" are accepted, "-1" and "abc" are not.
            if (!decimal.TryParse(txtValue.Text.Trim(), out tValue) || tValue < 0)
            {
                labMessage.Text = "请输入正确的价格";
                txtValue.SelectAll();
                return false;
            }
            return true;
        }

        #region 属性
        /// <summary>
        /// 0 改单价，1 改金额(行小计)
        /// </summary>
        public int ChangePriceType
        {
            get
            {
                // 1 only when rbType1 is checked; any other state, including no button checked,
                // gives 0.
                return rbType1.Checked ? 1 : 0;
            }
        }

        public decimal ChangePriceValue
        {
            get
            {
                decimal tValue;
                // The text is parsed again on each read. After CheckInput passed, this equals the
                // accepted value; unparsable text gives 0.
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
