/*
 * Extends the local store with creation of the lh_pay table, one row per branch keyed by
 * branch_no; "if not exists" makes the call do nothing when the table is already present.
 */
using System;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 扫码支付设置（平时库 lh_pay，LhPayBLL 读取）
    /// </summary>
    public partial class SqliteDal
    {
        #region 建表

        /// <summary>
        /// 建立平时库中的扫码支付设置表（CreateItem 调用）：paygate 网关地址，shop_key 签名密钥
        /// </summary>
        public void CreateLhPayTable()
        {
            this.itemHelper.ExecuteNonQuery("create table if not exists lh_pay (branch_no varchar(100) not null, shop_no varchar(100), shop_key varchar(100), paygate varchar(200), memo varchar(200), primary key (branch_no))");
        }

        #endregion
    }
}
