/*
 * Reads and rewrites the touch-key layout table t_sys_plukey for one store in SQL Server.
 * GetDataTable selects every layout row of a store, ordered by skey. SaveData queues a delete of
 * the store's rows, then one insert per model, and hands the whole list to
 * DbHelperSQL.ExecuteSqlTran. GetModelParamete builds the positional parameters for each insert
 * from a model. Any row missing from the list passed to SaveData is gone after the save.
 */
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Setting.Data;
using System.Collections.Generic;

namespace SOLRANIX.ZM.Setting.Data
{
	/// <summary>
	/// 数据访问类:t_sys_plukey
	/// </summary>
	public class t_sys_plukey_dal
	{
		/// <summary>
		/// 获取parameter数组
		/// </summary>
		private SqlParameter[] GetModelParamete(t_sys_plukey_model entity,int index)
		{
			 // The array has 51 entries with three parameters for ltype at the end, and the
			 // entries must stay in the same order as the insert columns.
			 SqlParameter[] parameters = {
					new SqlParameter("@0",SqlDbType.NVarChar,20),//branch_no
					new SqlParameter("@1",SqlDbType.NVarChar,50),//pos_id
					new SqlParameter("@2",SqlDbType.Int,4),//pos_type
					new SqlParameter("@3",SqlDbType.NVarChar,50),//skey
					new SqlParameter("@4",SqlDbType.NVarChar,10),//type
					new SqlParameter("@5",SqlDbType.Int,4),//col
					new SqlParameter("@6",SqlDbType.Int,4),//row
					new SqlParameter("@7",SqlDbType.NVarChar,50),//butname
					new SqlParameter("@8",SqlDbType.NVarChar,50),//bgimage
					new SqlParameter("@9",SqlDbType.Int,4),//fontsize
					new SqlParameter("@10",SqlDbType.Int,4),//colorone
					new SqlParameter("@11",SqlDbType.Int,4),//colortwo
					new SqlParameter("@12",SqlDbType.NVarChar,50),//chkstring
					new SqlParameter("@13",SqlDbType.NVarChar,50),//action
					new SqlParameter("@14",SqlDbType.NVarChar,50),//popparams1
					new SqlParameter("@15",SqlDbType.NVarChar,50),//popconstr1
					new SqlParameter("@16",SqlDbType.NVarChar,50),//popparams2
					new SqlParameter("@17",SqlDbType.NVarChar,50),//popconstr2
					new SqlParameter("@18",SqlDbType.NVarChar,50),//popparams3
					new SqlParameter("@19",SqlDbType.NVarChar,50),//popconstr3
					new SqlParameter("@20",SqlDbType.NVarChar,50),//popparams4
					new SqlParameter("@21",SqlDbType.NVarChar,50),//popconstr4
					new SqlParameter("@22",SqlDbType.NVarChar,50),//popparams5
					new SqlParameter("@23",SqlDbType.NVarChar,50),//popconstr5
					new SqlParameter("@24",SqlDbType.NVarChar,50),//popparams6
					new SqlParameter("@25",SqlDbType.NVarChar,50),//popconstr6
					new SqlParameter("@26",SqlDbType.NVarChar,50),//popparams7
					new SqlParameter("@27",SqlDbType.NVarChar,50),//popconstr7
					new SqlParameter("@28",SqlDbType.NVarChar,50),//popparams8
					new SqlParameter("@29",SqlDbType.NVarChar,50),//popconstr8
					new SqlParameter("@30",SqlDbType.NVarChar,50),//dll
					new SqlParameter("@31",SqlDbType.NVarChar,50),//frm
					new SqlParameter("@32",SqlDbType.NVarChar,50),//fun
					new SqlParameter("@33",SqlDbType.NVarChar,50),//para1
					new SqlParameter("@34",SqlDbType.NVarChar,50),//para2
					new SqlParameter("@35",SqlDbType.NVarChar,50),//para3
					new SqlParameter("@36",SqlDbType.NVarChar,50),//para4
					new SqlParameter("@37",SqlDbType.NVarChar,50),//para5
					new SqlParameter("@38",SqlDbType.NVarChar,50),//group_170
					new SqlParameter("@39",SqlDbType.NVarChar,50),//item_type
					new SqlParameter("@40",SqlDbType.NVarChar,50),//multi_select
					new SqlParameter("@41",SqlDbType.NVarChar,50),//hot_key
					new SqlParameter("@42",SqlDbType.NVarChar,50),//remark
					new SqlParameter("@43",SqlDbType.NVarChar,50),//para6
					new SqlParameter("@44",SqlDbType.NVarChar,50),//para7
					new SqlParameter("@45",SqlDbType.NVarChar,50),//para8
					new SqlParameter("@46",SqlDbType.NVarChar,50),//para9
					new SqlParameter("@47",SqlDbType.NVarChar,50),//para10
					new SqlParameter("@48",SqlDbType.NVarChar,50),//property16
                    new SqlParameter("@49",SqlDbType.NVarChar,50),//property16
                    new SqlParameter("@50",SqlDbType.Int,4)//ltype
					};
			// Each assignment uses the same index as its declaration above, so a value lands in
			// the @n placeholder of that number; moving a column means moving its declaration and
			// its assignment together.
			parameters[0].Value = entity.branch_no;
			parameters[1].Value = entity.pos_id;
			parameters[2].Value = entity.pos_type;
			parameters[3].Value = entity.skey;
			parameters[4].Value = entity.type;
			parameters[5].Value = entity.col;
			parameters[6].Value = entity.row;
			parameters[7].Value = entity.butname;
			parameters[8].Value = entity.bgimage;
			parameters[9].Value = entity.fontsize;
			parameters[10].Value = entity.colorone;
			parameters[11].Value = entity.colortwo;
			parameters[12].Value = entity.chkstring;
			parameters[13].Value = entity.action;
			parameters[14].Value = entity.popparams1;
			parameters[15].Value = entity.popconstr1;
			parameters[16].Value = entity.popparams2;
			parameters[17].Value = entity.popconstr2;
			parameters[18].Value = entity.popparams3;
			parameters[19].Value = entity.popconstr3;
			parameters[20].Value = entity.popparams4;
			parameters[21].Value = entity.popconstr4;
			parameters[22].Value = entity.popparams5;
			parameters[23].Value = entity.popconstr5;
			parameters[24].Value = entity.popparams6;
			parameters[25].Value = entity.popconstr6;
			parameters[26].Value = entity.popparams7;
			parameters[27].Value = entity.popconstr7;
			parameters[28].Value = entity.popparams8;
			parameters[29].Value = entity.popconstr8;
			parameters[30].Value = entity.dll;
			parameters[31].Value = entity.frm;
			parameters[32].Value = entity.fun;
			parameters[33].Value = entity.para1;
			parameters[34].Value = entity.para2;
			parameters[35].Value = entity.para3;
			parameters[36].Value = entity.para4;
			parameters[37].Value = entity.para5;
			parameters[38].Value = entity.group_170;
			parameters[39].Value = entity.item_type;
			parameters[40].Value = entity.multi_select;
			parameters[41].Value = entity.hot_key;
			parameters[42].Value = entity.remark;
			parameters[43].Value = entity.para6;
			parameters[44].Value = entity.para7;
			parameters[45].Value = entity.para8;
			parameters[46].Value = entity.para9;
			parameters[47].Value = entity.para10;
			// Index 48 carries ltype, which is the value bound to the last insert placeholder,
			// @48.
			parameters[48].Value = entity.ltype;
			parameters[49].Value = entity.ltype;
			parameters[50].Value = entity.ltype;
            return parameters;
		}

