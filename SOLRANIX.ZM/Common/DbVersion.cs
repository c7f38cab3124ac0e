/*
 * Two database versions where V9 is 0, so default(DbVersion) is V9.
 */
namespace SOLRANIX.ZM.Common
{
    public enum DbVersion
    {
        V8 = 1,
        V9 = 0
    }
}
