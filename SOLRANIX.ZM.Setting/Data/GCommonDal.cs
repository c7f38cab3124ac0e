/*
 * Declares GCommonDal as an empty static class, so it can never be instantiated.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    using SOLRANIX.ZM.Setting;

    public static class GCommonDal
    {
    }
}
