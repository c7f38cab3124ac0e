namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 窗体配置项的键
    /// </summary>
    public static class FormConfig
    {
        /// <summary>后台配置：是否连接服务器(Y/N)</summary>
        public const string BCK_CONN_SERVER = "BCK_CONN_SERVER";

        /// <summary>查询配置：窗体标题</summary>
        public const string KEY_FRM_TITLE = "FRM_TITLE";
        /// <summary>查询配置：查询对象名</summary>
        public const string KEY_FRM_NAME = "FRM_NAME";
        /// <summary>查询配置：视图/表名</summary>
        public const string KEY_VIEW_TABLE = "VIEW_TABLE";
        /// <summary>查询配置：视图类型(VIEW/PROC)</summary>
        public const string KEY_VIEW_TYPE = "VIEW_TYPE";
        /// <summary>查询配置：结果的编号字段</summary>
        public const string KEY_VIEW_KEY = "VIEW_KEY";
        /// <summary>查询配置：是否多选(True/False)</summary>
        public const string KEY_MULTI = "MULTI";
        /// <summary>查询配置：多表查询的表</summary>
        public const string KEY_FROM_TABLE = "FROM_TABLE";
        /// <summary>视图类型：视图</summary>
        public const string KEY_VIEW_VIEW = "VIEW";
    }
}
