/*
 * A Panel subclass whose only change is a single-line fixed border set in its constructor.
 */
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// 带边框的面板，内放标题(LHPanelFrameTitle)和内容
    /// </summary>
    public class LHPanelFrame : Panel
    {
        public LHPanelFrame()
            : base()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
