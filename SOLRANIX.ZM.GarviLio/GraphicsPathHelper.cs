/*
 * Builds rounded-rectangle GraphicsPaths; the border and expanded variants simply delegate to
 * CreateRoundPath, so all three give the same shape for the same arguments and differ only in the
 * rectangle the caller passes.
 */
using System.Drawing.Drawing2D;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// LHButtonPlus 用的圆角矩形路径。参数顺序为 x, y, 高, 宽；每个圆角的宽为 2*aRadius+aArcX、
    /// 高为 2*aRadius+aArcY，全为 0 时是直角矩形
    /// </summary>
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// 填充用的圆角矩形路径
        /// </summary>
        public static GraphicsPath CreateRoundPath(float aX, float aY, float aHeight, float aWidth, int aRadius, int aArcX, int aArcY)
        {
            float tArcW = aRadius * 2 + aArcX;
            float tArcH = aRadius * 2 + aArcY;
            GraphicsPath tPath = new GraphicsPath();
            // Falls back to a plain rectangle when the corner ellipse has no size or would not
            // fit: aRadius 10 with aArcX 0 on a 15-wide rectangle gives a 20-wide corner, so the
            // square path is used.
            if (tArcW <= 0 || tArcH <= 0 || tArcW > aWidth || tArcH > aHeight)
            {
                tPath.AddRectangle(new System.Drawing.RectangleF(aX, aY, aWidth, aHeight));
                return tPath;
            }
            // Corners are added clockwise starting with the top-left quarter ellipse at 180
            // degrees; GraphicsPath joins consecutive arcs with straight edges, and CloseFigure
            // adds the final left edge.
            tPath.AddArc(aX, aY, tArcW, tArcH, 180, 90);
            tPath.AddArc(aX + aWidth - tArcW, aY, tArcW, tArcH, 270, 90);
            tPath.AddArc(aX + aWidth - tArcW, aY + aHeight - tArcH, tArcW, tArcH, 0, 90);
            tPath.AddArc(aX, aY + aHeight - tArcH, tArcW, tArcH, 90, 90);
            tPath.CloseFigure();
            return tPath;
        }

        /// <summary>
        /// 边框用的路径，与填充路径同形
        /// </summary>
        public static GraphicsPath CreateBorderPath(float aX, float aY, float aHeight, float aWidth, int aRadius, int aArcX, int aArcY)
        {
            return CreateRoundPath(aX, aY, aHeight, aWidth, aRadius, aArcX, aArcY);
        }

        /// <summary>
        /// 外扩后的填充路径(调用方已把矩形四边各放大半个像素)
        /// </summary>
        public static GraphicsPath CreateExpandedPath(float aX, float aY, float aHeight, float aWidth, int aRadius, int aArcX, int aArcY)
        {
            return CreateRoundPath(aX, aY, aHeight, aWidth, aRadius, aArcX, aArcY);
        }
    }
}
