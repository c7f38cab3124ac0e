/*
 * Three alignment choices; Center is value zero, so it is the default.
 */
namespace SOLRANIX.ZM.GarviLio
{
    public enum EAlignType {
        Center,
        Left,
        Right
    }
}
