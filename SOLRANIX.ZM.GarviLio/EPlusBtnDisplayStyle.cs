/*
 * Display styles for a plus button; None, value zero, is the default.
 */
namespace SOLRANIX.ZM.GarviLio
{
    public enum EPlusBtnDisplayStyle {
        None,
        Item,
        Func,
        LeftTopDirection,
        RightTopDirection,
        LeftAll,
        RightAll
    }
}
