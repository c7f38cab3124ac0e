/*
 * Maps t_sys_data_grant rows to models and looks grants up by operator id, item class number and
 * data grant value, returning a table or a list. Each method returns null for any input, so
 * callers must handle a null result.
 */
using System.Collections.Generic;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    public class SysDataGrant
    {
        public readonly string CLASS_NAME;
        
        public t_sys_data_grant GetModelFromDataRow(DataRow aDR)
        {
            
            return null;
        }

        public t_sys_data_grant GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            
            return null;
        }

        public List<t_sys_data_grant> GetModelListFromDataTable(DataTable aDT)
        {
            
            return null;
        }


        public DataTable GetDataTable(string aOperID, string aItemClsNo, string aDataGrant)
        {
            return null;
        }
        public List<t_sys_data_grant> GetModelList(string aOperID, string aItemClsNo, string aDataGrant)
        {
            
            return null;
        }
    }
}
