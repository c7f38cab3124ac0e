/*
 * Three bracket markers: None (0), Begin (1) and End (2).
 */
namespace SOLRANIX.ZM.Setting.Data
{
    public enum BracketPosition
    {
        None,
        Begin,
        End
    }
}
