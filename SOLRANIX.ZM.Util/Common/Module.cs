/*
 * Supplies shared colours for grid rows, input boxes and work tabs, plus a character check for
 * text input.
 */
using System.Drawing;
using System.Text.RegularExpressions;

namespace SOLRANIX.ZM.Util.Common
{
    /// <summary>
    /// 界面控件共用的颜色和输入检查
    /// </summary>
    public static class Module
    {
        /// <summary>
        /// 工作区页签头的背景色(ARGB)
        /// </summary>
        public static readonly int FormWorkBackColor = Color.FromArgb(222, 232, 245).ToArgb();

        /// <summary>
        /// 奇数行(及获得焦点的输入框)的背景色
        /// </summary>
        public static Color BackColorOddNum()
        {
            return Color.FromArgb(255, 250, 205);
        }

        /// <summary>
        /// 偶数行(及失去焦点的输入框)的背景色
        /// </summary>
        public static Color BackColorEvenNum()
        {
            return Color.White;
        }

        /// <summary>
        /// 父容器的底色：比给定颜色暗一成
        /// </summary>
        public static Color ParentColor(this Color aColor)
        {
            // Integer division cuts each channel by a tenth and keeps alpha: (255, 250, 205)
            // becomes (229, 225, 184).
            return Color.FromArgb(aColor.A, aColor.R * 9 / 10, aColor.G * 9 / 10, aColor.B * 9 / 10);
        }

        /// <summary>
        /// 是否不含特殊字符(只允许汉字、字母、数字、空格、下划线、减号和小数点)
        /// </summary>
        public static bool IsValidStr(string aStr)
        {
            return string.IsNullOrEmpty(aStr) || Regex.IsMatch(aStr, @"^[\u4e00-\u9fa5A-Za-z0-9 _\-\.]*$");
        }
    }
}
