/*
 * Draws a picture-box button entirely in OnPaint. GetPaintRectangles derives an outline rectangle
 * and an offset fill rectangle from the client area. The chosen ButtonTheme then stacks a
 * parent-colour backdrop, gradient layers, an outline and a state layer on top of one another. The
 * mouse handlers flip the pressed and hover flags and invalidate, so each state change repaints
 * through the same path. Text and an upper text are laid out in a box inset by ImageWidth and
 * handed to LHButtonPlusTextDifferentPosition.DrawText. Setting MyFont or DisplayStyle recomputes
 * that inset from the font size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// Derives from PictureBox but paints its own face; base.OnPaint runs first, so anything
    /// PictureBox draws, such as an Image, is painted before the gradient layers go on top of it.
    /// </summary>
    public class LHButtonPlus : PictureBox
    {
        /// <summary>
        /// Scratch copy of the colour passed to AdjustColor; no other method of this class reads
        /// it.
        /// </summary>
        private Color workColor;
        /// <summary>
        /// Outer gradient colour; every theme blends between BeginColor and BaseColor for its first
        /// and last fill.
        /// </summary>
        private Color baseColor;
        private Color beginColor;
        /// <summary>
        /// Source of the outline colour and of the focus layer that is always drawn; AdjustColor
        /// darkens it and ControlPaint.LightLight lightens it to form the two ends.
        /// </summary>
        private Color focusBgColor;
        /// <summary>
        /// Feeds the layer drawn while isPressed is true.
        /// </summary>
        private Color disableBgColor;
        /// <summary>
        /// Feeds the layer drawn while the pointer is over an enabled, unpressed button.
        /// </summary>
        private Color pressBgColor;
        /// <summary>
        /// Selects one of three layer stacks in OnPaint; only SetTheme changes it, and it does not
        /// invalidate.
        /// </summary>
        private ButtonTheme theme;
        /// <summary>
        /// Passed to DrawText, and decides how imageWidth is derived from the font size.
        /// </summary>
        private EPlusBtnDisplayStyle displayStyle;
        /// <summary>
        /// Base font; its size drives imageWidth and the two smaller text fonts, and no text font
        /// exists until it is assigned.
        /// </summary>
        private Font myFont;
        /// <summary>
        /// Inset in pixels added to the left and top of the text box and subtracted from its width
        /// and height.
        /// </summary>
        private int imageWidth;
        /// <summary>
        /// True between a left-button down and the matching up on this control.
        /// </summary>
        private bool isPressed;
        private bool isDirection;
        /// <summary>
        /// True between mouse enter and mouse leave.
        /// </summary>
        private bool isHover;
        /// <summary>
        /// Main text passed to DrawText.
        /// </summary>
        private string myText;
        /// <summary>
        /// Upper text passed to DrawText alongside MyText.
        /// </summary>
        private string myUpText;
        /// <summary>
        /// Serves both as the corner radius handed to every path helper and as the vertical offset
        /// of fillRect in GetPaintRectangles.
        /// </summary>
        private int radius;
        private ERoundStyle roundStyle;
        /// <summary>
        /// MyFont shrunk by 3 points, rebuilt whenever MyFont changes.
        /// </summary>
        private Font upFont;
        /// <summary>
        /// Same size as upFont but built only in MyForeColor's setter, so it stays null until the
        /// fore colour changes after a font has been set.
        /// </summary>
        private Font smallFont;
        private Color myForeColor;

        /// <summary>
        /// Starts with a grey-to-white gradient, a light blue focus colour, Horizontal rounding,
        /// radius 1 and a hand cursor.
        /// </summary>
        public LHButtonPlus()
        {
            // Set before BackColor: a transparent back colour needs SupportsTransparentBackColor.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Colours go through the property setters, which only store the value; nothing is
            // painted yet.
            this.PressBgColor = SystemColors.ActiveBorder;
            this.DisableBgColor = SystemColors.ActiveBorder;
            this.BaseColor = Color.FromArgb(210, 210, 215);
            this.BeginColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.FocusBgColor = Color.FromArgb(0xb7, 0xd3, 0xe5);
            this.roundStyle = ERoundStyle.Horizontal;
            this.BackColor = Color.Transparent;
            this.ImageAlign = ContentAlignment.MiddleRight;
            // myFont is still null here, so this setter skips building smallFont.
            this.MyForeColor = Color.FromArgb(20, 20, 20);
            // Written to the field directly, bypassing the Radius setter and its Invalidate.
            this.radius = 1;
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Shrinks the client area by one pixel on the right and bottom for the outline, so a
        /// one-pixel pen stays inside, and shifts a full-width fill rectangle by Radius. Example
        /// with a 100×30 client and radius 1: borderRect is 0,0,99,29; with Vertical the fill is 33
        /// tall at Y −1, and with Horizontal it is 30 tall at Y 1.
        /// </summary>
        private void GetPaintRectangles(out Rectangle borderRect, out Rectangle fillRect)
        {
            Rectangle clientRectangle = base.ClientRectangle;
            Rectangle fillRectangle = clientRectangle;
            if ((this.RoundStyle == ERoundStyle.Vertical) || (this.RoundStyle == ERoundStyle.BottomCenter))
            {
                // Vertical and BottomCenter stretch the fill by 10 percent, truncated, so it runs
                // past the bottom of the control.
                fillRectangle.Height = (int)(base.ClientRectangle.Height * 1.1);
            }
            else
            {
                fillRectangle.Height = base.ClientRectangle.Height;
            }
            clientRectangle.Height = base.ClientRectangle.Height - 1;
            clientRectangle.Width--;
            if ((this.RoundStyle == ERoundStyle.Vertical) || (this.RoundStyle == ERoundStyle.TopCenter))
            {
                // Vertical and TopCenter move the fill up by Radius; every other style moves it
                // down by Radius.
                fillRectangle.Y = -this.radius;
            }
            else
            {
                fillRectangle.Y = this.radius;
            }
            borderRect = clientRectangle;
            fillRect = fillRectangle;
        }

        /// <summary>
        /// Paints the rounded outline area in the parent's BackColor, but only for TopCenter and
        /// BottomCenter; other round styles draw nothing here. It reads Parent, so the control
        /// needs a parent when it paints.
        /// </summary>
        private void FillParentBackground(Graphics g, RectangleF rect, int arcX, int arcY)
        {
            if (this.RoundStyle == ERoundStyle.TopCenter)
            {
                using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, arcX, arcY))
                using (SolidBrush tBrush = new SolidBrush(this.Parent.BackColor))
                {
                    g.FillPath(tBrush, path);
                    // The return only skips the BottomCenter test, which could not match anyway.
                    return;
                }
            }
            if (this.RoundStyle == ERoundStyle.BottomCenter)
            {
                using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, arcX, arcY))
                using (SolidBrush tBrush = new SolidBrush(this.Parent.BackColor))
                {
                    g.FillPath(tBrush, path);
                }
            }
        }

        /// <summary>
        /// Outlines the given rectangle with a one-pixel pen of the given colour and picks the path
        /// shape from RoundStyle.
        /// </summary>
        private void DrawBorder(Graphics g, RectangleF rect, Color color, int arcX, int arcY)
        {
            if (this.RoundStyle == ERoundStyle.TopCenter)
            {
                // TopCenter lifts the outline by 2.5 pixels and adds 10 to its height, so its
                // lower edge falls past the bottom of the client area.
                using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y - 2.5f, rect.Height + 10f, rect.Width, this.Radius, arcX, arcY))
                using (Pen tPen = new Pen(color))
                {
                    g.DrawPath(tPen, path);
                }
            }
            else if (this.RoundStyle == ERoundStyle.BottomCenter)
            {
                // BottomCenter keeps the top in place and extends the height by 10 the same way,
                // but uses CreateBorderPath instead of CreateRoundPath.
                using (GraphicsPath path = GraphicsPathHelper.CreateBorderPath(rect.X, rect.Y, rect.Height + 10f, rect.Width, this.Radius, arcX, arcY))
                using (Pen tPen = new Pen(color))
                {
                    g.DrawPath(tPen, path);
                }
            }
            else
            {
                using (GraphicsPath path = GraphicsPathHelper.CreateBorderPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, arcX, arcY))
                using (Pen tPen = new Pen(color))
                {
                    g.DrawPath(tPen, path);
                }
            }
        }

        /// <summary>
        /// Shifts each RGB channel by the given amount and clamps it to 0..255. Example:
        /// FocusBgColor 183,211,229 with −110,−110,−105 gives 73,101,124; a channel of 50 shifted
        /// by −110 has its delta cut to −50 and ends at 0.
        /// </summary>
        private Color AdjustColor(Color color, int red, int green, int blue, int alpha)
        {
            this.workColor = color;
            if (alpha > 0xff)
            {
                alpha = 0xff;
            }
            // Each pair of checks trims the delta so the channel sum lands in 0..255; the
            // ternaries in the return clamp the already-trimmed sums again.
            if (this.workColor.R + red > 0xff)
            {
                red = 0xff - this.workColor.R;
            }
            if ((this.workColor.R + red) < 0)
            {
                red = -this.workColor.R;
            }
            if (this.workColor.G + green > 0xff)
            {
                green = 0xff - this.workColor.G;
            }
            if ((this.workColor.G + green) < 0)
            {
                green = -this.workColor.G;
            }
            if (this.workColor.B + blue > 0xff)
            {
                blue = 0xff - this.workColor.B;
            }
            if ((this.workColor.B + blue) < 0)
            {
                blue = -this.workColor.B;
            }
            return Color.FromArgb((this.workColor.R + red < 0) ? 0 : (((this.workColor.R + red) > 0xff) ? 0xff : (this.workColor.R + red)), (this.workColor.G + green < 0) ? 0 : (((this.workColor.G + green) > 0xff) ? 0xff : (this.workColor.G + green)), (this.workColor.B + blue < 0) ? 0 : (((this.workColor.B + blue) > 0xff) ? 0xff : (this.workColor.B + blue)));
        }

        /// <summary>
        /// Only the left button sets the pressed flag; Invalidate queues a repaint so OnPaint draws
        /// the pressed layer.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.isPressed = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// OnPaint draws the hover layer only when the control is enabled and not pressed.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.isHover = true;
            this.Invalidate();
        }

        /// <summary>
        /// Only hover is cleared; isPressed stays as it is until OnMouseUp runs.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.isHover = false;
            this.Invalidate();
        }

        /// <summary>
        /// Releasing the left button clears the flag, and the repaint removes the pressed layer.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                this.isPressed = false;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Builds the face bottom-up: parent backdrop, background gradient over fillRect, outline,
        /// focus layer, then either the pressed layer or, if enabled and hovered, the hover layer,
        /// and finally a closing gradient over borderRect. Later fills paint over earlier ones, so
        /// reordering them changes what shows. A theme other than the three handled ones skips
        /// every layer and draws only the text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // PictureBox's own painting runs first, underneath the custom layers.
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle borderRect;
            Rectangle fillRect;
            this.GetPaintRectangles(out borderRect, out fillRect);
            RectangleF borderRectF = new RectangleF(borderRect.X, borderRect.Y, borderRect.Width, borderRect.Height);
            // The Vertical theme passes RoundStyle with a fixed corner of 2 for the background and
            // forces ERoundStyle.Vertical for the closing layer.
            if (this.theme == ButtonTheme.Vertical)
            {
                this.FillParentBackground(graphics, borderRectF, 0, 0);
                this.FillGradient(graphics, fillRect, this.BeginColor, this.BaseColor, this.BaseColor, this.BeginColor, this.roundStyle, 2, 135f, true, false, LinearGradientMode.Vertical);
                // The outline colour is FocusBgColor darkened by 110 per channel; for example,
                // 183,211,229 becomes 73,101,119.
                this.DrawBorder(graphics, borderRectF, this.AdjustColor(this.focusBgColor, -110, -110, -110, 0x37), 0, 0);
                // The focus layer hands over the darkened focus colour, MyForeColor twice and a
                // very light tint; FillGradient's style decides which of these four colours
                // actually appear.
                this.FillGradient(graphics, borderRect, this.AdjustColor(this.focusBgColor, -110, -110, -105, 0x28), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.focusBgColor), this.roundStyle, this.Radius, 90f, false, true, LinearGradientMode.Vertical);
                // Pressed is checked before Enabled, so the pressed layer shows even when the
                // control is disabled.
                if (this.isPressed)
                {
                    this.FillGradient(graphics, borderRect, this.AdjustColor(this.disableBgColor, -110, -110, -105, 0x3e), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.disableBgColor), this.roundStyle, this.Radius, 90f, true, true, LinearGradientMode.Vertical);
                }
                else if (base.Enabled && this.isHover)
                {
                    this.FillGradient(graphics, borderRect, this.AdjustColor(this.pressBgColor, -110, -110, -105, 0x3e), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.pressBgColor), this.roundStyle, this.Radius, 90f, true, true, LinearGradientMode.Vertical);
                }
                this.FillGradient(graphics, borderRect, this.BaseColor, this.BeginColor, this.BeginColor, this.BaseColor, ERoundStyle.Vertical, this.Radius, 90f, true, false, LinearGradientMode.Vertical);
            }
            else if (this.theme == ButtonTheme.Horizontal)
            {
                this.FillParentBackground(graphics, borderRectF, 0, 0);
                this.FillGradient(graphics, fillRect, this.BeginColor, this.BaseColor, this.BaseColor, this.BeginColor, ERoundStyle.Horizontal, this.Radius, 45f, true, false, LinearGradientMode.Horizontal);
                this.DrawBorder(graphics, borderRectF, this.AdjustColor(this.focusBgColor, -110, -110, -110, 0x37), 0, 0);
                this.FillGradient(graphics, borderRect, this.AdjustColor(this.focusBgColor, -110, -110, -105, 0x28), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.focusBgColor), this.roundStyle, this.Radius, 0f, true, true, LinearGradientMode.Vertical);
                if (this.isPressed)
                {
                    this.FillGradient(graphics, borderRect, this.AdjustColor(this.disableBgColor, -110, -110, -105, 0x3e), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.disableBgColor), this.roundStyle, this.Radius, 0f, true, true, LinearGradientMode.Vertical);
                }
                else if (base.Enabled && this.isHover)
                {
                    this.FillGradient(graphics, borderRect, this.AdjustColor(this.pressBgColor, -110, -110, -105, 0x3e), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.pressBgColor), this.roundStyle, this.Radius, 0f, true, true, LinearGradientMode.Vertical);
                }
                this.FillGradient(graphics, borderRect, this.BeginColor, this.BaseColor, this.BaseColor, this.BeginColor, ERoundStyle.Horizontal, this.Radius, 45f, true, false, LinearGradientMode.Horizontal);
            }
            else if (this.theme == ButtonTheme.Diagonal)
            {
                this.FillParentBackground(graphics, borderRectF, 0, 0);
                this.FillGradient(graphics, fillRect, this.BeginColor, this.BaseColor, this.BaseColor, this.BeginColor, ERoundStyle.Horizontal, this.Radius, 135f, true, false, LinearGradientMode.Horizontal);
                this.DrawBorder(graphics, borderRectF, this.AdjustColor(this.focusBgColor, -110, -110, -110, 0x37), 0, 0);
                this.FillGradient(graphics, borderRect, this.AdjustColor(this.focusBgColor, -110, -110, -105, 0x28), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.focusBgColor), this.roundStyle, this.Radius, 90f, false, true, LinearGradientMode.Vertical);
                if (this.isPressed)
                {
                    this.FillGradient(graphics, borderRect, this.AdjustColor(this.disableBgColor, -110, -110, -105, 0x3e), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.disableBgColor), this.roundStyle, this.Radius, 90f, true, true, LinearGradientMode.Vertical);
                }
                else if (base.Enabled && this.isHover)
                {
                    this.FillGradient(graphics, borderRect, this.AdjustColor(this.pressBgColor, -110, -110, -105, 0x3e), this.myForeColor, this.myForeColor, ControlPaint.LightLight(this.pressBgColor), this.roundStyle, this.Radius, 90f, true, true, LinearGradientMode.Vertical);
                }
                this.FillGradient(graphics, borderRect, this.BeginColor, this.BaseColor, this.BaseColor, this.BeginColor, ERoundStyle.Horizontal, this.Radius, 135f, true, false, LinearGradientMode.Horizontal);
            }
            // Text is centred both ways and trimmed with an ellipsis when it overflows the layout
            // box.
            StringFormat drawingText = new StringFormat();
            drawingText.LineAlignment = StringAlignment.Center;
            drawingText.Alignment = StringAlignment.Center;
            drawingText.Trimming = StringTrimming.EllipsisCharacter;
            // The box is inset 2 pixels on each side plus imageWidth on the left and top. Example:
            // borderRect 99×29 with imageWidth 18 gives a 77×7 box at (20,20); an imageWidth close
            // to the height leaves a zero or negative height.
            SizeF layoutArea = new SizeF((borderRectF.Width - 4f) - this.imageWidth, (borderRectF.Height - 4f) - this.imageWidth);
            PointF origin = new PointF((borderRectF.X + 2f) + this.imageWidth, (borderRectF.Y + 2f) + this.imageWidth);
            // The text is drawn with upFont and smallFont, both of which MyFont's and
            // MyForeColor's setters build at 3 points below MyFont.
            LHButtonPlusTextDifferentPosition.DrawText(graphics, this.displayStyle, this.upFont, this.smallFont, this.myUpText, this.myText, drawingText, origin, layoutArea, this.MyForeColor);
            // After drawing, the shared Graphics is switched to speed settings, which affect
            // anything drawn on it later in this paint pass.
            graphics.CompositingQuality = CompositingQuality.HighSpeed;
            graphics.InterpolationMode = InterpolationMode.Low;
            graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            graphics.SmoothingMode = SmoothingMode.HighSpeed;
        }

        /// <summary>
        /// Fills a rounded path over rect with a linear gradient brush that runs from color1 to
        /// color3 at a fixed 180 degrees, then replaces its stops with a ColorBlend chosen by
        /// style: TopHalf and BottomHalf get two stops, Vertical gets four, and the others get
        /// three. Any style without its own case, other than All, is filled with the plain
        /// two-colour brush and returns. Modes other than Horizontal and Vertical draw nothing.
        /// </summary>
        internal void FillGradient(Graphics g, Rectangle rect, Color color1, Color color2, Color color3, Color color4, ERoundStyle style, int corner, float angle, bool smooth, bool expand, LinearGradientMode mode)
        {
            // Horizontal mode always uses the plain round path and never reads smooth or expand.
            if (mode == LinearGradientMode.Horizontal)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color3, 180f))
                {
                    ColorBlend blend;
                    if (style == ERoundStyle.BottomHalf)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 1f };
                        blend.Colors = new Color[] { color1, color3 };
                    }
                    else if (style == ERoundStyle.TopHalf)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 1f };
                        blend.Colors = new Color[] { color1, color3 };
                    }
                    else if (style == ERoundStyle.TopCenter)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 0.5f, 1f };
                        blend.Colors = new Color[] { color1, color2, color3 };
                    }
                    else if (style == ERoundStyle.BottomCenter)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 0.5f, 1f };
                        blend.Colors = new Color[] { color1, color2, color3 };
                    }
                    else if (style == ERoundStyle.Horizontal)
                    {
                        blend = new ColorBlend();
                        // Horizontal style reaches color3 within the first tenth and eases to
                        // color4 over the rest; color2 does not appear.
                        blend.Positions = new float[] { 0f, 0.1f, 1f };
                        blend.Colors = new Color[] { color1, color3, color4 };
                    }
                    else if (style == ERoundStyle.Vertical)
                    {
                        blend = new ColorBlend();
                        // Vertical style puts a sharp step between color2 and color3 in the
                        // middle, from 0.49 to 0.51.
                        blend.Positions = new float[] { 0f, 0.49f, 0.51f, 1f };
                        blend.Colors = new Color[] { color1, color2, color3, color4 };
                    }
                    else
                    {
                        if (style != ERoundStyle.All)
                        {
                            // This brush has no blend assigned yet, so the fill is its own
                            // two-colour gradient.
                            using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, corner, corner))
                            {
                                g.FillPath(brush, path);
                                return;
                            }
                        }
                        // All gets an even three-stop blend through color2.
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 0.5f, 1f };
                        blend.Colors = new Color[] { color1, color2, color3 };
                    }
                    brush.InterpolationColors = blend;
                    using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, corner, corner))
                    {
                        g.FillPath(brush, path);
                    }
                    return;
                }
            }
            if (mode == LinearGradientMode.Vertical)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color3, 180f))
                {
                    ColorBlend blend;
                    if (style == ERoundStyle.BottomHalf)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 1f };
                        blend.Colors = new Color[] { color1, color3 };
                    }
                    else if (style == ERoundStyle.TopHalf)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 1f };
                        blend.Colors = new Color[] { color1, color3 };
                    }
                    else if (style == ERoundStyle.TopCenter)
                    {
                        blend = new ColorBlend();
                        // In vertical mode, TopCenter goes from color1 to color3 by 77 percent and
                        // stays at color3 to the end.
                        blend.Positions = new float[] { 0f, 0.77f, 1f };
                        blend.Colors = new Color[] { color1, color3, color3 };
                    }
                    else if (style == ERoundStyle.BottomCenter)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 0.5f, 1f };
                        blend.Colors = new Color[] { color1, color2, color3 };
                    }
                    else if (style == ERoundStyle.Horizontal)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 0.1f, 1f };
                        blend.Colors = new Color[] { color1, color3, color4 };
                    }
                    else if (style == ERoundStyle.Vertical)
                    {
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 0.49f, 0.51f, 1f };
                        blend.Colors = new Color[] { color1, color2, color3, color4 };
                    }
                    else
                    {
                        // Styles without a blend case, other than All, fill with the plain brush;
                        // the smooth and expand flags choose the path as they do below.
                        if (style != ERoundStyle.All)
                        {
                            if (smooth)
                            {
                                if (expand)
                                {
                                    // The expanded path starts half a pixel up and to the left and
                                    // is one pixel larger each way, covering half a pixel more on
                                    // every side than rect.
                                    using (GraphicsPath path = GraphicsPathHelper.CreateExpandedPath(rect.X - 0.5f, rect.Y - 0.5f, rect.Height + 1, rect.Width + 1, this.Radius, corner, corner))
                                    {
                                        g.FillPath(brush, path);
                                    }
                                }
                                else
                                {
                                    using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, corner, corner))
                                    {
                                        g.FillPath(brush, path);
                                    }
                                }
                            }
                            else
                            {
                                using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, corner, corner))
                                {
                                    g.FillPath(brush, path);
                                }
                            }
                            return;
                        }
                        blend = new ColorBlend();
                        blend.Positions = new float[] { 0f, 0.5f, 1f };
                        blend.Colors = new Color[] { color1, color2, color3 };
                    }
                    brush.InterpolationColors = blend;
                    // Smooth together with expand uses the expanded path; smooth alone, or not
                    // smooth, uses the plain round path.
                    if (smooth)
                    {
                        if (expand)
                        {
                            using (GraphicsPath path = GraphicsPathHelper.CreateExpandedPath(rect.X - 0.5f, rect.Y - 0.5f, rect.Height + 1, rect.Width + 1, this.Radius, corner, corner))
                            {
                                g.FillPath(brush, path);
                            }
                            return;
                        }
                        using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, corner, corner))
                        {
                            g.FillPath(brush, path);
                        }
                        return;
                    }
                    using (GraphicsPath path = GraphicsPathHelper.CreateRoundPath(rect.X, rect.Y, rect.Height, rect.Width, this.Radius, corner, corner))
                    {
                        g.FillPath(brush, path);
                    }
                }
            }
        }

        /// <summary>
        /// This and the other colour setters below only store the value without calling Invalidate,
        /// so a change shows on the next repaint.
        /// </summary>
        [DefaultValue(typeof(Color), "210, 210, 215")]
        public Color BaseColor
        {
            get
            {
                return this.baseColor;
            }
            set
            {
                if (this.baseColor != value)
                {
                    this.baseColor = value;
                }
            }
        }

        [DefaultValue(typeof(Color), "255,255,255")]
        public Color BeginColor
        {
            get
            {
                return this.beginColor;
            }
            set
            {
                if (this.beginColor != value)
                {
                    this.beginColor = value;
                }
            }
        }

        [DefaultValue(typeof(Color), "183,211,229")]
        public Color FocusBgColor
        {
            get
            {
                return this.focusBgColor;
            }
            set
            {
                if (this.focusBgColor != value)
                {
                    this.focusBgColor = value;
                }
            }
        }

        [DefaultValue(typeof(Color), "210, 210, 215")]
        public Color PressBgColor
        {
            get
            {
                return this.pressBgColor;
            }
            set
            {
                if (this.pressBgColor != value)
                {
                    this.pressBgColor = value;
                }
            }
        }

        [DefaultValue(typeof(Color), "210, 210, 215")]
        public Color DisableBgColor
        {
            get
            {
                return this.disableBgColor;
            }
            set
            {
                if (this.disableBgColor != value)
                {
                    this.disableBgColor = value;
                }
            }
        }

        internal ButtonTheme GetTheme()
        {
            return this.theme;
        }

        /// <summary>
        /// Changes which layer stack OnPaint draws; no repaint is queued.
        /// </summary>
        internal void SetTheme(ButtonTheme value)
        {
            if (this.theme != value)
            {
                this.theme = value;
            }
        }

        /// <summary>
        /// The two top-direction styles set imageWidth to the font size truncated, and the two All
        /// styles set it to twice that minus 3 (a 12 pt font gives 12 or 21). Other styles keep the
        /// current imageWidth. Those four styles read MyFont.Size, so MyFont has to be assigned
        /// first.
        /// </summary>
        [DefaultValue(typeof(EPlusBtnDisplayStyle), "0")]
        public EPlusBtnDisplayStyle DisplayStyle
        {
            get
            {
                return this.displayStyle;
            }
            set
            {
                if (this.displayStyle != value)
                {
                    this.displayStyle = value;
                    if ((this.displayStyle == EPlusBtnDisplayStyle.LeftTopDirection) || (this.displayStyle == EPlusBtnDisplayStyle.RightTopDirection))
                    {
                        this.imageWidth = (int) this.MyFont.Size;
                    }
                    else if ((this.displayStyle == EPlusBtnDisplayStyle.LeftAll) || (this.displayStyle == EPlusBtnDisplayStyle.RightAll))
                    {
                        this.imageWidth = (((int) this.MyFont.Size) * 2) - 3;
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// A value set here is overwritten the next time DisplayStyle or MyFont changes while one
        /// of the four sized display styles is active.
        /// </summary>
        [DefaultValue(0x12)]
        public int ImageWidth
        {
            get
            {
                return this.imageWidth;
            }
            set
            {
                if (this.imageWidth != value)
                {
                    this.imageWidth = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue("false")]
        public bool IsDirection
        {
            get
            {
                return this.isDirection;
            }
            set
            {
                if (this.isDirection != value)
                {
                    this.isDirection = value;
                }
            }
        }

        /// <summary>
        /// Setting this does not repaint, and the mouse handlers overwrite it on the next
        /// left-button press or release.
        /// </summary>
        [DefaultValue("true")]
        public bool IsPressed
        {
            get
            {
                return this.isPressed;
            }
            set
            {
                if (this.isPressed != value)
                {
                    this.isPressed = value;
                }
            }
        }

        /// <summary>
        /// Setting this does not repaint, and OnMouseEnter or OnMouseLeave overwrites it.
        /// </summary>
        [DefaultValue("false")]
        public bool IsHover
        {
            get
            {
                return this.isHover;
            }
            set
            {
                if (this.isHover != value)
                {
                    this.isHover = value;
                }
            }
        }

        /// <summary>
        /// Recomputes imageWidth the same way DisplayStyle does and rebuilds upFont 3 points
        /// smaller (12 pt gives 9 pt). A size of 3 points or less makes the Font constructor throw,
        /// since it needs a positive size.
        /// </summary>
        [DefaultValue(typeof(Font), "")]
        public Font MyFont
        {
            get
            {
                return this.myFont;
            }
            set
            {
                if (this.myFont != value)
                {
                    this.myFont = value;
                    if ((this.displayStyle == EPlusBtnDisplayStyle.LeftTopDirection) || (this.displayStyle == EPlusBtnDisplayStyle.RightTopDirection))
                    {
                        this.imageWidth = (int) this.myFont.Size;
                    }
                    else if ((this.displayStyle == EPlusBtnDisplayStyle.LeftAll) || (this.displayStyle == EPlusBtnDisplayStyle.RightAll))
                    {
                        this.imageWidth = (((int) this.myFont.Size) * 2) - 3;
                    }
                    this.upFont = new Font(this.myFont.FontFamily, this.myFont.Size - 3f);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Besides storing the colour, this rebuilds smallFont 3 points below MyFont, but only when
        /// MyFont is already set; this is the only place smallFont is created.
        /// </summary>
        [DefaultValue(typeof(Color), "20,20,20")]
        public Color MyForeColor
        {
            get
            {
                return this.myForeColor;
            }
            set
            {
                if (this.myForeColor != value)
                {
                    this.myForeColor = value;
                    if (this.myFont != null)
                    {
                        this.smallFont = new Font(this.myFont.FontFamily, this.myFont.Size - 3f);
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Refresh repaints at once instead of queuing like Invalidate, so the new text is drawn
        /// before the setter returns.
        /// </summary>
        [DefaultValue("")]
        public string MyText
        {
            get
            {
                return this.myText;
            }
            set
            {
                if (this.myText != value)
                {
                    this.myText = value;
                    base.Refresh();
                }
            }
        }

        /// <summary>
        /// Second string handed to DrawText; it repaints at once like MyText.
        /// </summary>
        [DefaultValue("")]
        public string MyUpText
        {
            get
            {
                return this.myUpText;
            }
            set
            {
                if (this.myUpText != value)
                {
                    this.myUpText = value;
                    base.Refresh();
                }
            }
        }

        /// <summary>
        /// 图片的对齐方式(PictureBox 本身没有此属性)
        /// </summary>
        [DefaultValue(typeof(ContentAlignment), "MiddleRight")]
        public ContentAlignment ImageAlign { get; set; }

        /// <summary>
        /// Serves as the corner radius for every path and as fillRect's vertical offset; a value of
        /// 0 keeps the fill flush with the top.
        /// </summary>
        [DefaultValue(1)]
        public int Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                if (this.radius != value)
                {
                    this.radius = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Decides fillRect's offset and stretch, whether the parent backdrop is painted, the
        /// outline shape, and the blend FillGradient uses for layers that pass it through.
        /// </summary>
        [DefaultValue(typeof(ERoundStyle), "1")]
        public ERoundStyle RoundStyle
        {
            get
            {
                return this.roundStyle;
            }
            set
            {
                if (this.roundStyle != value)
                {
                    this.roundStyle = value;
                    this.Invalidate();
                }
            }
        }
    }
}
