/*
 * Data access for VipTendInfo records. Add and Update take a model and the caller's
 * IDbTransaction, and GetDataTable looks rows up by aCardId, aItemNo and aTendType, with
 * aGetValidOnly as a flag. As written, Add, Update and HandleRow return an empty string and
 * GetDataTable returns null.
 */
using System.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;
using System.Collections.Generic;

namespace SOLRANIX.ZM.Data
{
    public class SS_VipTendDal 
    {
        private List<string> listDErrorMsg;

        public SS_VipTendDal()
        {
        }

        #region HandleRow
        private string HandleRow(VipTendInfo o, bool s)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        #region Add
        public string Add(VipTendInfo aModel, IDbTransaction aTrans)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        #region Update
        public string Update(VipTendInfo aModel, IDbTransaction aTrans)
        {
            string tRet = "";
            return tRet;
        }
        #endregion

        #region GetDataTable
        /// <summary>
        /// Returns null whatever the card, item, aTendType and aGetValidOnly values are.
        /// </summary>
        public DataTable GetDataTable(string aCardId, string aItemNo, string aTendType, bool aGetValidOnly)
        {
            DataTable tRet = null;
            return tRet;
        }
        #endregion
    }
}
