namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 窗体运行模式
    /// </summary>
    public enum EWindowMode
    {
        /// <summary>单机收银：参数按门店保存在本地</summary>
        POS = 0,
        /// <summary>云收银：参数按收银机保存</summary>
        POSCloud = 1,
    }
}
