/*
 * Data access for VipSavOtherLogInfo records, with the same members as VipSavOtherDAL: Add and
 * Update under a caller's IDbTransaction, and GetDataTable by aCardId and aItemClsNo. As written,
 * Add, Update and HandleRow give an empty string and GetDataTable gives null.
 */
using System.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    public class VipSavOtherLogDAL 
    {
        #region HandleRow
        private string HandleRow(VipSavOtherLogInfo o, bool s)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        #region Add
        public string Add(VipSavOtherLogInfo aModel, IDbTransaction aTrans)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        #region Update
        public string Update(VipSavOtherLogInfo aModel, IDbTransaction aTrans)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        #region GetDataTable
        public DataTable GetDataTable(string aCardId, string aItemClsNo)
        {
            DataTable tRet = null;
            return tRet;
        }
        #endregion
        public VipSavOtherLogDAL()
        {
        }
    }
}
