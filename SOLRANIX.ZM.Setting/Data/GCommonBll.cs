/*
 * Declares a static class whose only member, CLASS_NAME, stays null because it has no initializer
 * or static constructor.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    using SOLRANIX.ZM.Setting;

    public static class GCommonBll
    {
        public static readonly string CLASS_NAME;
    }
}
