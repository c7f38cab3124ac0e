using System;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 授权录入窗体
    /// </summary>
    public partial class FormAccessAuth : FormChild
    {
        #region 构造函数
        /// <summary>
        /// posGrant is accepted but not stored.
        /// </summary>
        public FormAccessAuth(OperAuth posGrant)
        {
            InitializeComponent();
        }

        #endregion

        #region 退出
        private void OkCallback(object sender, EventArgs e)
        {
            FormAccessAuth varFormAccessAuth = (FormAccessAuth)sender;
            varFormAccessAuth.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Always returns true; the result is set later by OkCallback.
        /// </summary>
        private Boolean CloseOk()
        {
            new Thread2().Start(this, new EventHandler(this.OkCallback));
            return true;
        }

        #endregion

        #region 事件规则
        private void TxtPasswordKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter confirms with OK; this path does not check the password before closing.
                new Thread2().Start(this, new EventHandler(this.ConfirmCallback));
            }
        }

        /// <summary>
        /// Same effect as OkCallback; both set OK on the sender form.
        /// </summary>
        private void ConfirmCallback(object sender, EventArgs e)
        {
            FormAccessAuth varFormAccessAuth = (FormAccessAuth)sender;
            varFormAccessAuth.DialogResult = DialogResult.OK;
        }

        #endregion
        #region 属性
        public OperatorInfo RetOperator
        {
            get
            {
                // Always null, so callers must not assume an operator after OK.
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
