/*
 * Declares GBLLUtil as an empty public class with no fields or methods.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    public class GBLLUtil
    {
    }
}
