/*
 * Shows modal information and warning boxes with fixed captions.
 */
using System.Windows.Forms;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 提示信息显示
    /// </summary>
    public static class MessageUtil
    {
        /// <summary>
        /// 显示提示信息
        /// </summary>
        public static void DisplayText(string aText)
        {
            // The caption is written out here rather than taken from a shared resource class; the
            // call blocks until OK is pressed.
            MessageBox.Show(aText, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示警告信息
        /// </summary>
        public static void ShowWarning(string aText)
        {
            MessageBox.Show(aText, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
