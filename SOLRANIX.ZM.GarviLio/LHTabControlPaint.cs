/*
 * Holds the tab-drawing half of LHTabControl, the TabTypeEnum that decides whether tabs may show a
 * closer, and a FlatTabControl helper for drawing a flat tab button. Each tab is painted from its
 * GetTabRect bounds as a fill, a border and centred, ellipsized text, with the closer added only
 * for FormWork tabs. The up-down button handling only moves forward and repaints, and the
 * native-window hit test treats the right-most 40 pixels of the tab strip as the scroll buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// LHTabControl 的页签用途：FormWork 工作区(页签可关闭，只有主界面一页时不画页签)，DataSave 数据页
    /// </summary>
    public enum TabTypeEnum
    {
        FormWork,
        DataSave
    }

    /// <summary>
    /// LHTabControl 的页签绘制部分
    /// </summary>
    public partial class LHTabControl
    {
        [System.ComponentModel.Description("页签用途")]
        public TabTypeEnum TabType { get; set; }

        /// <summary>
        /// 第 index 个页签的矩形
        /// </summary>
        private Rectangle TabRect(int index)
        {
            return GetTabRect(index);
        }

        /// <summary>
        /// 鼠标位置(控件坐标)换成页签坐标：两者相同
        /// </summary>
        private Point ToSourcePoint(Point aPoint)
        {
            return aPoint;
        }

        /// <summary>
        /// 画一个页签：选中为白底，否则为 BaseColor，边框 BorderColor，显示关闭按钮时画关闭框
        /// </summary>
        private void DrawTabRect(Graphics g, TabPage aPage, bool aSelected)
        {
            // The page's position in TabPages selects its rectangle, so the page must belong to
            // this control.
            int tIndex = TabPages.IndexOf(aPage);
            Rectangle tRect = GetTabRect(tIndex);
            using (Brush tBrush = new SolidBrush(aSelected ? Color.White : BaseColor))
            {
                g.FillRectangle(tBrush, tRect);
            }
            using (Pen tPen = new Pen(BorderColor))
            {
                g.DrawRectangle(tPen, tRect);
            }
            TextRenderer.DrawText(g, aPage.Text, Font, tRect, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (ShowCloser && TabType == TabTypeEnum.FormWork)
            {
                DrawTabCloser(tIndex, g);
            }
        }

        /// <summary>
        /// 显示关闭按钮时给页签留出关闭框的位置
        /// </summary>
        private void SetTabImage()
        {
            // Raising the horizontal padding to at least 12 widens every tab to leave room for the
            // closer; a larger padding is kept as is.
            if (ShowCloser && Padding.X < 12)
            {
                Padding = new Point(12, Padding.Y);
            }
        }

        /// <summary>
        /// 页签过多时的左右滚动按钮被点击：选下一页
        /// </summary>
        internal void PerformUpDownButtonClick()
        {
            // Selection stops at the last page instead of wrapping around, but the control is
            // repainted either way.
            if (SelectedIndex < TabCount - 1)
            {
                SelectedIndex++;
            }
            Invalidate();
        }

        internal void ResetUpDownButtonState()
        {
            Invalidate();
        }

        private partial class TabNativeWindow
        {
            /// <summary>
            /// 鼠标是否在页签条右端的滚动按钮上(宽 40)
            /// </summary>
            private bool IsMouseInButtonRect()
            {
                // The strip is measured from the control's right edge using the tab item height,
                // and the screen mouse position is converted to client coordinates before the
                // test.
                Rectangle tRect = new Rectangle(owner.Width - 40, 0, 40, owner.ItemSize.Height);
                return tRect.Contains(owner.PointToClient(Control.MousePosition));
            }
        }
    }

    /// <summary>
    /// 平面页签按钮的绘制
    /// </summary>
    internal static class FlatTabControl
    {
        /// <summary>
        /// 画页签按钮；aRect 为空时用页签条左端、宽为 aWidth(父控件宽)、高 18 的区域
        /// </summary>
        public static void DrawTabButton(Graphics g, TabPage aPage, RectangleF aRect, Func<TabPage, bool> aIsSelected, Func<int, int> aWidth)
        {
            // With an empty rectangle, the button is sized from the parent's width passed through
            // aWidth, or from the page's own width when it has no parent, at a fixed height of 18.
            if (aRect.IsEmpty)
            {
                int tParentWidth = aPage.Parent == null ? aPage.Width : aPage.Parent.Width;
                aRect = new RectangleF(0, 0, aWidth(tParentWidth), 18);
            }
            using (Brush tBrush = new SolidBrush(aIsSelected(aPage) ? Color.White : SystemColors.Control))
            {
                g.FillRectangle(tBrush, aRect);
            }
            TextRenderer.DrawText(g, aPage.Text, aPage.Font, Rectangle.Round(aRect), aPage.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
