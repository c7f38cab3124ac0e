/*
 * Ten comparison kinds, valued 0 to 9 in declared order, Equal through NotEqual.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    public enum ComparOperators
    {
        Equal,
        Greater,
        Less,
        GreaterAndEqual,
        LessAndEqual,
        Like,
        In,
        NotIn,
        Is,
        NotEqual
    }
}
