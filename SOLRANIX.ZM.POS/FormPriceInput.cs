/*
 * Dialog that asks for an item price. Enter closes it with OK, and the caller reads Price, which
 * parses the text at that moment.
 */
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 商品价格输入
    /// </summary>
    public partial class FormPriceInput : FormChild
    {
        public FormPriceInput()
        {
            InitializeComponent();
        }

        private void TxtPriceKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // The text isn't checked here; Price turns unparsable input into 0.
                this.DialogResult = DialogResult.OK;
            }
        }

        #region 属性
        public decimal Price
        {
            get
            {
                // 不是数字时为 0
                decimal tPrice;
                // For example "9.90" gives 9.90 and "x" gives 0. A negative value is returned as
                // typed.
                return decimal.TryParse(txtPrice.Text.Trim(), out tPrice) ? tPrice : 0.0M;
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
