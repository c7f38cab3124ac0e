namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 收银机运行配置
    /// </summary>
    public static partial class ConfigUtil
    {
        /// <summary>
        /// 连接数据库类型：1 服务器模式，2 本地模式（DBManage.DB_SERVER / DB_LOCAL）
        /// </summary>
        public static int DbMode = 2;

        /// <summary>
        /// 总部 SQL Server 连接字符串（配置文件 [SERVER] Conn）
        /// </summary>
        public static string _CONN = "";
    }
}
