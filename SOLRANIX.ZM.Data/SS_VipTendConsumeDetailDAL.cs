/*
 * Data access for VipTendConsumeDetailInfo records, with the same shape as the add-detail class:
 * Add and Update take a model plus the caller's IDbTransaction, and GetDataTable takes aCardId and
 * aItemNo. As written, each string method returns an empty string and GetDataTable returns null,
 * without running a query.
 */
using System.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    public class SS_VipTendConsumeDetailDAL
    {
        #region HandleRow
        private string HandleRow(VipTendConsumeDetailInfo o, bool s)
        {
            string tRet = "";
            return tRet;
        }
        #endregion


        #region Add
        public string Add(VipTendConsumeDetailInfo aModel, IDbTransaction aTrans)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        #region Update
        public string Update(VipTendConsumeDetailInfo aModel, IDbTransaction aTrans)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        public DataTable GetDataTable(string aCardId, string aItemNo)
        {
            DataTable tRet = null;
            return tRet;
        }
        public SS_VipTendConsumeDetailDAL()
        {
        }
    }
}
