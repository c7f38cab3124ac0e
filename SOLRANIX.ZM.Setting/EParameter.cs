namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 参数归属
    /// </summary>
    public enum EParameter
    {
        /// <summary>门店参数</summary>
        Branch = 0,
        /// <summary>收银机参数</summary>
        Pos = 1,
    }
}
