namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// LHTabControl 绘制左右滚动按钮的事件
    /// </summary>
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);
}
