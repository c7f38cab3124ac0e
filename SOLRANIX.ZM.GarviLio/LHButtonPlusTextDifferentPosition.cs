/*
 * Draws the two text layers of a button into one layout rectangle: first the main text with the
 * caller's StringFormat, then the superscript text with a copied format whose alignment depends on
 * the display style. Missing fonts fall back in a chain so drawing can go ahead before fonts are
 * configured, and nothing is drawn for a null or empty string.
 */
using System.Drawing;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// LHButtonPlus 的文字绘制：主文字居中，上标文字按显示样式放在左上或右上角
    /// (LeftAll/RightAll 时占左/右半边)
    /// </summary>
    public static class LHButtonPlusTextDifferentPosition
    {
        public static void DrawText(Graphics aGraphics, EPlusBtnDisplayStyle aStyle, Font aUpFont, Font aSmallFont,
            string aUpText, string aText, StringFormat aFormat, PointF aOrigin, SizeF aLayoutArea, Color aForeColor)
        {
            // upFont/smallFont 在设置 MyFont 之前为 null
            Font tTextFont = aSmallFont ?? aUpFont ?? SystemFonts.DefaultFont;
            // The superscript uses the main text font when no up font is given.
            Font tUpFont = aUpFont ?? tTextFont;
            using (Brush tBrush = new SolidBrush(aForeColor))
            {
                RectangleF tRect = new RectangleF(aOrigin, aLayoutArea);
                if (!string.IsNullOrEmpty(aText))
                {
                    aGraphics.DrawString(aText, tTextFont, tBrush, tRect, aFormat);
                }
                if (string.IsNullOrEmpty(aUpText))
                {
                    return;
                }
                // Working on a copy leaves the caller's aFormat unchanged for later draws, and the
                // using block disposes only the copy.
                using (StringFormat tUpFormat = new StringFormat(aFormat))
                {
                    switch (aStyle)
                    {
                        case EPlusBtnDisplayStyle.LeftTopDirection:
                            tUpFormat.Alignment = StringAlignment.Near;
                            tUpFormat.LineAlignment = StringAlignment.Near;
                            break;
                        case EPlusBtnDisplayStyle.RightTopDirection:
                            tUpFormat.Alignment = StringAlignment.Far;
                            tUpFormat.LineAlignment = StringAlignment.Near;
                            break;
                        // LeftAll and RightAll change only the horizontal alignment and keep the
                        // caller's vertical alignment, while the default case pins the text to the
                        // top and keeps the caller's horizontal alignment.
                        case EPlusBtnDisplayStyle.LeftAll:
                            tUpFormat.Alignment = StringAlignment.Near;
                            break;
                        case EPlusBtnDisplayStyle.RightAll:
                            tUpFormat.Alignment = StringAlignment.Far;
                            break;
                        default:
                            tUpFormat.LineAlignment = StringAlignment.Near;
                            break;
                    }
                    aGraphics.DrawString(aUpText, tUpFont, tBrush, tRect, tUpFormat);
                }
            }
        }
    }
}
