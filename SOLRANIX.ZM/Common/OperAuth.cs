/*
 * Twenty operator permission codes with contiguous values from 0 to 19, usable as indexes or
 * stored integers.
 */
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Common
{
    public enum OperAuth
    {
        /// <summary>
        /// Return has no explicit value, so it takes 0 and is default(OperAuth).
        /// </summary>
        Return,
        ItemSend = 1,
        SingleDiscount = 2,
        AllDiscount = 3,
        VipQuery = 4,
        AllDelete = 5,
        Account = 6,
        HungBill = 7,
        SingleDelete = 8,
        SinglePrice = 9,
        BillQuery = 10,
        OpenDraw = 11,
        SysSetting = 12,
        LocalStockQuery = 13,
        OtherStockQuery = 14,
        ItemQuery = 15,
        HungAccount = 16,
        RePrint = 17,
        ReduceQty = 18,
        ItemChange = 19
    }
}
