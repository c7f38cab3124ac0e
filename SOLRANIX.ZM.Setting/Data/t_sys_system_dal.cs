/*
 * Reads and writes branch and POS setup. It looks up t_bd_branch_info, t_sys_pos_config and
 * t_sys_system by key and maps a PC name to a POS id. SaveSystemData turns each row of a DataTable
 * into an update or an insert on t_sys_system according to its _Existed marker. Per-row parameters
 * come from GetModelParamete, and all commands are sent together through
 * DbHelperSQL.ExecuteSqlTranWithIndentity. Queries use nolock hints and return the first table of
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SOLRANIX.ZM.Setting.Data
{
    public class t_sys_system_dal
    {
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Setting.Data.t_sys_system_dal";

        #region Public Methods
        /// <summary>
        /// 查询table, t_bd_branch_info中的默认门店
        /// </summary>
        public DataTable GetDefaultBranch(string aBranchNo)
        {
            // Returns every column of the matching branch; an unknown branch number gives an empty
            // table, not null.
            string lSql = "";
            lSql += "select * from t_bd_branch_info (nolock) ";
            lSql += "where branch_no = @branch_no ";
            SqlParameter[] lParms = new SqlParameter[]
                {
                    new SqlParameter("@branch_no", SqlDbType.NVarChar,20)
                };
            lParms[0].Value = aBranchNo;

            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

        /// <summary>
        /// 查询table, t_sys_pos_config中的默认门店
        /// </summary>
        public DataTable GetDefaultPOS(string aPosId)
        {
            string lSql = "";
            lSql += "select * from t_sys_pos_config (nolock) ";
            lSql += "where pos_id = @pos_id ";
            // pos_id is sent as up to 50 characters here, unlike the 20 used for branch numbers.
            SqlParameter[] lParms = new SqlParameter[]
                {
                    new SqlParameter("@pos_id", SqlDbType.NVarChar,50)
                };
            lParms[0].Value = aPosId;

            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

        /// <summary>
        /// 查询table, t_sys_pos_config中的门店默认设置
        /// </summary>
        public string GetPosIdByPcName(string aPcName)
        {
            // Only enabled configurations count. With several matches the first returned row wins,
            // and the query has no order by to fix which one that is.
            string lpos_id = "";
            string lSql = "";

            lSql += "select * from t_sys_pos_config (nolock) ";
            lSql += "where pc_name = @pc_name ";
            lSql += "   and enabled_flag = '1' ";
            SqlParameter[] lParms = new SqlParameter[]
                {
                    new SqlParameter("@pc_name", SqlDbType.NVarChar,50)
                };

            // A null aPcName throws here, because Trim runs before the query.
            lParms[0].Value = aPcName.Trim();

            DataTable lDt = DbHelperSQL.Query(lSql, lParms).Tables[0];

            if (lDt.Rows.Count > 0)
            {
                lpos_id = lDt.Rows[0]["pos_id"].ToString().Trim();

                return lpos_id;
            }
            else
            {
                // When no enabled configuration matches the PC name, the fixed id "9999" is
                // returned instead of an empty string.
                return "9999";
            }
        }

        /// <summary>
        /// 查询table, t_sys_system中的门店或者POS默认设置
        /// </summary>
        public DataTable GetSystemData(string aBranchNo, string aPosId)
        {
            string lSql = "";
            lSql += "select * from t_sys_system (nolock) ";
            lSql += "where branch_no = @branch_no ";
            lSql += "   and pos_id = @pos_id ";
            SqlParameter[] lParms = new SqlParameter[]
                {
                    new SqlParameter("@branch_no", SqlDbType.NVarChar,20),
                    new SqlParameter("@pos_id", SqlDbType.NVarChar,50)
                };
            lParms[0].Value = aBranchNo;
            lParms[1].Value = aPosId;

            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

        /// <summary>
        /// 保存table, t_sys_system中的门店或者POS默认设置
        /// </summary>
        public bool SaveSystemData(DataTable aDT)
        {
            string lSql = "";
            List<CommandInfo> lCmdList = new List<CommandInfo>();
            // Every row of aDT needs _Existed, popparams and the columns GetModelParamete reads; a
            // missing column throws ArgumentException from the DataRow indexer.
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                // _Existed 1 means update and 0 means insert. Any other number skips the row, and
                // DBNull throws in Convert.ToInt32.
                int lExistFlag = Convert.ToInt32(aDT.Rows[i]["_Existed"]);
                if (lExistFlag == 1) //update
                {
                    lSql = "";
                    lSql += "update t_sys_system ";
                    lSql += "set branch_no = @branch_no, ";
                    lSql += "   pos_id = @pos_id, ";
                    lSql += "   payment_no = @payment_no, ";
                    lSql += "   num_digits = @num_digits, ";
                    lSql += "   float1 = @float1, ";
                    lSql += "   float2 = @float2, ";
                    lSql += "   string1 = @string1, ";
                    lSql += "   string2 = @string2, ";
                    // A DBNull popparams leaves the column out of the update, so the stored value
                    // stays as it was instead of being cleared.
                    if (aDT.Rows[i]["popparams"] != DBNull.Value)
                    {               
                        lSql += "   popparams = @popparams, ";
                    }
                    lSql += "   popconstr = @popconstr ";
                    // branch_no and pos_id act as the row key in the where clause and are also set
                    // to the same values above.
                    lSql += "where branch_no = @branch_no ";
                    lSql += "   and pos_id = @pos_id ";
                    SqlParameter[] lParms = GetModelParamete(aDT.Rows[i], i);

                    lCmdList.Add(new CommandInfo(lSql, lParms));
                }
                else if (lExistFlag == 0)//insert
                {
                    lSql = "";
                    lSql += "insert into t_sys_system (";
                    lSql += "   branch_no, ";
                    lSql += "   pos_id, ";
                    lSql += "   payment_no, ";
                    lSql += "   num_digits, ";
                    lSql += "   float1, ";
                    lSql += "   float2, ";
                    lSql += "   string1, ";
                    lSql += "   string2, ";
                    // On insert the same test drops the popparams column, so the new row gets
                    // whatever the table supplies for an omitted column.
                    if (aDT.Rows[i]["popparams"] != DBNull.Value)
                    {               
                        lSql += "   popparams, ";
                    }
                    lSql += "   popconstr ";
                    lSql += ") values (";
                    // @popparams is left out when popparams is null, so the placeholder list and
                    // the column list must change together.
                    lSql += "@branch_no, ";
                    lSql += "@pos_id, ";
                    lSql += "@payment_no, ";
                    lSql += "@num_digits, ";
                    lSql += "@float1, ";
                    lSql += "@float2, ";
                    lSql += "@string1, ";
                    lSql += "@string2, ";
                    if (aDT.Rows[i]["popparams"] != DBNull.Value)
                    {               
                        lSql += "@popparams, ";
                    }
                    lSql += "@popconstr ";
                    lSql += ") ";
                    SqlParameter[] lParms = GetModelParamete(aDT.Rows[i], i);

                    lCmdList.Add(new CommandInfo(lSql, lParms));
                }
            }

            // Nothing is sent when no row had _Existed 0 or 1.
            if (lCmdList.Count > 0)
                DbHelperSQL.ExecuteSqlTranWithIndentity(lCmdList);

            // true is returned once the batch call comes back, and also when nothing needed
            // saving.
            return true;
        }

        /// <summary>
        /// 获取model
        /// </summary>
        private SqlParameter[] GetModelParamete(DataRow aRow, int index)
        {
            // Builds the same ten named parameters for updates and inserts; @popparams is included
            // even when its column is left out of the statement text.
            SqlParameter[] lParms = new SqlParameter[]
                {
                    new SqlParameter("@branch_no",SqlDbType.NVarChar,20),//branch_no
                    new SqlParameter("@pos_id",SqlDbType.NVarChar,50),//pos_id
                    new SqlParameter("@payment_no",SqlDbType.NVarChar,20),//payment_no
                    new SqlParameter("@num_digits",SqlDbType.Int,4),//num_digits
                    new SqlParameter("@float1",SqlDbType.NVarChar,50),//float1
                    new SqlParameter("@float2",SqlDbType.NVarChar,50),//float2
                    new SqlParameter("@string1",SqlDbType.NVarChar,50),//string1
                    new SqlParameter("@string2",SqlDbType.NVarChar,50),//string2
                    new SqlParameter("@popparams",SqlDbType.NVarChar,50),//popparams
                    new SqlParameter("@popconstr",SqlDbType.NVarChar,50), // popconstr
                };
            lParms[0].Value = aRow["branch_no"];
            lParms[1].Value = aRow["pos_id"];
            // A DBNull payment_no is sent as ''. The other columns pass DBNull through unchanged,
            // so those columns get a database null.
            if (aRow["payment_no"] != DBNull.Value)
                lParms[2].Value = aRow["payment_no"];
            else
                lParms[2].Value = "";
            lParms[3].Value = aRow["num_digits"];
            lParms[4].Value = aRow["float1"];
            lParms[5].Value = aRow["float2"];
            lParms[6].Value = aRow["string1"];
            lParms[7].Value = aRow["string2"];
            lParms[8].Value = aRow["popparams"];
            lParms[9].Value = aRow["popconstr"];

            return lParms;
        }
        #endregion Public Methods
    }
}
