/*
 * None is explicitly -1, so the default value 0 is not None; BA is 14.
 */
namespace SOLRANIX.ZM.Setting
{
    public enum SheetTransNo
    {
        None = -1,
        BA = 14,
    }
}
