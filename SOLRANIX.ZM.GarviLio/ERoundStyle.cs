/*
 * Which corners or edges to round, from None, the zero default, through All to single corners,
 * centers and halves.
 */
namespace SOLRANIX.ZM.GarviLio
{
    public enum ERoundStyle {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Horizontal,
        Vertical,
        TopCenter,
        BottomCenter,
        TopHalf,
        BottomHalf
    }
}
