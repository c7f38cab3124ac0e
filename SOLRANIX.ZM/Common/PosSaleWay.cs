/*
 * Sale is 0x41 and Return 0x42, so default(PosSaleWay) matches neither member.
 */
namespace SOLRANIX.ZM.Common
{
    public enum PosSaleWay
    {
        Sale = 0x41,
        Return = 0x42
    }
}
