/*
 * Four selection kinds valued 0 to 3: none, item class, brand, supplier.
 */
namespace SOLRANIX.ZM.Setting.Data
{
    public enum ItemSelectType
    {
        /// <summary>无</summary>
        NONE,
        /// <summary>商品类别</summary>
        ItemCls,
        /// <summary>商品品牌</summary>
        ItemBrand,
        /// <summary>供应商</summary>
        ItemSupcust
    }
}
