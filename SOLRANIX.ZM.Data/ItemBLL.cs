/*
 * Item lookups for the sale screen, mostly handed straight to the local data layer, plus the
 * building of a sale line from an item row. GetSaleFlowInfo reads the item through GetDataTable
 * and maps the first row with DataRowToSaleFlowInfo, where branch prices override item prices when
 * present. It then fills quantity, amounts and sale way, and sets the display name through
 * SetSaleFlowLastName. Stock quantity is the only lookup here that reads the server database
 * rather than the local one. Barcode lookup falls back to treating the code as an item number when
 * the local item table has it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class ItemBLL
    {
        public readonly string CLASS_NAME = "ItemBLL";

        /// <summary>
        /// 当前销售单（与销售界面共用）
        /// </summary>
        private SaleBillInfo mSaleBillInfo;

        public ItemBLL()
        {
        }

        public ItemBLL(SaleBillInfo aSaleBillInfo)
        {
            mSaleBillInfo = aSaleBillInfo;
        }

        /**
         * 获取指定分店的分店商品/会员价格
         */
        public DataTable GetBranchPrice(string aBranchNo, string aItemNo)
        {
            return DBManage.LocalDal.BranchPrice_GetPrice(aBranchNo, aItemNo);
        }

        /**
         * 根据商品名称获取商品编码
         */
        public string GetItemNoByItemRem(string aItemRem)
        {
            return DBManage.LocalDal.Item_GetItemNoByItemRem(aItemRem);
        }

        /**
         * 根据商品货号获取商品编码
         */
        public string GetItemNoByItemSubNo(string aItemSubNo)
        {
            return DBManage.LocalDal.Item_GetItemNoByItemSubNo(aItemSubNo);
        }

        /**
         * 获取商品数据
         */
        public DataTable GetDataTable(string aBranchNo, string aItemNo)
        {
            return DBManage.LocalDal.Item_GetDataTable(aBranchNo, aItemNo);
        }

        /// <summary>
        /// This private mapper gives back null for any row, including a null one.
        /// </summary>
        private SaleFlowInfo DataRowToSaleFlowInfo(DataRow aDR)
        {
            // 商品档的同名字段；售价、会员价取分店价格（有设置时）
            SaleFlowInfo rSaleFlow = BllUtil.GetModelFromDataRow<SaleFlowInfo>(aDR);
            // Both tests are needed. The Columns test stops a row from a query without branch
            // price columns from throwing. The DBNull test keeps the item's own price when the
            // branch has none. Example: sale_price 10.00 with branch_sale_price 8.50 gives 8.50,
            // and a null branch_sale_price keeps 10.00.
            if (aDR.Table.Columns.Contains("branch_sale_price") && aDR["branch_sale_price"] != DBNull.Value)
            {
                rSaleFlow.sale_price = Convert.ToDecimal(aDR["branch_sale_price"]);
            }
            if (aDR.Table.Columns.Contains("branch_vip_price") && aDR["branch_vip_price"] != DBNull.Value)
            {
                rSaleFlow.vip_price = Convert.ToDecimal(aDR["branch_vip_price"]);
            }
            return rSaleFlow;
        }

        /**
         * 获取SaleFlowInfo对象。
         */
        public SaleFlowInfo GetSaleFlowInfo(string aBranchNo, string aItemNo, decimal aSaleQty, bool aIsFullName)
        {
            // 商品不存在时为 null
            DataTable tDT = this.GetDataTable(aBranchNo, aItemNo);
            // An unknown item yields null, so callers must check the result. When the query
            // returns several rows, only the first is used.
            if (tDT.Rows.Count == 0)
            {
                return null;
            }
            SaleFlowInfo rSaleFlow = this.DataRowToSaleFlowInfo(tDT.Rows[0]);
            rSaleFlow.branch_no = aBranchNo;
            rSaleFlow.sale_qnty = aSaleQty;
            // The source fields copy the prices exactly as mapped, before any later change to
            // sale_price or vip_price.
            rSaleFlow.source_price = rSaleFlow.sale_price;
            rSaleFlow.source_vip_price = rSaleFlow.vip_price;
            // Math.Round on decimal rounds half to even. Example: price 4.69 with quantity 0.5
            // gives 2.345, which becomes 2.34, not 2.35.
            rSaleFlow.sale_money = Math.Round(rSaleFlow.sale_price * aSaleQty, 2);
            rSaleFlow.source_money = rSaleFlow.sale_money;
            // The sale way is stored as the one-character string form of PosSaleWay.Sale. This is
            // the same form PayFlowBLL compares against when it looks for returns.
            rSaleFlow.sell_way = ((char)PosSaleWay.Sale).ToString();
            rSaleFlow.oper_date = DateTime.Now;
            // The name is set last, so that the mapped item_name and item_subname are already in
            // place.
            SetSaleFlowLastName(rSaleFlow, aIsFullName);
            return rSaleFlow;
        }

        /// <summary>
        /// 根据商品编码获取商品档信息
        /// </summary>
        /// <param name="aItemNo">商品编码</param>
        /// <returns>ItemInfo实例</returns>
        public ItemInfo GetModelByItemNo(string aItemNo)
        {
            return DBManage.LocalDal.Item_GetItemInfoByItemNo(aItemNo);
        }

        /// <summary>
        /// 根据商品档编码获取最小售价（变价柜台需要检查最低售价，不能低于该售价）
        /// </summary>
        /// <param name="aItemNo">商品编码</param>
        /// <returns>最低售价</returns>
        public decimal GetItemMinPrice(string aItemNo)
        {
            return DBManage.LocalDal.Item_GetMinPrice(aItemNo);
        }

        /// <summary>
        /// 根据商品编码获取商品名称
        /// </summary>
        /// <param name="aItemNo">商品编码</param>
        /// <returns>商品名称</returns>
        public string GetItemNameByItemNo(string aItemNo)
        {
            return DBManage.LocalDal.Item_GetItemNameByItemNo(aItemNo);
        }

        /// <summary>
        /// 获取商品档数据表（可定制）
        /// </summary>
        public DataTable GetDataTableWithLimit(string aBranchNo, string aFilter, int aLimitRows)
        {
            return DBManage.LocalDal.Item_GetDataTable(aFilter, aLimitRows);
        }

        /// <summary>
        /// 根据商品编码获取商品档数据表（可定制）
        /// </summary>
        public DataTable GetDataTableByItemClsNo(string aItemClsNo)
        {
            return DBManage.LocalDal.Item_GetDataTableByItemClsNo(aItemClsNo);
        }

        /**
         * 获取指定商品编码在指定库存下的库存数量
         */
        public decimal GetItemStockQty(string aStockNo, string aItemNo)
        {
            // 本地没有库存表：读总部的分店库存，没有记录时为0
            object tQty = DBManage.ServerDal.GetObjValue("select stock_qty from t_branch_stock where branch_no = @branch_no and item_no = @item_no",
                new SqlParameter("@branch_no", aStockNo), new SqlParameter("@item_no", aItemNo));
            // A missing row makes the scalar query give null, and a NULL column gives DBNull; both
            // read as 0. aStockNo is matched against the branch_no column.
            return tQty == null || tQty == DBNull.Value ? 0 : Convert.ToDecimal(tQty);
        }

        /**
         * 获取商品档数据
         */
        public DataTable GetItemStockDataTable(string aBranchNo, string aFilter, bool aIsLimit)
        {
            // aIsLimit caps the result at 100 rows; otherwise int.MaxValue lets every row through.
            return DBManage.LocalDal.Item_GetDataTable(aFilter, aIsLimit ? 100 : int.MaxValue);
        }

        /**
         * 根据商品条码获取商品编码
         */
        public string GetItemNoByBarCode(string aItemNo)
        {
            // 条码表中没有时，条码即商品编码
            string tItemNo = DBManage.LocalDal.ItemBarcode_GetItemNoByBarCode(aItemNo);
            // The code itself is used only when the barcode table has no match and an exact,
            // non-like lookup finds it as an item number; otherwise null comes back.
            if (tItemNo == null && DBManage.LocalDal.Item_IsItemNoExists(aItemNo, false))
            {
                tItemNo = aItemNo;
            }
            return tItemNo;
        }

        /**
         * 赠送标记
         */
        public string GetGiftFlagOfItemNo(string aItemNo)
        {
            ItemInfo tItem = this.GetModelByItemNo(aItemNo);
            // An unknown item number gives null.
            return tItem == null ? null : tItem.gift_flag;
        }

        /**
         * 判断货号的分柜号是否存在。如果是自有商品，不判断数据库
         */
        public bool IsItemNoExists(string aItemNo, bool aIsLike)
        {
            return DBManage.LocalDal.Item_IsItemNoExists(aItemNo, aIsLike);
        }

        /**
         * 如果 Model 没有赋值，设置 Saleflow 中的 itemLastName 属性
         */
        public static bool SetSaleFlowLastName(SaleFlowInfo saleflow, bool isFullName)
        {
            // 显示名称：全名或简称（简称为空时用全名）
            if (string.IsNullOrEmpty(saleflow.last_item_name))
            {
                // A name that is already set is kept. Example: with isFullName false the short
                // name is used; with isFullName true, or with an empty short name, item_name is
                // used.
                saleflow.last_item_name = isFullName || string.IsNullOrEmpty(saleflow.item_subname) ? saleflow.item_name : saleflow.item_subname;
            }
            // Always returns true.
            return true;
        }
    }
}
