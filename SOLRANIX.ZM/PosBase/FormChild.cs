using System;
using System.Windows.Forms;

namespace SOLRANIX.ZM.PosBase
{
    /// <summary>
    /// 收银子窗体(对话框)：子类设计器把 btnOK 挂到 btnOK_Click(确定，DialogResult.OK)，
    /// btnCancel 挂到 btnCancel_Click；Esc 取消(FormPopup)
    /// </summary>
    public class FormChild : FormPopup
    {
        public FormChild()
            : base()
        {
        }

        #region 属性
        /// <summary>
        /// 为 true 时窗体不经操作员权限即可打开(如启动时的数据同步)
        /// </summary>
        public bool NotAuthLoadForm { get; set; }
        #endregion

        #region 确定/取消
        /// <summary>
        /// 确定：以 OK 关闭
        /// </summary>
        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消：以 Cancel 关闭
        /// </summary>
        protected virtual void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 关闭本窗体和它打开的所有窗体，回到收银主界面
        /// </summary>
        public void MainCloseAll()
        {
            foreach (Form tForm in this.OwnedForms)
            {
                tForm.Close();
            }
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
