/*
 * A Button subclass whose only change is showing the hand cursor over it.
 */
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// 按钮控件
    /// </summary>
    public class LHButton : Button
    {
        public LHButton()
            : base()
        {
            this.Cursor = Cursors.Hand;
        }
    }
}
