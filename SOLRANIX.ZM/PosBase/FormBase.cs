/*
 * Gives every derived window the same font, background colour, key preview and screen-centred
 * start.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SOLRANIX.ZM.PosBase
{
    /// <summary>
    /// POS 所有窗体的基类：统一字体、背景色，窗体先收到按键
    /// </summary>
    public class FormBase : Form
    {
        public FormBase()
            : base()
        {
            this.Font = new Font("Microsoft YaHei", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            this.BackColor = Color.FromArgb(240, 244, 248);
            // With KeyPreview on, the form's key events fire before the focused control's.
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
