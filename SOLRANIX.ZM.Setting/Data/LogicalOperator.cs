/*
 * Two logical operators with implicit values: And is 0, Or is 1.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    public enum LogicalOperator
    {
        And,
        Or
    }
}
