/*
 * Builds in code a small fixed dialog that collects one membership card number. The caller sets
 * Description and IsManual, shows the dialog with ShowDialog, and on OK reads the number from
 * CardTextBox. Enter confirms only when the box holds more than spaces; Escape cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRANIX.ZM.VIP
{
    /// <summary>
    /// 刷卡窗口：刷卡（读卡器按键盘方式输入）或手工输入会员卡号，回车确认，Esc取消
    /// </summary>
    public class FmSwipeCard : Form
    {
        #region 控件

        private Label lblDescription;
        private TextBox txtCard;

        #endregion

        #region 构造

        public FmSwipeCard()
        {
            this.lblDescription = new Label();
            this.txtCard = new TextBox();
            // Layout is suspended while the controls are placed and resumed once at the end, so
            // the form is laid out a single time.
            this.SuspendLayout();

            this.lblDescription.Location = new Point(12, 12);
            this.lblDescription.Size = new Size(316, 40);

            this.txtCard.Location = new Point(12, 60);
            this.txtCard.Size = new Size(316, 23);
            // The key handler is attached to the text box, so Enter and Escape are handled only
            // while it has focus.
            this.txtCard.KeyDown += new KeyEventHandler(this.CardKeyDown);

            this.ClientSize = new Size(340, 100);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtCard);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.Text = "刷卡";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 提示说明
        /// </summary>
        public string Description
        {
            get { return this.lblDescription.Text; }
            set { this.lblDescription.Text = value; }
        }

        /// <summary>
        /// 手工输入卡号
        /// </summary>
        public bool IsManual
        {
            get { return mIsManual; }
            set
            {
                mIsManual = value;
                // The caption follows the mode: setting IsManual to true shows 手工输入卡号, and false
                // shows 刷卡.
                this.Text = value ? "手工输入卡号" : "刷卡";
            }
        }
        private bool mIsManual;

        /// <summary>
        /// 卡号输入框
        /// </summary>
        public TextBox CardTextBox
        {
            get { return this.txtCard; }
        }

        #endregion

        #region 按键

        private void CardKeyDown(object sender, KeyEventArgs e)
        {
            // A blank or all-space entry is ignored, so Enter cannot close the dialog empty. The
            // text itself is not trimmed, so callers should trim what they read.
            if (e.KeyCode == Keys.Enter && this.txtCard.Text.Trim().Length > 0)
            {
                // Setting DialogResult closes a form shown with ShowDialog and makes that call
                // return OK.
                this.DialogResult = DialogResult.OK;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape cancels whatever the box holds.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #endregion
    }
}
