/*
 * Sets up the local SQLite schema by running the item database's create routine and then the sale
 * database's, both on the shared DBManage.LocalDal; the class keeps no state.
 */
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// SQLite数据库创建
    /// </summary>
    public class SqliteCreateBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 数据库创建

        /// <summary>
        /// 数据库创建
        /// </summary>
        public void CreateDB()
        {
            // 建立商品库、交易库中缺少的表（DBManage.InitLocalDal 之后调用）
            DBManage.LocalDal.CreateItem();
            DBManage.LocalDal.CreateSale();
        }

        #endregion
    }
}
