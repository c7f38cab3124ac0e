namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 设置模块的查询编号(语句见 QueryEngine)
    /// </summary>
    public enum SqlAdvSQLID
    {
        /// <summary>通用查询</summary>
        CSSC000_Search,
        /// <summary>通用查询(总部存储过程)</summary>
        CSSC000_SearchProc,
        /// <summary>全部参数项目</summary>
        CSSC006_QueryParmVariableAll,
    }

    /// <summary>
    /// 表格所属的数据表分类
    /// </summary>
    public enum SqlAdvSQLTableId
    {
        /// <summary>基础资料</summary>
        BasicManager,
    }
}
