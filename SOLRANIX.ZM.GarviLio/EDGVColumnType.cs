/*
 * Kinds of column content; Normal is an alias that shares Text's value zero, so the two compare
 * equal.
 */
namespace SOLRANIX.ZM.GarviLio
{
    public enum EDGVColumnType {
        Text,
        Date,
        DateTime,
        Quantity,
        Money,
        Price,
        Percent,
        Rate,
        /// <summary>
        /// 普通列，即文本列
        /// </summary>
        Normal = Text
    }
}
