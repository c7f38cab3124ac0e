/*
 * Three form states numbered 0 to 2 implicitly, so default(FormState) is OPEN.
 */
namespace SOLRANIX.ZM.Common
{
    public enum FormState
    {
        OPEN,
        CLOSE,
        LOCK
    }
}
