/*
 * Two SwType members where TL is 0, so default(SwType) is TL.
 */
namespace SOLRANIX.ZM.Common
{
    public enum SwType
    {
        TL = 0,
        HY = 1
    }
}
