/*
 * Changes the operator's password after three checks in order: the old password must match the
 * stored record, the new password must be non-empty and equal its confirmation, and ModifyPwd must
 * report success. Any failure writes labMessage and leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 修改操作员密码：原密码、新密码、确认新密码
    /// </summary>
    public partial class FormModifyPwd : FormChild
    {
        /// <summary>
        /// 修改密码的操作员
        /// </summary>
        private string mOperId;

        public FormModifyPwd(string aOperId)
        {
            InitializeComponent();
            mOperId = aOperId;
        }

        private void TxtKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in any of the three boxes, or the OK button's synthetic Enter, runs the
            // checks. DialogResult closes the dialog only on success.
            if (e.KeyData == Keys.Enter && this.SavePwd())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 检查原密码和两次输入的新密码，通过后保存新密码
        /// </summary>
        private bool SavePwd()
        {
            OperatorBLL tOperatorBLL = new OperatorBLL();
            OperatorInfo tOper = tOperatorBLL.GetModel(mOperId);
            // A missing operator record fails here. A null stored password matches only empty
            // input.
            if (tOper == null || (tOper.oper_pw ?? "") != txtOldPwd.Text)
            {
                labMessage.Text = "原密码错误";
                txtOldPwd.Focus();
                return false;
            }
            if (txtNewPwd.Text == "" || txtNewPwd.Text != txtConfirmPwd.Text)
            {
                labMessage.Text = "两次输入的新密码不一致";
                txtNewPwd.Focus();
                return false;
            }
            if (tOperatorBLL.ModifyPwd(mOperId, txtOldPwd.Text, txtNewPwd.Text) <= 0)
            {
                // A result of zero or less counts as failure.
                labMessage.Text = DBManage.IsConnectServer ? "修改密码失败" : "总部未连接，不能修改密码";
                return false;
            }
            return true;
        }
    }
}
