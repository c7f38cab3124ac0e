/*
 * Looks up a brand's name by its number, passing the number unchanged to the local data layer.
 */
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class ItemBrandBLL
    {
        public readonly string CLASS_NAME = "ItemBrandBLL";

        /**
         * 根据商品品牌编号获得品牌名称
         */
        public string GetItemBrandName(string aBrandNo)
        {
            return DBManage.LocalDal.ItemBrand_GetNameByNo(aBrandNo);
        }
    }
}
