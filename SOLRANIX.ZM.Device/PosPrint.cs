/*
 * Builds receipt text from a list of PrintString lines and sends it to the printer port as GB2312
 * bytes. Widths are measured in encoded bytes rather than characters, so a Chinese character
 * counts as 2 against LineWidth. Callers fill the list through GetStringFormat and PrintDivLine,
 * then call PrintOut once, which pads each line for its alignment and appends FeedLines blank
 * lines.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 小票打印機(文本方式, GB2312 編碼寫入打印端口)
    /// </summary>
    public class PosPrint
    {
        /// <summary>
        /// 類名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.PosPrint";

        /// <summary>
        /// 每行字節數(58mm 紙為32, 一個漢字佔2字節)
        /// </summary>
        public int LineWidth = 32;

        /// <summary>
        /// 小票末尾走紙行數
        /// </summary>
        public int FeedLines = 4;

        /// <summary>
        /// 取得打印寬度(字節數)
        /// </summary>
        /// <param name="aStr">內容</param>
        /// <returns></returns>
        public int GetPrintLength(string aStr)
        {
            // Null counts as zero width.
            return DevicePort.GB2312.GetByteCount(aStr ?? "");
        }

        /// <summary>
        /// 左右兩段合成一行(中間補空格), 加入打印列表
        /// </summary>
        /// <param name="aLeftStr">左邊內容</param>
        /// <param name="aRightStr">右邊內容</param>
        /// <param name="aListStr">打印列表</param>
        /// <returns>合成的行</returns>
        public string GetStringFormat(string aLeftStr, string aRightStr, List<PrintString> aListStr)
        {
            // Example with LineWidth 32: left "合计" (4 bytes) and right "12.50" (5 bytes) give 23
            // spaces; if the two parts fill or exceed the width, one space is still kept, so the
            // line can run longer than LineWidth.
            int tSpace = this.LineWidth - this.GetPrintLength(aLeftStr) - this.GetPrintLength(aRightStr);
            string tLine = aLeftStr + new string(' ', (tSpace > 1) ? tSpace : 1) + aRightStr;

            aListStr.Add(new PrintString(tLine));

            return tLine;
        }

        /// <summary>
        /// 加入分隔線
        /// </summary>
        /// <param name="aListStr">打印列表</param>
        public void PrintDivLine(List<PrintString> aListStr)
        {
            aListStr.Add(new PrintString(new string('-', this.LineWidth)));
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="aPort">打印端口</param>
        /// <param name="aListStr">打印列表</param>
        /// <returns>是否成功</returns>
        public bool PrintOut(string aPort, List<PrintString> aListStr)
        {
            StringBuilder tText = new StringBuilder();

            foreach (PrintString tPrtStr in aListStr)
            {
                // Lines as wide as or wider than LineWidth get no padding whatever their
                // alignment; centring halves with integer division, so a 7-byte line gets 12
                // leading spaces.
                int tSpace = this.LineWidth - this.GetPrintLength(tPrtStr.StrOut);

                if ((tSpace > 0) && (tPrtStr.Alignment == ContentAlignment.MiddleCenter))
                {
                    tText.Append(' ', tSpace / 2);
                }
                else if ((tSpace > 0) && (tPrtStr.Alignment == ContentAlignment.MiddleRight))
                {
                    tText.Append(' ', tSpace);
                }
                tText.Append(tPrtStr.StrOut).Append('\n');
            }
            // The trailing blank lines are added once per receipt, after all content lines.
            tText.Append('\n', this.FeedLines);

            Logging.Info(CLASS_NAME + " PrintOut port:" + aPort + " lines:" + aListStr.Count.ToString());

            return DevicePort.Write(aPort, DevicePort.GB2312.GetBytes(tText.ToString()), CLASS_NAME);
        }
    }
}
