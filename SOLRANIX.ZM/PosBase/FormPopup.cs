/*
 * Turns FormBase into a fixed-size dialog centred on its parent, kept off the taskbar, that closes
 * with Cancel when Escape is pressed.
 */
using System;
using System.Windows.Forms;

namespace SOLRANIX.ZM.PosBase
{
    /// <summary>
    /// 弹出窗体：固定大小的对话框，居中显示在父窗体上，Esc 关闭
    /// </summary>
    public class FormPopup : FormBase
    {
        public FormPopup()
            : base()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// 关闭窗体，结果为 Cancel
        /// </summary>
        protected virtual void btn_Close_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog. Subclasses can override
            // this to change what closing does, and Escape follows the override.
            this.DialogResult = DialogResult.Cancel;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey sees Escape before the focused control does, so it closes the dialog
            // even from inside a text box. Returning true stops further handling of the key.
            if (keyData == Keys.Escape)
            {
                btn_Close_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
