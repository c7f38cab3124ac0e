/*
 * Saves a list of t_rm_function records in one batch. SaveData looks up each item_no in the table,
 * builds an insert or an update command for it, and gets the parameters for either kind from
 * GetModelParamete. GetModelParamete reads its values by column name from the DataRow held in the
 * entity's first field, so each model passed in must carry such a row. All commands are collected
 * in a list and handed to DbHelperSQL.ExecuteSqlTran in a single call, whose result becomes
 * SaveData's result.
 */
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Setting.Data;
using System.Collections.Generic;


namespace SOLRANIX.ZM.Setting.Data
{
	/// <summary>
	/// 数据访问类:t_rm_function
	/// </summary>
	public partial class t_rm_function_dal
	{
		/// <summary>
		/// 获取parameter数组
		/// </summary>
		public SqlParameter[] GetModelParamete(IEntity entity,int index)
		{
            // The entity's first field must hold the DataRow whose columns are read below.
            DataRow aRow = (DataRow)entity.FieldList[0];
			 // Sixteen parameters are created with fixed SQL types and sizes: the text columns are
			 // NVarChar of length 20, 50 or 1, and the two print counters are Int. The insert and
			 // update statements find these parameters by name, so the order here only has to
			 // match the index assignments below.
			 SqlParameter[] parameters = {
					new SqlParameter("@item_no",SqlDbType.NVarChar,20),//item_no
					new SqlParameter("@item_name",SqlDbType.NVarChar,50),//item_name
					new SqlParameter("@item_type",SqlDbType.NVarChar,20),//item_type
					new SqlParameter("@flag_present",SqlDbType.NVarChar,1),//flag_present
					new SqlParameter("@flag_zero",SqlDbType.NVarChar,1),//flag_zero
					new SqlParameter("@flag_input",SqlDbType.NVarChar,1),//flag_input
					new SqlParameter("@flag_min",SqlDbType.NVarChar,1),//flag_min
					new SqlParameter("@retail_flag",SqlDbType.NVarChar,1),//retail_flag
					new SqlParameter("@balance_flag",SqlDbType.NVarChar,1),//balance_flag
					new SqlParameter("@flag_min_adjust",SqlDbType.NVarChar,1),//flag_min_adjust
					new SqlParameter("@t_deposit_flag",SqlDbType.NVarChar,1),//t_deposit_flag
					new SqlParameter("@retail_print",SqlDbType.Int,4),//retail_print
					new SqlParameter("@balance_print",SqlDbType.Int,4),//Balance_print
					new SqlParameter("@cut_flag",SqlDbType.NVarChar,1),//cut_flag
					new SqlParameter("@guest_flag",SqlDbType.NVarChar,1),//guest_flag = guest_flag,
					new SqlParameter("@flag_discount",SqlDbType.NVarChar,1)//flag_discount
                    }; 
				// Each value is taken from the row by column name. A column missing from the row's
				// table makes the indexer throw, and a null column value stays DBNull.Value, which
				// is sent to the server as NULL.
				parameters[0].Value = aRow["item_no"];
				parameters[1].Value = aRow["item_name"];
				parameters[2].Value = aRow["item_type"];
				parameters[3].Value = aRow["flag_present"];
				parameters[4].Value = aRow["flag_zero"];
				parameters[5].Value = aRow["flag_input"];
				parameters[6].Value = aRow["flag_min"];
				parameters[7].Value = aRow["retail_flag"];
				parameters[8].Value = aRow["balance_flag"];
				parameters[9].Value = aRow["flag_min_adjust"];
				parameters[10].Value = aRow["t_deposit_flag"];
				parameters[11].Value = aRow["retail_print"];
				parameters[12].Value = aRow["Balance_print"];
				parameters[13].Value = aRow["cut_flag"];
				parameters[14].Value = aRow["guest_flag"];
				parameters[15].Value = aRow["flag_discount"];
			  
            // The index argument has no effect on the result, so callers that pass 0 or 1 get the
            // same parameter layout.
            return parameters;
		}

        #region ExtensionMethod

