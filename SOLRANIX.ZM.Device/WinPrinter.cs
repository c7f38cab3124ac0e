/*
 * Prints a list of text lines as one page on a named printer through System.Drawing.Printing.
 * PrintOut stores the font size, left offset and lines in fields, because the PrintPage handler
 * that draws them reads those fields when Print raises the event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 小票打印机
    /// </summary>
    public class WinPrinter
    {
        /// <summary>
        /// 类名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.WinPrinter";

        /// <summary>
        /// 字体
        /// </summary>
        float fontSize = 9;

        /// <summary>
        /// 距离
        /// </summary>
        int marginLeft = 0;

        /// <summary>
        /// 打印信息列表
        /// </summary>
        List<t_pos_printer_out> listPrint;

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="printerName">打印机名称</param>
        /// <param name="fontSize">字体</param>
        /// <param name="marginLeft">距离</param>
        /// <param name="listPrint">要打印的内容</param>
        public void PrintOut(string printerName, float fontSize, int marginLeft, List<t_pos_printer_out> listPrint)
        {
            this.fontSize = fontSize;
            this.marginLeft = marginLeft;
            this.listPrint = listPrint;

            PrintDocument printMaster = new PrintDocument();
            printMaster.PrintPage += new PrintPageEventHandler(printMaster_PrintPage);
            printMaster.PrinterSettings.PrinterName = printerName;

            // The handler never sets HasMorePages, so everything is drawn on a single page and
            // lines past its bottom are not carried over to another page.
            printMaster.Print();
        }

        /// <summary>
        /// 打印事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void printMaster_PrintPage(object sender, PrintPageEventArgs e)
        {
            StringFormat LeftAlign = new StringFormat(StringFormatFlags.DisplayFormatControl);
            LeftAlign.Alignment = StringAlignment.Near;
            LeftAlign.LineAlignment = StringAlignment.Center;

            // Any exception, such as a null line_print, stops drawing silently and leaves only the
            // lines drawn so far.
            try
            {
                // Lines are placed 15 units apart from y = fontSize whatever the font size, and y
                // does not include the top margin while x starts at MarginBounds.Left plus
                // marginLeft. Lines starting with "<img" or "^br" are skipped but still use their
                // 15 units, and the last line gets 15 more when there are several. With fontSize 9
                // and three lines, y is 9, 24 and 54.
                float width = 0;
                float height = fontSize;
                int count = this.listPrint.Count;

                //逐行打印，跳过图片及换行标记
                for (int i = 0; i < count; i++)
                {
                    t_pos_printer_out printOut = listPrint[i];
                    string line = (String)printOut.line_print;

                    width = e.MarginBounds.Left + this.marginLeft;

                    if (!(line.StartsWith("<img") || line.StartsWith("^br")))
                    {
                        if ((i != 0) && (i == count - 1))
                        {
                            e.Graphics.DrawString(line, new Font("Courier New", fontSize), new SolidBrush(Color.Black), width, height + 15, LeftAlign);
                        }
                        else
                        {
                            e.Graphics.DrawString(line, new Font("Courier New", fontSize), new SolidBrush(Color.Black), width, height, LeftAlign);
                        }
                    }

                    height += 15;
                }
            }
            catch { }
        }
    }
}
