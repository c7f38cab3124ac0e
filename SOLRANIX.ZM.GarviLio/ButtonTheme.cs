namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// LHButtonPlus 的渐变主题；Vertical 为零，即默认主题
    /// </summary>
    public enum ButtonTheme
    {
        Vertical,
        Horizontal,
        Diagonal
    }
}
