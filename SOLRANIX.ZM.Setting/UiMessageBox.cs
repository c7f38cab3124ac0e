/*
 * Shows modal error and information boxes whose captions come from Resources.
 */
using System.Windows.Forms;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 提示框
    /// </summary>
    public static class UiMessageBox
    {
        /// <summary>
        /// 错误提示
        /// </summary>
        public static void ShowErrorMessage(string aMessage)
        {
            // Blocks the calling thread until the user presses OK.
            MessageBox.Show(aMessage, Resources.Frm_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 信息提示
        /// </summary>
        public static void ShowInfoMessage(string aMessage)
        {
            MessageBox.Show(aMessage, Resources.Frm_Prompt, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
