/*
 * Lists four control kinds a column may use; TextBox, value zero, is the default.
 */
namespace SOLRANIX.ZM.GarviLio
{
    public enum EDGVColumnCtrlType {
        TextBox,
        CombBox,
        Button,
        CheckBox
    }
}
