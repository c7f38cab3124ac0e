/*
 * A Panel subclass that adds nothing to the base control.
 */
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// 面板控件
    /// </summary>
    public class LHPanel : Panel
    {
        public LHPanel()
            : base()
        {
        }
    }
}
