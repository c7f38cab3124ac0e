namespace SOLRANIX.ZM.Setting.Data
{
    /// <summary>
    /// 查询编辑条件
    /// </summary>
    public class ItemInfoSelectModel
    {
        /// <summary>
        /// 数据授权方式
        /// </summary>
        /// <value>The type of the data grant.</value>
        public string DataGrantType { get; set; }

        /// <summary>
        /// 是否单选
        /// </summary>
        /// <value><c>true</c> if this instance is select single; otherwise, <c>false</c>.</value>
        public bool IsSelectSingle { get; set; }

        /// <summary>
        /// 查询前多少笔数据
        /// </summary>
        public bool IsSelectTop { get; set; }

        /// <summary>
        /// 是否有Where条件语句
        /// </summary>
        /// <value><c>true</c> if this instance is select where; otherwise, <c>false</c>.</value>
        public bool IsSelectWhere { get; set; }

        /// <summary>
        /// 品牌数据授权
        /// </summary>
        /// <value>The item brand data grant.</value>
        public string ItemBrandDataGrant { get; set; }

        /// <summary>
        /// 类别授权
        /// </summary>
        /// <value>The type of the item cls data grant.</value>
        public string ItemClsDataGrant { get; set; }

        /// <summary>
        /// 上次查询Where语句
        /// </summary>
        /// <value>The last where SQL.</value>
        public string LastWhereSql { get; set; }

        /// <summary>
        /// 查询类型
        /// </summary>
        public ItemSelectType SelectType { get; set; }

        /// <summary>
        /// Sql查询条件
        /// </summary>
        /// <value>The str select.</value>
        public string StrSelect { get; set; }

        /// <summary>
        /// 查询Where条件
        /// </summary>
        /// <value>The STR where.</value>
        public string StrWhere { get; set; }

        /// <summary>
        /// Sets nothing. Strings start null, IsSelectSingle, IsSelectTop and IsSelectWhere start
        /// false, and SelectType starts at the zero value of ItemSelectType. Code that reads
        /// StrSelect, StrWhere or LastWhereSql must allow for null.
        /// </summary>
        public ItemInfoSelectModel()
        {
        }
    }
}
