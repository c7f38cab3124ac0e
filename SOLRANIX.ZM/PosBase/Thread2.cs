/*
 * Defers a callback to the UI thread's message queue so that it runs only after the current event
 * handler has returned.
 */
using System;
using System.Windows.Forms;

namespace SOLRANIX.ZM.PosBase
{
    /// <summary>
    /// 在窗体的界面线程上、当前事件处理完之后执行回调（如关闭对话框）
    /// </summary>
    public class Thread2
    {
        /// <summary>
        /// 启动回调：sender 为 aControl
        /// </summary>
        public void Start(Control aControl, EventHandler aCallback)
        {
            if (aControl.IsHandleCreated)
            {
                // BeginInvoke needs a window handle. Without one, the callback instead runs at
                // once on the calling thread, before Start returns.
                aControl.BeginInvoke(aCallback, aControl, EventArgs.Empty);
            }
            else
            {
                aCallback(aControl, EventArgs.Empty);
            }
        }
    }
}
