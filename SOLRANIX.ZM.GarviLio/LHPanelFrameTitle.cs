/*
 * A Label preset as a fixed 24-pixel, light grey title bar with left-centred text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// 面板标题栏，停靠在 LHPanelFrame 顶部显示标题文字
    /// </summary>
    public class LHPanelFrameTitle : Label
    {
        public LHPanelFrameTitle()
            : base()
        {
            // AutoSize is turned off first so the fixed Height is kept instead of being sized to
            // the text.
            this.AutoSize = false;
            this.Height = 24;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.BackColor = Color.FromArgb(230, 230, 230);
        }
    }
}
