/*
 * Dialog that asks a second operator to grant one permission, the OperAuth passed to the
 * constructor. Enter in the password box runs CheckOper. CheckOper looks the typed id up through
 * AppInfo, compares the password, then checks the permission with PosUtil.HasOperAuth. Only after
 * all three pass does it store the operator and start ConfirmCallback, which sets DialogResult to
 * OK. The caller reads RetOperator once the dialog closes.
 */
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
        /// <summary>
        /// 需要授权的权限
        /// </summary>
        private OperAuth mPosGrant;

        /// <summary>
        /// 授权通过的操作员
        /// </summary>
        private OperatorInfo mRetOperator;

        #region 构造函数
        public FormAccessAuth(OperAuth posGrant)
        {
            InitializeComponent();
            // mPosGrant is only read in CheckOper, where it is handed unchanged to
            // PosUtil.HasOperAuth.
            mPosGrant = posGrant;
        }

        #endregion

        #region 退出
        private void OkCallback(object sender, EventArgs e)
        {
            // The cast needs the sender to be this form, which is why CloseOk passes this.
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
                // Enter confirms with OK once CheckOper accepts the operator and password.
                if (this.CheckOper())
                {
                    new Thread2().Start(this, new EventHandler(this.ConfirmCallback));
                }
            }
        }

        /// <summary>
        /// 检查授权人员：须存在、密码正确且有所需权限
        /// </summary>
        private bool CheckOper()
        {
            string tOperId = txtOperId.Text.Trim();
            // An empty id stops the check and puts focus back in the id box, without a message.
            if (tOperId == "")
            {
                txtOperId.Focus();
                return false;
            }
            // If the id box is active and no password is typed yet, Enter only moves focus to the
            // password box and checks nothing.
            if (this.ActiveControl == txtOperId && txtPassword.Text == "")
            {
                txtPassword.Focus();
                return false;
            }
            OperatorInfo tOper = AppInfo.GetOperator(tOperId);
            // A stored null password counts as empty, so such an operator is accepted with an
            // empty password box. An unknown id and a wrong password give the same message.
            if (tOper == null || (tOper.oper_pw ?? "") != txtPassword.Text)
            {
                labMessage.Text = "授权人员或密码错误";
                txtPassword.Text = "";
                txtPassword.Focus();
                return false;
            }
            // The permission is checked only after the password matches. On a refusal the typed
            // password is kept.
            if (!PosUtil.HasOperAuth(tOper, mPosGrant))
            {
                labMessage.Text = "[" + tOperId + "]没有此权限";
                return false;
            }
            // Set only when every check passes, so RetOperator stays null, or keeps an earlier
            // accepted operator, after a failed check.
            mRetOperator = tOper;
            return true;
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
                return mRetOperator;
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
