/*
 * Defines the delegate and cancelable argument type raised before a tab page closes; the page is
 * fixed at construction, and the private setter keeps handlers from swapping it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// LHTabControl 关闭页签前的事件，Cancel 为 true 时保留页签
    /// </summary>
    public delegate void ClosingTabPageEventHandler(object sender, ClosingTabPageEventArgs e);

    public class ClosingTabPageEventArgs : CancelEventArgs
    {
        public ClosingTabPageEventArgs(TabPage aTabPage)
        {
            this.TabPage = aTabPage;
        }

        /// <summary>
        /// 要关闭的页签
        /// </summary>
        public TabPage TabPage { get; private set; }
    }
}
