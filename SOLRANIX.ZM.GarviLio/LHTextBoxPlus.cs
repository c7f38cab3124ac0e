/*
 * A text box that lets a paste complete first, then clears all of its text if Module.IsValidStr
 * rejects the result.
 */
using System.Windows.Forms;
using System.ComponentModel;
using SOLRANIX.ZM.Util.Common;

namespace SOLRANIX.ZM.GarviLio
{
    public class LHTextBoxPlus : LHTextBox
    {

        #region 委托，事件，消息
        const int WM_PASTE = 0x0302;
        #endregion

        //初始化
        public LHTextBoxPlus()
            : base()
        {
        }
        public LHTextBoxPlus(IContainer container)
            : base()
        {
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                // Letting the paste run first makes the pasted text part of Text; the entire
                // content is cleared, not just the pasted part.
                base.WndProc(ref m);
                if (!Module.IsValidStr(this.Text))
                {
                    this.Text = "";
                }
                return;
            }
            base.WndProc(ref m);
        }

    }
}
