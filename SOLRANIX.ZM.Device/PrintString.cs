using System.Drawing;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 小票打印行
    /// </summary>
    public class PrintString
    {
        /// <summary>
        /// 打印內容
        /// </summary>
        public string StrOut = "";

        /// <summary>
        /// 對齊方式(MiddleLeft/MiddleCenter/MiddleRight)
        /// </summary>
        public ContentAlignment Alignment = ContentAlignment.MiddleLeft;

        /// <summary>
        /// 構造函數
        /// </summary>
        public PrintString()
        {
        }

        /// <summary>
        /// 構造函數
        /// </summary>
        /// <param name="aStrOut">打印內容</param>
        public PrintString(string aStrOut)
        {
            this.StrOut = aStrOut;
        }

        /// <summary>
        /// 構造函數
        /// </summary>
        /// <param name="aStrOut">打印內容</param>
        /// <param name="aAlignment">對齊方式</param>
        public PrintString(string aStrOut, ContentAlignment aAlignment)
        {
            this.StrOut = aStrOut;
            this.Alignment = aAlignment;
        }
    }
}
