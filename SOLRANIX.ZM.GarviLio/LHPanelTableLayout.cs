/*
 * A TableLayoutPanel subclass that adds nothing to the base control.
 */
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// 表格布局面板
    /// </summary>
    public class LHPanelTableLayout : TableLayoutPanel
    {
        public LHPanelTableLayout()
            : base()
        {
        }
    }
}
