/*
 * Builds a GraphicsPath that outlines a rectangle with the chosen corners rounded, for filling or
 * drawing a control's shape. Each ERoundStyle case adds quarter-circle arcs at the rounded corners
 * and straight lines along the other edges, all in one figure. Where one segment ends away from
 * the next one's start, GraphicsPath adds a joining line. ERoundStyle.None adds the plain
 * rectangle, and an unmatched style returns an empty path. The caller owns the returned path and
 * should dispose it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SOLRANIX.ZM.GarviLio
{
    public static class GraphicsPathManage
    {
        /// <summary>
        /// 创建矩形圆角GraphicsPath
        /// </summary>
        /// <param name="aRect">要进行画圆角的矩形</param>
        /// <param name="aRadius">矩形边角的半径</param>
        /// <returns>指定矩形的GraphicsPath</returns>
        public static GraphicsPath CreatePath(Rectangle aRect, int aRadius,
            ERoundStyle aRoundStyle, int aNum)
        {
            // Each arc is drawn inside a square whose side is the corner's diameter; e.g. aRect
            // (0,0,100,40) with aRadius 8 gives a 16x16 square, and the TopLeft arc runs from
            // (0,8) to (8,0).
            int arc = aRadius * 2;
            GraphicsPath path = new GraphicsPath();

            // Angles are in degrees from the positive x axis and sweep clockwise on screen because
            // y grows downward, so 180 is the left point of the corner square and 270 its top
            // point.
            switch (aRoundStyle)
            {
                case ERoundStyle.TopLeft:
                    // Starting at 180 with a 90 sweep goes from the left edge up to the top edge,
                    // so the lines after it run clockwise and the last one stops where the arc
                    // began.
                    path.AddArc(aRect.Left, aRect.Top, arc, arc, 180, 90);
                    path.AddLine(aRect.Left + aRadius, aRect.Top, aRect.Right, aRect.Top);
                    path.AddLine(aRect.Right, aRect.Top, aRect.Right, aRect.Bottom);
                    path.AddLine(aRect.Right, aRect.Bottom, aRect.Left, aRect.Bottom);
                    path.AddLine(aRect.Left, aRect.Bottom, aRect.Left, aRect.Top + aRadius);
                    break;
                case ERoundStyle.TopRight:
                    // The arc runs from the right edge up to the top edge, where the top line
                    // starts.
                    path.AddArc(aRect.Right - arc, aRect.Top, arc, arc, 0, -90);
                    path.AddLine(aRect.Right - aRadius, aRect.Top, aRect.Left, aRect.Top);
                    path.AddLine(aRect.Left, aRect.Top, aRect.Left, aRect.Bottom);
                    path.AddLine(aRect.Left, aRect.Bottom, aRect.Right, aRect.Bottom);
                    path.AddLine(aRect.Right, aRect.Bottom, aRect.Right, aRect.Top + aRadius);
                    break;
                case ERoundStyle.BottomLeft:
                    // The arc sweeps from the bottom edge to the left edge; the lines then go up,
                    // across the top, down the right side and back along the bottom.
                    path.AddArc(aRect.Left, aRect.Bottom - arc, arc, arc, 90, 90);
                    path.AddLine(aRect.Left, aRect.Bottom - arc, aRect.Left, aRect.Top);
                    path.AddLine(aRect.Left, aRect.Top, aRect.Right, aRect.Top);
                    path.AddLine(aRect.Right, aRect.Top, aRect.Right, aRect.Bottom);
                    path.AddLine(aRect.Right, aRect.Bottom, aRect.Left + aRadius, aRect.Bottom);
                    break;
                case ERoundStyle.BottomRight:
                    // This arc goes from the right edge down to the bottom edge, and the last line
                    // climbs the right side back to the arc's start.
                    path.AddArc(aRect.Right - arc, aRect.Bottom - arc, arc, arc, 0, 90);
                    path.AddLine(aRect.Right - arc, aRect.Bottom, aRect.Left, aRect.Bottom);
                    path.AddLine(aRect.Left, aRect.Bottom, aRect.Left, aRect.Top);
                    path.AddLine(aRect.Left, aRect.Top, aRect.Right, aRect.Top);
                    path.AddLine(aRect.Right, aRect.Top, aRect.Right, aRect.Bottom - aRadius);
                    break;

                // All four arcs are added in turn; GraphicsPath joins each arc to the next with
                // the straight edge between them, and the last line is the right edge.
                case ERoundStyle.All:
                    path.AddArc(aRect.Right - arc, aRect.Bottom - arc, arc, arc, 0, 90);
                    path.AddArc(aRect.Left, aRect.Bottom - arc, arc, arc, 90, 90);
                    path.AddArc(aRect.Left, aRect.Top, arc, arc, 180, 90);
                    path.AddArc(aRect.Right - arc, aRect.Top, arc, arc, 270, 90);
                    path.AddLine(aRect.Right, aRect.Top + aRadius, aRect.Right, aRect.Bottom - aRadius);
                    break;
                case ERoundStyle.Right:
                    // The top-right arc ends on the right edge and the bottom-right arc starts
                    // lower on it, so the line GraphicsPath inserts between them forms the
                    // straight right side.
                    path.AddArc(aRect.Right - arc, aRect.Top, arc, arc, 270, 90);
                    path.AddArc(aRect.Right - arc, aRect.Bottom - arc, arc, arc, 0, 90);
                    path.AddLine(aRect.Right - aRadius, aRect.Bottom, aRect.Left, aRect.Bottom);
                    path.AddLine(aRect.Left, aRect.Bottom, aRect.Left, aRect.Top);
                    path.AddLine(aRect.Left, aRect.Top, aRect.Right - aRadius, aRect.Top);
                    break;
                case ERoundStyle.Left:
                    // The bottom-left arc comes first, then the top-left one; the gap between them
                    // becomes the left side, and the three lines run clockwise back to the first
                    // arc's start.
                    path.AddArc(aRect.Left, aRect.Bottom - arc, arc, arc, 90, 90);
                    path.AddArc(aRect.Left, aRect.Top, arc, arc, 180, 90);
                    path.AddLine(aRect.Left + aRadius, aRect.Top, aRect.Right, aRect.Top);
                    path.AddLine(aRect.Right, aRect.Top, aRect.Right, aRect.Bottom);
                    path.AddLine(aRect.Right, aRect.Bottom, aRect.Left + aRadius, aRect.Bottom);
                    break;
                // Only the top corners are rounded. The top line runs between the two arcs.
                case ERoundStyle.Top:
                    path.AddArc(aRect.Left, aRect.Top, arc, arc, 180, 90);
                    path.AddArc(aRect.Right - arc, aRect.Top, arc, arc, 270, 90);
                    path.AddLine(aRect.Right, aRect.Top + aRadius, aRect.Right, aRect.Bottom);
                    path.AddLine(aRect.Right, aRect.Bottom, aRect.Left, aRect.Bottom);
                    path.AddLine(aRect.Left, aRect.Bottom, aRect.Left, aRect.Top + aRadius);
                    break;
                case ERoundStyle.Bottom:
                    // The bottom-right arc comes first, then the bottom-left one, with the bottom
                    // side joining them; the lines then climb the left side and go over the top
                    // and down the right.
                    path.AddArc(aRect.Right - arc, aRect.Bottom - arc, arc, arc, 0, 90);
                    path.AddArc(aRect.Left, aRect.Bottom - arc, arc, arc, 90, 90);
                    path.AddLine(aRect.Left, aRect.Bottom - aRadius, aRect.Left, aRect.Top);
                    path.AddLine(aRect.Left, aRect.Top, aRect.Right, aRect.Top);
                    path.AddLine(aRect.Right, aRect.Top, aRect.Right, aRect.Bottom - aRadius);
                    break;
                case ERoundStyle.None:
                    // No corner is rounded here, so aRadius has no effect.
                    path.AddRectangle(aRect);
                    break;
                default:
                    break;
            }

            return path;
        }
    }
}