        /// <summary>
        /// 保存数据
        /// </summary>
        public bool SaveData(List<t_rm_function_model> listfunc)
        {
            string lSql = "";
            // Commands build up here in list order and run only after the loop ends, so the loop's
            // lookups all happen before any write is made.
            List<CommandInfo> lCmdList = new List<CommandInfo>();
            CommandInfo lInsertCmd = null;
            // Each item is checked against the database before the transaction starts, so the
            // insert or update choice is made outside that transaction.
            string lcheckSql = "select count(1) from t_rm_function Where item_no=@item_no ";
            SqlParameter[] lParms;
            string lItemNo = "";
            string checkItemNo = "";
            foreach (t_rm_function_model model in listfunc)
            {
                // A new CommandInfo is needed for each item because both branches fill this object
                // and add it to the list.
                lInsertCmd = new CommandInfo();
                lItemNo = model.item_no;
                // Two items in the list with the same item_no will both be sent as inserts when
                // that number is not yet in the table.
                checkItemNo = model.item_no;

                // A fresh parameter array is built for every lookup, since a SqlParameter can
                // belong to only one command's parameter collection at a time.
                SqlParameter[] lcheckSqlParams = new SqlParameter[] { 
                    new SqlParameter("@item_no",SqlDbType.NVarChar, 20)
                };
                lcheckSqlParams[0].Value = checkItemNo;
                // The count is compared as text, so only the exact result "0" leads to an insert.
                if (DbHelperSQL.GetSingle(lcheckSql, lcheckSqlParams).ToString() == "0")
                {
                    lSql = "";
                    // The insert lists all sixteen columns, and each one is matched by name to a
                    // parameter from GetModelParamete.
                    lSql += "insert into t_rm_function (";
                    lSql += "   item_no, ";
                    lSql += "   item_name, ";
                    lSql += "   item_type, ";
                    lSql += "   flag_present, ";
                    lSql += "   flag_zero, ";
                    lSql += "   flag_input, ";
                    lSql += "   flag_min, ";
                    lSql += "   retail_flag, ";
                    lSql += "   balance_flag, ";
                    lSql += "   flag_min_adjust, ";
                    lSql += "   t_deposit_flag, ";
                    lSql += "   retail_print, ";
                    lSql += "   balance_print, ";
                    lSql += "   cut_flag, ";
                    lSql += "   guest_flag, ";
                    lSql += "   flag_discount ";
                    lSql += ") values ( ";
                    lSql += "   @item_no, ";
                    lSql += "   @item_name, ";
                    lSql += "   @item_type, ";
                    lSql += "   @flag_present, ";
                    lSql += "   @flag_zero, ";
                    lSql += "   @flag_input, ";
                    lSql += "   @flag_min, ";
                    lSql += "   @retail_flag, ";
                    lSql += "   @balance_flag, ";
                    lSql += "   @flag_min_adjust, ";
                    lSql += "   @t_deposit_flag, ";
                    lSql += "   @retail_print, ";
                    lSql += "   @balance_print, ";
                    lSql += "   @cut_flag, ";
                    lSql += "   @guest_flag, ";
                    lSql += "   @flag_discount ";
                    lSql += ") ";
                    // The model is passed as the entity, so its first field must hold the row that
                    // the values are read from. GetModelParamete does not read the model's own
                    // properties.
                    lParms = GetModelParamete(model, 0);

                    lInsertCmd.CommandText = lSql;
                    lInsertCmd.Parameters = lParms;
                    lCmdList.Add(lInsertCmd);
                }
                else
                {
                    // The update copies the model but blanks item_name and flag_present and sets
                    // retail_print to 0, so those values overwrite the stored ones.
                    t_rm_function_model lNewModel = new t_rm_function_model();
                    // item_no is copied unchanged because the update's where clause matches on it.
                    lNewModel.item_no = model.item_no;
                    lNewModel.item_name = "";
                    lNewModel.item_type = model.item_type;
                    lNewModel.flag_present = "";
                    lNewModel.flag_zero = model.flag_zero;
                    lNewModel.flag_input = model.flag_input;
                    lNewModel.flag_min = model.flag_min;
                    lNewModel.retail_flag = model.retail_flag;
                    lNewModel.balance_flag = model.balance_flag;
                    lNewModel.flag_min_adjust = model.flag_min_adjust;
                    lNewModel.t_deposit_flag = model.t_deposit_flag;
                    lNewModel.retail_print = 0;
                    lNewModel.balance_print = model.balance_print;
                    lNewModel.cut_flag = model.cut_flag;
                    lNewModel.guest_flag = model.guest_flag;

                    // The SET list names thirteen columns and the WHERE clause matches on item_no.
                    // GetModelParamete still supplies all sixteen parameters, and SQL Server
                    // accepts declared parameters that the command text does not use.
                    lSql = "";
                    lSql += "update t_rm_function ";
                    lSql += "SET flag_present = @flag_present, ";
                    lSql += "item_name = @item_name, ";
                    lSql += "item_type = @item_type, ";
                    lSql += "flag_zero = @flag_zero, ";
                    lSql += "flag_input = @flag_input, ";
                    lSql += "flag_min = @flag_min, ";
                    lSql += "retail_flag = @retail_flag, ";
                    lSql += "balance_flag = @balance_flag, ";
                    lSql += "flag_min_adjust = @flag_min_adjust, ";
                    lSql += "t_deposit_flag = @t_deposit_flag, ";
                    lSql += "balance_print = @balance_print, ";
                    lSql += "cut_flag = @cut_flag, ";
                    lSql += "guest_flag = @guest_flag ";
                    lSql += "Where item_no = @item_no ";
                    lParms = GetModelParamete(lNewModel, 1);
                    lInsertCmd.CommandText = lSql;
                    lInsertCmd.Parameters = lParms;
                    lCmdList.Add(lInsertCmd);
                }
            }
            // Every insert and update goes through one transactional call. If the input list is
            // empty, the call gets no commands, and whatever it returns is passed straight back.
            return DbHelperSQL.ExecuteSqlTran(lCmdList);
        }
        #endregion
    }
}
