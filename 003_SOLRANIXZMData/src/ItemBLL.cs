using System.Data;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class ItemBLL
    {
        public readonly string CLASS_NAME = "ItemBLL";

        /**
         * 获取指定分店的分店商品/会员价格
         */
        public DataTable GetBranchPrice(string aBranchNo, string aItemNo)
        {
            // Returns null for every branch and item number, so callers must check for null before
            // reading rows.
            return null;
        }

        /**
         * 根据商品名称获取商品编码
         */
        public string GetItemNoByItemRem(string aItemRem)
        {
            return null;
        }

        /**
         * 根据商品货号获取商品编码
         */
        public string GetItemNoByItemSubNo(string aItemSubNo)
        {
            return null;
        }

        /**
         * 获取商品数据
         */
        public DataTable GetDataTable(string aBranchNo, string aItemNo)
        {
            // Yields null whatever branch or item number is given; no table is built.
            return null;
        }

        /// <summary>
        /// This private mapper gives back null for any row, including a null one.
        /// </summary>
        private SaleFlowInfo DataRowToSaleFlowInfo(DataRow o)
        {
            return null;
        }

        /**
         * 获取SaleFlowInfo对象。
         */
        public SaleFlowInfo GetSaleFlowInfo(string aBranchNo, string aItemNo, decimal aSaleQty, bool aIsFullName)
        {
            // Returns null whatever the quantity is, including zero or negative, and whatever
            // aIsFullName is.
            return null;
        }

        /// <summary>
        /// 根据商品编码获取商品档信息
        /// </summary>
        /// <param name="aItemNo">商品编码</param>
        /// <returns>ItemInfo实例</returns>
        public ItemInfo GetModelByItemNo(string aItemNo)
        {
            return null;
        }

        /// <summary>
        /// 根据商品档编码获取最小售价（变价柜台需要检查最低售价，不能低于该售价）
        /// </summary>
        /// <param name="aItemNo">商品编码</param>
        /// <returns>最低售价</returns>
        public decimal GetItemMinPrice(string aItemNo)
        {
            // The minimum price comes back as 0 for every item, so any non-negative price passes a
            // check against this floor.
            return default(decimal);
        }

        /// <summary>
        /// 根据商品编码获取商品名称
        /// </summary>
        /// <param name="aItemNo">商品编码</param>
        /// <returns>商品名称</returns>
        public string GetItemNameByItemNo(string aItemNo)
        {
            return null;
        }

        /// <summary>
        /// 获取商品档数据表（可定制）
        /// </summary>
        public DataTable GetDataTableWithLimit(string aBranchNo, string aFilter, int aLimitRows)
        {
            return null;
        }

        /// <summary>
        /// 根据商品编码获取商品档数据表（可定制）
        /// </summary>
        public DataTable GetDataTableByItemClsNo(string aItemClsNo)
        {
            return null;
        }

        /**
         * 获取指定商品编码在指定库存下的库存数量
         */
        public decimal GetItemStockQty(string aStockNo, string aItemNo)
        {
            // Stock quantity is 0 for every stock and item pair.
            return default(decimal);
        }

        /**
         * 获取商品档数据
         */
        public DataTable GetItemStockDataTable(string aBranchNo, string aFilter, bool aIsLimit)
        {
            return null;
        }

        /**
         * 根据商品条码获取商品编码
         */
        public string GetItemNoByBarCode(string aItemNo)
        {
            return null;
        }

        /**
         * 赠送标记
         */
        public string GetGiftFlagOfItemNo(string aItemNo)
        {
            return null;
        }

        /**
         * 判断货号的分柜号是否存在。如果是自有商品，不判断数据库
         */
        public bool IsItemNoExists(string aItemNo, bool aIsLike)
        {
            // Every item number counts as existing, for exact and like matches alike.
            return true;
        }

        /**
         * 如果 Model 没有赋值，设置 Saleflow 中的 itemLastName 属性
         */
        public static bool SetSaleFlowLastName(SaleFlowInfo saleflow, bool isFullName)
        {
            // Reports true for any sale flow, even null, and leaves it unchanged.
            return true;
        }
    }
}
