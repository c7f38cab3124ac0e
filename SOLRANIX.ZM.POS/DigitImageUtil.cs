using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 将数字转图片
    /// </summary>
    public class DigitImageUtil
    {
        /// <summary>
        /// Class name string used as the log source tag for this class.
        /// </summary>
        public static readonly string CLASS_NAME = "DigitImageUtil"; 

        /// <summary>
        /// 创建图片
        /// </summary>
        /// <param name="codes"></param>
        /// <param name="aShowContrl"></param>
        /// <param name="aSize"></param>
        public static void CreateImage(string codes, PictureBox aShowContrl, int aSize)
        {
        }
    }
}
