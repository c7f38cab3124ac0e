/*
 * Contract with one read-only Key typed as object, so any value fits.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    public interface IEntity
    {
        object Key { get; }
    }
}
