/*
 * Defines a five-member enumeration and holds no logic of its own.
 */
namespace SOLRANIX.ZM.DAO
{
    public enum EffentNextType
    {
        /// <summary>
        /// As the first member, NONE is 0 and the enum's default value.
        /// </summary>
        NONE,
        WHEN_HAVE_CONTINE,
        WHEN_NO_HAVE_CONTINE,
        EXCUTE_EFFECT_ROWS,
        SOLICITATIO_EVENT,

    }
}
