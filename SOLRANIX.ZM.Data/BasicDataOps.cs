/*
 * Maps a scanned code to its item number through the local barcode table; when no mapping is found
 * the input is returned as it is, so a typed item number also works.
 */
namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 基础资料的小工具
    /// </summary>
    public static class BasicDataOps
    {
        /// <summary>
        /// 条码转商品编号；条码表里没有时原样返回(本身就是商品编号)
        /// </summary>
        public static string BarcodeToStockId(string aBarcode)
        {
            string tItemNo = DBManage.LocalDal.ItemBarcode_GetItemNoByBarCode(aBarcode);
            return string.IsNullOrEmpty(tItemNo) ? aBarcode : tItemNo;
        }
    }
}
