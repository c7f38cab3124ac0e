/*
 * Loads the saved grid column settings in t_sys_columns for one operator, form and table, as a
 * DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Setting.Data;


namespace SOLRANIX.ZM.Setting.Data
{
	/// <summary>
	/// 数据访问类:t_sys_columns
	/// </summary>
	public class t_sys_columns_dal
	{
		#region  ExtensionMethod

        /// <summary>
        /// 获取表格列头数据
        /// </summary>
        public DataTable GetDataTable(string aOperId, string aFrmId, int aTableId)
        {
            string lSql = "";
            lSql += "select * from t_sys_columns ";
            lSql += "where oper_id = @oper_id ";
            lSql += "and frm_id = @frm_id ";
            lSql += "and table_id = @table_id ";
            // Rows with the larger visable_flag come first, and sort_order orders the columns
            // within each flag value.
            lSql += "order by visable_flag desc, sort_order";

            SqlParameter[] lParms = new SqlParameter[]{
                new SqlParameter("@oper_id", SqlDbType.NVarChar, 20),
                new SqlParameter("@frm_id", SqlDbType.NVarChar, 50),
                new SqlParameter("@table_id", SqlDbType.Int, 4)
                };
            lParms[0].Value = aOperId;
            lParms[1].Value = aFrmId;
            lParms[2].Value = aTableId;
            // Only the first table of the result is returned; an operator with no saved settings
            // gets an empty table.
            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

		#endregion  ExtensionMethod
	}
}
