/*
 * Lists t_rm_function rows by setting the table name and the item_no key on the caller's
 * ListSqlParams, then passing it to GetSingleListData.
 */
using System.Data;
using System.Data.SqlClient;

namespace SOLRANIX.ZM.Setting.Data
{
    public partial class t_rm_function_dal
    {
        #region Constructor
        public t_rm_function_dal()
        {
        }
        #endregion Constructor

        #region Public Methods
        public DataTable GetDataTable(ListSqlParams aListParams)
        {
            // Invalid parameters give null instead of a table, so callers must check for null.
            if (aListParams.CheckIfComInfoParasValid() == false)
            {
                return null;
            }

            aListParams.ComInfo_T1 = "t_rm_function";
            aListParams.ComPKList = "item_no";

            return GetSingleListData(aListParams);
        }
        #endregion Public Methods
    }
}