        #region ExtensionMethod
        /// <summary>
        /// Reads the store's layout rows with the same columns that SaveData writes, so a loaded
        /// table can be turned back into models and saved.
        /// </summary>
        public DataTable GetDataTable(string aBranchNo)
        {
            string lSql = "";
            // type, row and action are bracketed so they are read as column names.
            lSql += "select branch_no, pos_id, pos_type, skey, [type], col, [row], butname, bgimage, ";
            lSql += "    fontsize, colorone, colortwo, chkstring, [action], popparams1, popconstr1, ";
            lSql += "    popparams2, popconstr2, popparams3, popconstr3, popparams4, popconstr4, ";
            lSql += "    popparams5, popconstr5, popparams6, popconstr6, popparams7, popconstr7, ";
            lSql += "    popparams8, popconstr8, dll, frm, fun, para1, para2, para3, para4, para5, ";
            lSql += "    group_170, item_type, multi_select, hot_key, remark, para6, para7, para8, ";
            lSql += "    para9, para10, ltype ";
            // The nolock hint reads without taking shared locks, so rows from a save still in
            // progress can be seen.
            lSql += "from t_sys_plukey (nolock) ";
            // Filtering and sorting are done in the query, so rows come back ordered by skey.
            lSql += "where branch_no = @branch_no ";
            lSql += "order by skey ";

            SqlParameter[] lParms = new SqlParameter[]{
                new SqlParameter("@branch_no", SqlDbType.NVarChar, 20)
                };
            // A null store number is sent as an empty string.
            lParms[0].Value = aBranchNo ?? "";

            // Only the first result table is returned; a store with no layout gives an empty
            // table.
            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

        /// <summary>
        /// 根据门店，收银机ID, POS类型获取数据
        /// </summary>
        public bool SaveData(string aBranchNo, List<t_sys_plukey_model> aListModel)
        {
            // Commands are collected first and executed together at the end, with the delete ahead
            // of every insert.
            string lSql = "";
            List<CommandInfo> lCmdList = new List<CommandInfo>();
            CommandInfo lInsertCmd = null;
            lSql = "";
            lSql += "delete from t_sys_plukey ";
            // The whole layout for the store is deleted and then written again from the list in a
            // single transaction.
            lSql += "where branch_no = @branch_no ";
            lInsertCmd = new CommandInfo();
            lInsertCmd.CommandText = lSql;
            SqlParameter[] lParams = new SqlParameter[] { 
                new SqlParameter("branch_no",SqlDbType.NVarChar,20)
            };
            lParams[0].Value = aBranchNo;
            lInsertCmd.Parameters = lParams;
            lCmdList.Add(lInsertCmd);
            // An empty model list still runs the delete, which clears the store's layout.
            foreach (t_sys_plukey_model lModel in aListModel)
            {
                // Each insert gets its own CommandInfo and its own parameter array from
                // GetModelParamete, because one SqlParameter cannot belong to two parameter
                // collections.
                lInsertCmd = new CommandInfo();

                lSql = "";
                lSql += "insert into t_sys_plukey (";
                // The 49 columns here, branch_no through ltype, pair one to one with @0 through
                // @48 below.
                lSql += "   branch_no, pos_id, pos_type, skey, type, col, row, butname, bgimage, ";
                lSql += "   fontsize, colorone, colortwo, chkstring, action, popparams1, popconstr1, ";
                lSql += "   popparams2, popconstr2, popparams3, popconstr3, popparams4, popconstr4, ";
                lSql += "   popparams5, popconstr5, popparams6, popconstr6, popparams7, popconstr7, ";
                lSql += "   popparams8, popconstr8, dll, frm, fun, para1, para2, para3, para4, para5, ";
                lSql += "   group_170, item_type, multi_select, hot_key, remark, para6, para7, para8, ";
                lSql += "   para9, para10, ltype ";
                lSql += ") values ( ";
                lSql += "   @0, @1, @2, @3, @4, @5, @6, @7, @8, ";
                lSql += "   @9, @10, @11, @12, @13, @14, @15, ";
                lSql += "   @16, @17, @18, @19, @20, @21, ";
                lSql += "   @22, @23, @24, @25, @26, @27, ";
                lSql += "   @28, @29, @30, @31, @32, @33, @34, @35, @36, ";
                lSql += "   @37, @38, @39, @40, @41, @42, @43, @44, ";
                // The placeholders stop at @48, which is fewer than the 51 parameters supplied.
                lSql += "   @45, @46, @47, @48 ";
                lSql += ") ";

                lInsertCmd.CommandText = lSql;
                lInsertCmd.Parameters = GetModelParamete(lModel, 0);
                // ExecuteSqlTran receives the commands in list order, the delete first and then
                // the inserts in model order, and its result becomes the save result.
                lCmdList.Add(lInsertCmd);
            }

            // The list always holds at least the delete command, so the transaction branch is
            // always the one taken.
            if (lCmdList.Count > 0)
                return DbHelperSQL.ExecuteSqlTran(lCmdList);
            else
                return true;
        }
        #endregion ExtensionMethod
	}
}
