namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 稱重設備事件通知(類型見 OSType, 重量單位kg)
    /// </summary>
    /// <param name="aType">通知類型</param>
    /// <param name="aValue">重量</param>
    public delegate void EventNofity(int aType, decimal aValue);
}
