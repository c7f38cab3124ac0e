/*
 * Three ExType members numbered 0 to 2 implicitly, so default(ExType) is Connect.
 */
namespace SOLRANIX.ZM.IPOS
{
    public enum ExType
    {
        Connect,
        SQLError,
        Error
    }
}
