/*
 * Parameter data types; String is 0 and Integer is 1.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    public enum ParamDataType
    {
        String,
        Integer,
        /// <summary>
        /// The explicit 3 leaves 2 with no member; DateTime becomes 4 and DBNull 5.
        /// </summary>
        Decimal = 3,
        DateTime,
        DBNull
    }
}
