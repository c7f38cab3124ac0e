/*
 * Check box that repaints on resize, uses optimized double buffering and shows a hand cursor; the
 * container overload also adds itself to the given container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    public class LHCheckBoxEx : CheckBox
    {
        public LHCheckBoxEx()
            : base()
        {
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.Cursor = System.Windows.Forms.Cursors.Hand;            
        }

        public LHCheckBoxEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
