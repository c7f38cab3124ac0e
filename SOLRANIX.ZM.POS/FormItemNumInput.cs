/*
 * Dialog that asks for an item quantity. Enter closes it with OK and the button closes it with
 * Cancel. The caller reads ItemNum, which parses the text at that moment.
 */
using System;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 商品数量输入
    /// </summary>
    public partial class FormItemNumInput : FormChild
    {
        public FormItemNumInput()
        {
            InitializeComponent();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void TxtNumKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter does not check the text, so the caller gets 0 from ItemNum for non-numeric
                // input.
                this.DialogResult = DialogResult.OK;
            }
        }

        #region 属性
        /// <summary>
        /// 输入的数量；不是数字时为 0
        /// </summary>
        public decimal ItemNum
        {
            get
            {
                decimal tNum;
                // For example "2.5" gives 2.5 and "abc" gives 0. A negative value such as "-1" is
                // returned as it is.
                return decimal.TryParse(txtNum.Text.Trim(), out tNum) ? tNum : 0.0M;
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
