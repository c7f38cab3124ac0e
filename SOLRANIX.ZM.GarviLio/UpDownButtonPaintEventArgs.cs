/*
 * Paint event data for an up-down button that adds three mouse-state flags to PaintEventArgs. The
 * constructor passes the graphics and clip rectangle to the base. Each flag returns a constant
 * true and reads no stored state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    public class UpDownButtonPaintEventArgs : PaintEventArgs
    {
        /// <summary>
        /// The clip rectangle marks the area to repaint, and the graphics surface is what drawing
        /// goes to.
        /// </summary>
        public UpDownButtonPaintEventArgs(Graphics graphics, Rectangle clipRect)
            : base(graphics, clipRect)
        {
        }

        public bool MouseOver
        {
            get
            {
                return true;
            }
        }

        public bool MousePress
        {
            get
            {
                return true;
            }
        }

        public bool MouseInUpButton
        {
            get
            {
                return true;
            }
        }
    }
}
