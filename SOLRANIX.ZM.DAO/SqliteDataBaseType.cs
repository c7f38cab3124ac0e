namespace SOLRANIX.ZM.DAO
{
    /// <summary>
    /// Sqlite数据库类型
    /// </summary>
    public enum SqliteDataBaseType
    {
        /// <summary>
        /// 文件数据库
        /// </summary>
        File,

        /// <summary>
        /// 内存数据库
        /// </summary>
        Memory
    }
}
