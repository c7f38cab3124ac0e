/*
 * Passes a cashier id to the local data layer to record that cashier's cash-drawer opening.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 钱箱：记录收银员开钱箱次数
    /// </summary>
    public class PosCashBoxBLL
    {
        public readonly string CLASS_NAME = "PosCashBoxBLL";

        /**
         * 钱箱退出增加开钱箱次数
         */
        public void AddOpenNumber(string aCashierId)
        {
            DBManage.LocalDal.CashBox_OpenNumAdd(aCashierId);
        }
    }
}
