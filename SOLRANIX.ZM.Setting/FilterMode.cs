/*
 * Fixed codes None 0, Supplier 1, Cls 2, Brand 3; the order differs from ItemSelectType, so don't
 * convert between them by number.
 */
namespace SOLRANIX.ZM.Setting
{
    public enum FilterMode
    {
        None = 0,
        Supplier = 1,
        Cls = 2,
        Brand = 3
    }
}
