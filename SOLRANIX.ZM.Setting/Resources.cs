namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 设置模块的提示文字
    /// </summary>
    internal static class Resources
    {
        /// <summary>关闭询问</summary>
        public const string Frm_Close_Query = "确定要关闭吗？";
        /// <summary>询问标题</summary>
        public const string Frm_Query = "询问";
        /// <summary>提示标题</summary>
        public const string Frm_Prompt = "提示";
        /// <summary>错误标题</summary>
        public const string Frm_Error = "错误";
        /// <summary>查询窗体标题后缀</summary>
        public const string Frm_Search = "查询";
        /// <summary>注册成功</summary>
        public const string Sys_Reg_Success = "注册成功！";
    }
}
