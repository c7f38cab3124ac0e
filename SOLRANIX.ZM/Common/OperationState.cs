/*
 * CMD is 0x63 (99), apart from PLU, PAY and CHG at 0 to 2.
 */
namespace SOLRANIX.ZM.Common
{
    public enum OperationState
    {
        CMD = 0x63,
        CHG = 2,
        PAY = 1,
        PLU = 0
    }
}
