/*
 * Serializable holder pairing an operator and an item class with a data permission value.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 操作员数据权限（操作员、商品类别、权限值）
    /// </summary>
    [Serializable]
    public class t_sys_data_grant
    {
        public string oper_id { get; set; }
        public string item_clsno { get; set; }
        public string data_grant { get; set; }
    }
}
