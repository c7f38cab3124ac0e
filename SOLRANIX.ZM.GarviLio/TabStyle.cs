/*
 * Three tab drawing styles; None is zero and so is the default value.
 */
namespace SOLRANIX.ZM.GarviLio
{
    public enum TabStyle {
        None,
        Default,
        VisualStudio
    }
}
