using System;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Setting;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 订单销售结算单
    /// </summary>
    public partial class FormOrderInput : FormChild
    {
        #region 退出
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        /// <summary>
        /// saleAmt is accepted but not stored.
        /// </summary>
        public FormOrderInput(decimal saleAmt)
        {
            InitializeComponent();
        }


        private bool HandleKey()
        {
            return true;
        }

        /// <summary>
        /// Every command key goes to HandleKey and is reported handled, so keys never reach the
        /// base form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            {
                this.HandleKey();
                return true;
            }
        }
        #region 属性
        /// <summary>
        /// Always null; check before use after OK.
        /// </summary>
        public OrderSaleFlowInfo OSFI
        {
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
