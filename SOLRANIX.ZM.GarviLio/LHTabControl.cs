/*
 * A custom-drawn tab strip. It paints its own base fill and tab headers, and skips the header when
 * in FormWork mode with a single page. A left click on a tab's close box raises a cancellable
 * ClosingTabPage event and then removes the page. Each mouse move records the pointer position and
 * repaints, so hover drawing follows the pointer. Creating the window sends the native
 * minimum-tab-width message. A nested native window checks mouse capture to finish up-down button
 * handling and is released when the control's handle is destroyed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SOLRANIX.ZM.Util.Common;

namespace SOLRANIX.ZM.GarviLio
{
    public partial class LHTabControl : System.Windows.Forms.TabControl
    {
        #region 构造函数

        public LHTabControl()
            : base()
        {            
        }

        #endregion

        #region 属性

        /// <summary>
        /// Fills the client area in OnPaint, and its ParentColor() result clears behind it;
        /// DefaultValue only guides designer serialization, so the auto-property itself starts as
        /// an empty Color until set.
        /// </summary>
        [DefaultValue(typeof(Color), "207, 207, 207")]
        public Color BaseColor { get; set; }


        /// <summary>
        /// The auto-property override keeps its value in its own backing field instead of
        /// forwarding to the base setter; DrawBackground reads it for the top-left block.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(Color), "Transparent")]
        public override Color BackColor { get; set; }

        [DefaultValue(typeof(Color), "165, 172, 181")]
        public Color BorderColor { get; set; }

        [DefaultValue(typeof(Color), "45, 45, 45")]
        public Color ArrowColor { get; set; }

        [Description("显示关闭操作")]
        public bool ShowCloser { get; set; }

        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet; OnHandleCreated uses
        /// this as the SendMessage target.
        /// </summary>
        internal IntPtr GetWindowHandle()
        {
            return Handle;
        }

        /// <summary>
        /// DrawLogo draws this image at its natural size, only in FormWork mode with exactly one
        /// page.
        /// </summary>
        [Description("特殊处理 主界面Logo显示")]
        public Image MyLogoImg { get; set; }

        /// <summary>
        /// Holds the last client-coordinate location from OnMouseMove; inside this class it hides
        /// the static Control.MousePosition, which reports screen coordinates.
        /// </summary>
        public Point MousePosition { get; private set; }

        #endregion

        #region 委托，事件，消息

        public event UpDownButtonPaintEventHandler PaintUpDownButton;

        /// <summary>
        /// The handler receives the page about to close and can set Cancel to keep it.
        /// </summary>
        public event ClosingTabPageEventHandler ClosingTabPage;

        #endregion

        //方法 
        protected virtual void OnPaintUpDownButton(UpDownButtonPaintEventArgs e)
        {
            // The null check makes raising the event a no-op when nobody subscribed.
            if (PaintUpDownButton != null)
            {
                PaintUpDownButton(this, e);
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The position is stored before base handlers run, and Invalidate repaints on every
            // move so hover-dependent drawing tracks the pointer.
            MousePosition = e.Location;
            base.OnMouseMove(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Repainting on leave clears hover drawing left at the last in-control position.
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Only left clicks inside a tab rectangle are checked against that tab's close box;
            // every other click falls through to the base handler at the end.
            Point location = e.Location;

            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(location) && e.Button == MouseButtons.Left)
                {
                    // IsOutlineVisible with a 4-pixel pen hits only near the box's four edges, so
                    // a click in the middle of a larger box is not a close.
                    if (GetCloserPath(TabCloserPathRect(i)).IsOutlineVisible(ToSourcePoint(location), new Pen(Color.Black, 4f)))
                    {
                        // Without a subscriber, or outside FormWork mode, a close-box click
                        // behaves as an ordinary click and the page stays.
                        if ((ClosingTabPage == null) || (TabType != TabTypeEnum.FormWork))
                        {
                            base.OnMouseClick(e);
                            return;
                        }

                        ClosingTabPageEventArgs eventArgs = new ClosingTabPageEventArgs(TabPages[i]);

                        ClosingTabPage(this, eventArgs);

                        // The page at index i is removed only when no handler set Cancel.
                        if (!eventArgs.Cancel)
                            TabPages.RemoveAt(i);

                        // Returning here skips base.OnMouseClick, so MouseClick subscribers never
                        // see close-box clicks.
                        Invalidate();
                        return;
                    }
                }
            }
            base.OnMouseClick(e);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // The caller's smoothing mode is saved so it can be restored after base painting.
            SmoothingMode oldMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.Clear(BaseColor.ParentColor());
            int top = 0;
            // In FormWork mode with one page, the BaseColor fill starts at that page's Top; for
            // example, with Top 21 the top 21 pixels keep the parent colour from Clear.
            if ((TabCount > 0) && (TabType == TabTypeEnum.FormWork && TabCount == 1))//让主界面TabPage不显示
            {
                top = this.TabPages[0].Top;
            }
            graphics.FillRectangle(new SolidBrush(BaseColor), new Rectangle(ClientRectangle.Left, ClientRectangle.Top + top, ClientRectangle.Width, ClientRectangle.Height));
            int lastIndex = TabCount - 1;
            for (int i = 0; (i <= lastIndex); i++)
            {
                bool selected = SelectedIndex == i;

                // DataSave draws every tab, while other types draw every tab except in the
                // single-page FormWork case, where no header is drawn at all.
                if (TabType == TabTypeEnum.DataSave)
                    DrawTabRect(graphics, TabPages[i], selected);
                else
                {
                    if (!(TabType == TabTypeEnum.FormWork && TabCount == 1))//让主界面TabPage不显示
                    {
                        DrawTabRect(graphics, TabPages[i], selected);
                    }
                }
            }

            // Base painting runs after the tabs are drawn, so Paint subscribers draw on top of
            // them.
            base.OnPaint(e);
            graphics.SmoothingMode = oldMode;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Win32 TCM_SETMINTABWIDTH takes the minimum tab width in pixels in lParam; it must
            // follow base.OnHandleCreated because the message needs a live handle.
            SendMessage(GetWindowHandle(), TCM_SETMINTABWIDTH, IntPtr.Zero, (IntPtr)MinTabWidth);
        }
        protected override void OnCreateControl()
        {
            // Fixed sizing is set before base creation so tab widths come from ItemSize rather
            // than from the text.
            SizeMode = TabSizeMode.Fixed;

            base.OnCreateControl();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The native window's handle is released before the control's handle goes away, and
            // the field is nulled so a later destroy skips it.
            if (nativeWindow != null)
            {
                nativeWindow.Dispose();
                nativeWindow = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            SetTabImage();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The size checks matter because new Bitmap throws ArgumentException for a zero width
            // or height; disposal is skipped so no bitmap is allocated while tearing down.
            if (!Disposing && !IsDisposed && Width > 0 && Height > 0)
            {
                if (bufferImage != null)
                {
                    // The old bitmap is disposed before replacement so its GDI memory is freed at
                    // once.
                    this.bufferImage.Dispose();
                }
                bufferImage = new Bitmap(Width, Height);
            }

            base.OnSizeChanged(e);
        }


        /// <summary>
        /// Returns the window holding mouse capture on the calling thread, or zero when none does;
        /// CheckCapture relies on this.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetCapture();

        [DllImport("user32.dll")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        private const int TCM_SETMINTABWIDTH = 0x1331;
        private static readonly int MinTabWidth = 8;

        private TabNativeWindow nativeWindow;

        private Image bufferImage;

        /// <summary>
        /// Paints the whole control in the parent colour, then a fixed 44x17 BackColor block at the
        /// top left in FormWork mode or when there are 2 to 6 pages; 3 pages passes 1&lt;3&lt;7, 7
        /// does not.
        /// </summary>
        private void DrawBackground(Graphics g)
        {
            using (Brush parentBrush = new SolidBrush(BaseColor.ParentColor()))
            {
                using (Brush brush = new SolidBrush(BackColor))
                {
                    g.FillRectangle(parentBrush, new Rectangle(0, 0, Width, Height));

                    if (this.TabType == TabTypeEnum.FormWork || (TabPages.Count > 1 && TabPages.Count < 7))
                    {
                        g.FillRectangle(brush, new Rectangle(0, 0, 44, 17));
                    }
                }
            }
        }

        private void DrawBorder(Graphics g)
        {
            if (TabType == TabTypeEnum.DataSave)
                return;

            using (Pen pen = new Pen(Color.FromArgb(255, 160, 160, 160)))
            {
                // The rectangle starts below the 18-pixel header band, and a height of Height-19
                // puts its bottom edge at 18+Height-19 = Height-1, the last visible row.
                g.DrawRectangle(pen, new Rectangle(0, 18, Width - 1, Height - 19));
            }
        }

        private void DrawLogo(Graphics g)
        {
            if (TabCount > 0)
            {
                if (TabType == TabTypeEnum.FormWork && TabCount == 1 && MyLogoImg != null)//让主界面TabPage不显示
                {
                    // The logo sits 6 pixels in from the left and 6 pixels above the first page's
                    // top.
                    g.DrawImage(MyLogoImg, new Rectangle(6, TabPages[0].Top - 6, MyLogoImg.Width, MyLogoImg.Height));
                }
            }
        }

        protected void DrawTabCloser(int index, Graphics graphics)
        {
            // Each call to TabCloserPathRect recomputes the same rectangle; the box is filled and
            // outlined, then two diagonals over it form an X.
            graphics.FillPath(Brushes.Gainsboro, GetCloserPath(TabCloserPathRect(index)));

            graphics.DrawPath(new Pen(Color.Gray, 1.5f), GetCloserPath(TabCloserPathRect(index)));

            graphics.DrawLine(new Pen(Color.Gray, 1.5f), TabCloserPathRect(index).Right, TabCloserPathRect(index).Bottom
                  , TabCloserPathRect(index).Left, TabCloserPathRect(index).Top);

            graphics.DrawLine(new Pen(Color.Gray, 1.5f), TabCloserPathRect(index).Right, TabCloserPathRect(index).Top
                   , TabCloserPathRect(index).Left, TabCloserPathRect(index).Bottom);
        }

        /// <summary>
        /// Example: for a tab with Right 100, Y 0 and Height 20, halfHeight is 10, so top Y is 2
        /// and bottom Y is 18. Left X is 75 and right X is 104, a 29 span, which gives a rectangle
        /// of (65, 2, 19, 14), the integer casts truncating 65.33 and 19.33.
        /// </summary>
        private Rectangle TabCloserPathRect(int index)
        {
            int halfHeight = TabRect(index).Height / 2;
            PointF pointTop = new PointF((TabRect(index).Right - 21), ((TabRect(index).Y) + halfHeight - 10f + 2f));
            PointF pointBottom = new PointF((TabRect(index).Right - 21), ((TabRect(index).Y) + halfHeight + 10f - 2f));
            PointF pointLeft = new PointF(((TabRect(index).Right) - 21 - 4f), (TabRect(index).Y) + halfHeight);
            PointF pointRight = new PointF((TabRect(index).Right + 4f), (TabRect(index).Y) + halfHeight);
            return new Rectangle(((int)(pointLeft.X - ((pointRight.X - pointLeft.X) / 3.0))), (int)pointTop.Y, (int)((pointRight.X - pointLeft.X) / 1.5), (int)((pointBottom.Y - pointTop.Y) - 1.5));
        }

        /// <summary>
        /// Builds a fresh closed-outline path on each call, one line per edge of the rectangle, and
        /// the caller owns it.
        /// </summary>
        protected static GraphicsPath GetCloserPath(Rectangle closerRect)
        {
            GraphicsPath path = new GraphicsPath();

            path.AddLine(closerRect.Left, closerRect.Top, closerRect.Right, closerRect.Top);

            path.AddLine(closerRect.Right, closerRect.Top, closerRect.Right, closerRect.Bottom);

            path.AddLine(closerRect.Right, closerRect.Bottom, closerRect.Left, closerRect.Bottom);

            path.AddLine(closerRect.Left, closerRect.Bottom, closerRect.Left, closerRect.Top);

            return path;
        }

        private void DrawHeaderBackground(Graphics g)
        {
            if (this.TabType == TabTypeEnum.FormWork)
            {
                // FormWork mode paints the 18-pixel header band with Module.FormWorkBackColor, an
                // ARGB integer.
                Rectangle rectangle = new Rectangle(0, 0, Width, 18);

                using (Brush br = new SolidBrush(System.Drawing.Color.FromArgb(Module.FormWorkBackColor)))
                    g.FillRectangle(br, rectangle);
            }

            // Together these checks mean exactly one page; its button is drawn with an empty
            // rectangle, a page predicate that returns false, and a width function of width/20.
            if (TabCount < 2 && TabPages.Count > 0)
            {
                FlatTabControl.DrawTabButton(g, TabPages[0], RectangleF.Empty,
                                       page =>
                                       {
                                           return false;
                                       },
                               width => width / 20
                      );
            }
        }

        /// <summary>
        /// Fills a triangle within rect. Down puts its apex at the centre and its base on the top
        /// edge, with a half-width of Height/2; for rect (0,0,10,8) the points are (5,4), (1,0) and
        /// (9,0). The other directions use the rect corners, and direction values outside the four
        /// cases draw nothing.
        /// </summary>
        internal void DrawArrow(Graphics g, Rectangle rect, ArrowDirection direction, Brush brush)
        {
            Point[] points;
            int midX;
            int midY;

            switch (direction)
            {
                case ArrowDirection.Down:
                    midX = rect.X + (rect.Width / 2);
                    midY = rect.Y + (rect.Height / 2);
                    points = new Point[3]{
              new Point(midX, midY),
              new Point((midX - (rect.Height / 2)), rect.Y),
              new Point((midX + (rect.Height / 2)), rect.Y)
          };
                    g.FillPolygon(brush, points);
                    break;
                case ArrowDirection.Left:
                    points = new Point[3]{
              new Point(rect.Right, rect.Y),
              new Point(rect.X, (rect.Y + (rect.Height / 2))),
              new Point(rect.Right, rect.Bottom)
          };
                    g.FillPolygon(brush, points);
                    break;
                case ArrowDirection.Right:
                    points = new Point[3]{
              new Point(rect.X, rect.Y),
              new Point(rect.Right, (rect.Y + (rect.Height / 2))),
              new Point(rect.X, rect.Bottom)
          };
                    g.FillPolygon(brush, points);
                    break;
                case ArrowDirection.Up:
                    points = new Point[3]{
              new Point(rect.X, rect.Bottom),
              new Point(rect.Right, rect.Bottom),
              new Point((rect.X + (rect.Width / 2)), rect.Y)
          };
                    g.FillPolygon(brush, points);
                    break;
            }
        }

        /// <summary>
        /// Fills the whole rectangle with a gradient, horizontal for Left and Right and vertical
        /// otherwise, then draws a line along its bottom edge.
        /// </summary>
        internal void DrawTriangle(Graphics g, Rectangle rect, Color startColor, Color endColor, Color lineColor, ArrowDirection direction)
        {
            LinearGradientMode mode = (direction == ArrowDirection.Left || direction == ArrowDirection.Right)
                ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
            using (Brush brush = new LinearGradientBrush(rect, startColor, endColor, mode))
            {
                g.FillRectangle(brush, rect);
            }
            g.DrawLine(new Pen(lineColor), rect.X, rect.Bottom, rect.Right, rect.Bottom);
        }

        internal void DrawGradientBackground(Graphics g, Rectangle rect, Color beginColor, Color endColor, float width, bool forward, LinearGradientMode mode)
        {

            Color fromColor;
            Color toColor;

            Brush brush;
            Pen pen;

            // Equal ARGB values give a solid brush; otherwise forward decides which colour starts
            // the gradient.
            if (beginColor.ToArgb() == endColor.ToArgb())
            {
                brush = new SolidBrush(beginColor);
                pen = new Pen(brush, width);
            }
            else
            {
                if (forward)
                {
                    fromColor = beginColor;
                    toColor = endColor;
                }
                else
                {
                    fromColor = endColor;
                    toColor = beginColor;
                }

                brush = new LinearGradientBrush(rect, fromColor, toColor, mode);
                pen = new Pen(brush, width);
            }
            using (brush)
            {
                using (pen)
                {
                    // Only strokes, with a pen built from the brush, the open three-sided path;
                    // the rectangle shrinks by 1 so the right and bottom strokes stay inside rect.
                    g.DrawPath(pen, CreateTabPath(new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1)));
                }
            }
        }

        internal void DrawGradientBorder(Graphics g, Rectangle rect, Color color, Color endColor, float width, LinearGradientMode mode)
        {
            // Fills and then outlines rect, both in the single colour.
            using (Brush brush = new SolidBrush(color))
            {
                using (Pen pen = new Pen(color, width))
                {
                    g.FillRectangle(brush, rect);
                    g.DrawRectangle(pen, rect);
                }
            }
        }

        /// <summary>
        /// 绘制TabPage边框操作
        /// </summary>
        private GraphicsPath CreateTabPath(Rectangle rect)
        {
            // The path is open: right, bottom and left sides with no top edge, and both sides stop
            // 5 pixels below the top.
            int round = 5;

            GraphicsPath path = new GraphicsPath();

            path.AddLine(rect.Right, rect.Y + round, rect.Right, rect.Bottom); //right line
            path.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom); //bottom line
            path.AddLine(rect.X, rect.Bottom, rect.X, rect.Y + round); //left line  
            return path;
        }
        /// <summary>
        /// 用原始色值加深或减淡颜色的色调值
        /// </summary>
        /// <param name="originalColor"></param>
        /// <param name="redGap"></param>
        /// <param name="greenGap"></param>
        /// <param name="blueGap"></param>
        /// <param name="alpha"></param>
        /// <returns></returns>
        private Color AdjustColor(Color originalColor, int redGap, int greenGap, int blueGap, int alpha)
        {
            // Each channel is offset and then clamped to 0..255; for example R 250 with +10 gives
            // 255, and G 40 with -300 gives 0. Alpha is passed through unchecked, and FromArgb
            // throws ArgumentException outside 0..255.
            int red = originalColor.R + redGap;
            int green = originalColor.G + greenGap;
            int blue = originalColor.B + blueGap;
            red = (red > 0xff) ? 0xff : ((red < 0) ? 0 : red);
            if (green <= 0xff)
            {
                if (green >= 0)
                {
                    green = originalColor.G + greenGap;
                }
                else
                {
                    green = 0;
                }
            }
            else
            {
                green = 0xff;
            }
            if (blue <= 0xff)
            {
                if (blue >= 0)
                {
                    blue = originalColor.B + blueGap;
                }
                else
                {
                    blue = 0;
                }
            }
            else
            {
                blue = 0xff;
            }
            return Color.FromArgb(alpha, red, green, blue);
        }

        #region Handle MouseUP Event

        private partial class TabNativeWindow : NativeWindow, IDisposable
        {
            /// <summary>
            /// The control whose up-down button state this window reports to.
            /// </summary>
            private LHTabControl owner;
            private bool captureHandled;

            public TabNativeWindow(LHTabControl owner)
            {
                this.owner = owner;
            }

            private bool CheckCapture()
            {
                // When no window on the thread holds capture, the mouse release counts as finished
                // and is handled now; otherwise the stored captureHandled flag is returned.
                if (GetCapture() == IntPtr.Zero)
                {
                    HandleMouseUp();
                    return true;
                }
                return captureHandled;
            }

            private void HandleMouseUp()
            {
                MouseButtons button = MouseButtons.None;
                // Acts only while the pointer is within the up-down button rectangle.
                if (IsMouseInButtonRect())
                {
                    if (button == MouseButtons.Left)
                    {
                        owner.PerformUpDownButtonClick();
                    }
                    else
                    {
                        owner.ResetUpDownButtonState();
                    }
                }
            }

            public void Dispose()
            {
                // ReleaseHandle detaches this NativeWindow from the window handle without
                // destroying the window.
                ReleaseHandle();
            }
        }

        #endregion
    }
}
