/*
 * GetDataTable filters by aSetType, aItemClsNo, aItemNo, aBranchNo and an optional valid-date
 * check, and as written it returns null for any input.
 */
using System.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    public class VipSaveSetDAL
    {
        #region GetDataTable
        public DataTable GetDataTable(string aSetType, string aItemClsNo, string aItemNo, string aBranchNo, bool aCheckValidDate)
        {
            DataTable tRet = null;
            return tRet;
        }
        #endregion
        public VipSaveSetDAL()
        {
        }
    }
}
