/*
 * Reads and writes per-branch balance settings in t_rm_balance_branch. GetDataTable returns one
 * branch's rows joined to item, payment and localized type names. GetPSPrice looks up a single
 * stored price. SaveData queues one delete followed by one insert per model and hands the list to
 * DbHelperSQL.ExecuteSqlTran. Parameters come from two builders: a public one reading positional
 * FieldList entries of an IEntity, and a private one reading named properties of
 * t_rm_balance_branch_model, which SaveData uses.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Setting.Data;
using System.Collections.Generic;


namespace SOLRANIX.ZM.Setting.Data
{
	/// <summary>
	/// 数据访问类:t_rm_balance_branch
	/// </summary>
    public class t_rm_balance_branch_dal
	{
	

        /// <summary>
        /// Turns null into an empty string and trims anything else after ToString, so 'P01  ' is
        /// sent as 'P01'. DBNull.Value also becomes '' because its ToString is empty.
        /// </summary>
        private string SafeString(object txt)
        {
            if (txt == null)
            {
                return "";
            }
            else
            {
                return txt.ToString().Trim();
            }
        }

        public DataTable GetDataTable(string aBranchNo)
        {
            string lSql = "";
            // _IndexNo and _Existed are constant '0' marker columns added to every row, not read
            // from the table.
            lSql += "select '0' as _IndexNo, ";
            lSql += "    t1.branch_no, ";
            lSql += "    t1.pay_no, ";
            // Nulls from the left joins become '' for pay_name, item_name and type_name. A row
            // with no matching payment type, function or language text still appears, with blank
            // names.
            lSql += "    (case when c1.pay_name is null then '' else c1.pay_name end) as pay_name, ";
            lSql += "    t1.pos_id, "; 
            lSql += "    t1.item_no, ";
            lSql += "    (case when f1.item_name is null then '' else f1.item_name end) as item_name, ";
            lSql += "    (case when l1.language_text is null then '' else l1.language_text end) as type_name, ";
            // 查找PS班次对应金额
            lSql += "    (select top 1 isnull(ps_price,0) from t_rm_psbalance_detail (nolock) ";
            // Takes the newest detail row by upd_date for the same branch, POS, payment and item,
            // and isnull turns a null ps_price into 0. When no detail row matches at all,
            // init_price itself comes back null.
            lSql += "        where branch_no=t1.branch_no and pos_id=t1.pos_id and pay_no=t1.pay_no and item_no=t1.item_no order by upd_date desc) as init_price,";   
            lSql += "    t1.price, ";
            lSql += "    t1.flag_print, ";
            // Shows the later of the stored date and the server time, so a stored date a week old
            // is returned as getdate(). A null bak_date stays null because the comparison is not
            // true.
            lSql += "    case when getdate()>t1.bak_date then getdate() else t1.bak_date end as bak_date, ";
            lSql += "    t1.create_date, ";
            lSql += "    t1.create_oper_id, ";
            lSql += "    t1.bak_oper_id, ";
            lSql += "    '0' as _Existed ";
            lSql += "from t_rm_balance_branch (nolock) t1 ";
            lSql += "left join t_rm_balance_function (nolock) f1 ";
            // A function row matches either by the row's own branch or by @branch_no2; both
            // parameters are given the same branch number below.
            lSql += "    on (t1.branch_no = f1.branch_no or f1.branch_no = @branch_no2) ";
            lSql += "    and t1.item_no = f1.item_no ";
            lSql += "left join t_rm_paytype (nolock) c1 ";
            lSql += "    on t1.pay_no = c1.pay_no ";
            lSql += "left join t_rm_balance_type (nolock) d1 ";
            lSql += "    on f1.item_type = d1.item_type ";
            lSql += "left join t_sys_language_info (nolock) l1 ";
            // The type name is taken in the language held by frmSetting.sLanguageType; rows with
            // no text in that language get ''.
            lSql += "    on d1.type_name = l1.language_code ";
            lSql += "    and l1.language_type = @language_type ";
            lSql += "where t1.branch_no = @branch_no ";
            lSql += "order by f1.item_type ";

            SqlParameter[] lParms = new SqlParameter[]
                {
                    new SqlParameter("@branch_no", SqlDbType.NVarChar,20),
                    new SqlParameter("@branch_no2", SqlDbType.NVarChar,20),
                    new SqlParameter("@language_type", SqlDbType.NVarChar,20),
                };
            lParms[0].Value 
                = lParms[1].Value = aBranchNo;
            // Concatenating with "" turns a null sLanguageType into an empty string rather than a
            // null parameter value.
            lParms[2].Value = "" + frmSetting.sLanguageType;

            return DbHelperSQL.Query(lSql, lParms).Tables[0];
        }

        /// <summary>
        /// 获取parameter数组
        /// </summary>
        public SqlParameter[] GetModelParamete(IEntity aModel, int index)
        {
            // Maps an entity by fixed FieldList positions: Key to branch_no, 11 to pay_no, 3 to
            // pos_id, 4 to item_no, 7 to price, and 9 to both bak_date and create_date. These
            // positions must match the entity's FieldList layout.
            SqlParameter[] lParms = new SqlParameter[]{
                        new SqlParameter("@branch_no",SqlDbType.NVarChar,20),//branch_no
                        new SqlParameter("@pay_no",SqlDbType.NVarChar,20),//pay_no
                        new SqlParameter("@pos_id",SqlDbType.NVarChar,20),//pos_id
                        new SqlParameter("@item_no",SqlDbType.NVarChar,20),//item_no
                        new SqlParameter("@price",SqlDbType.Decimal,9),//price
                        new SqlParameter("@flag_print",SqlDbType.NVarChar,1),//flag_print
                        new SqlParameter("@bak_date",SqlDbType.DateTime,8),//bak_date
                        new SqlParameter("@create_date",SqlDbType.DateTime,8),//create_date
                        new SqlParameter("@create_oper_id",SqlDbType.NVarChar,20),//create_oper_id
                        new SqlParameter("@bak_oper_id",SqlDbType.NVarChar,20)//bak_oper_id
                    };
            lParms[0].Value = aModel.Key;
            lParms[1].Value = SafeString(aModel.FieldList[11]);
            lParms[2].Value = SafeString(aModel.FieldList[3]);
            lParms[3].Value = SafeString(aModel.FieldList[4]);
            decimal lPrice = 0;
            // A null price entry becomes 0; anything else goes through Convert.ToDecimal, which
            // throws on text that is not a number.
            if (aModel.FieldList[7] != null)
                lPrice = Convert.ToDecimal(aModel.FieldList[7]);
            lParms[4].Value = lPrice;
            // flag_print is always '1', and both operator columns take frmLogin.gOperId whatever
            // the entity holds.
            lParms[5].Value = "1";
            lParms[6].Value = aModel.FieldList[9];
            lParms[7].Value = aModel.FieldList[9];
            lParms[8].Value = frmLogin.gOperId;
            lParms[9].Value = frmLogin.gOperId;

            return lParms;
        }

        #region  ExtensionMethod


        /// <summary>
        /// Returns the stored price for a branch and item, or 0. The query runs only when at least
        /// one of the three t_sys_today_bll flags is true; otherwise 0 comes back without touching
        /// the database.
        /// </summary>
        public decimal GetPSPrice(string aBranchNo, string aItemNo)
        {
            decimal lPrice = 0;
            if (t_sys_today_bll.gValueExisted == true || t_sys_today_bll.gPsbalanceExisted == true || t_sys_today_bll.gPsbalanceBranchExisted == true)
            {
                string lSql = "";
                lSql += "select price from t_rm_balance_branch (nolock) ";
                lSql += "where branch_no = @branch_no ";
                lSql += "and item_no = @item_no ";
                SqlParameter[] lParms = new SqlParameter[]{
                    new SqlParameter("@branch_no",SqlDbType.NVarChar,20),
                    new SqlParameter("@item_no",SqlDbType.NVarChar,20)
                };

                lParms[0].Value = aBranchNo;
                lParms[1].Value = aItemNo;

                DataTable lDt = DbHelperSQL.Query(lSql, lParms).Tables[0];
                // Exactly one row is required. Several rows for the branch and item, for example
                // one per POS or payment type, give 0 just as no rows do. A null price also gives
                // 0.
                if (lDt.Rows.Count == 1)
                {
                    if (lDt.Rows[0][0] != DBNull.Value)
                        lPrice = Convert.ToDecimal(lDt.Rows[0][0]);
                }
            }
            return lPrice;
        }

        public bool SaveData(string branchNo,List<t_rm_balance_branch_model> listfunc)
        {
            // The delete is queued first so that the inserts after it rebuild the branch's rows
            // from listfunc. An empty list leaves only the delete, which removes every row of the
            // branch.
            List<CommandInfo> lListCmd = new List<CommandInfo>();
            CommandInfo lDeleteCmd = new CommandInfo();
            lDeleteCmd.CommandText = "Delete [t_rm_balance_branch] where branch_no=@branch_no";
            lDeleteCmd.Parameters = new SqlParameter[] {
                new SqlParameter("@branch_no",SqlDbType.NVarChar,20)
            };
            lDeleteCmd.Parameters[0].Value = branchNo;
            lListCmd.Add(lDeleteCmd);

            CommandInfo lInsertCmd = null;
            string lSql = "";
            foreach (t_rm_balance_branch_model model in listfunc)
            {
                lInsertCmd = new CommandInfo();
                lSql = "";
                lSql += "insert into t_rm_balance_branch (";
                lSql += "   branch_no, ";
                lSql += "   pay_no, ";
                lSql += "   pos_id, ";
                lSql += "   item_no, ";
                lSql += "   print_name, ";
                lSql += "   price, ";
                lSql += "   flag_print, ";
                lSql += "   bak_date, ";
                lSql += "   create_date, ";
                lSql += "   create_oper_id, ";
                lSql += "   bak_oper_id ";
                lSql += ") values ( ";
                // There are eleven placeholders here, @0 to @10, one for each column of the
                // insert.
                lSql += "@0, ";
                lSql += "@1, ";
                lSql += "@2, ";
                lSql += "@3, ";
                lSql += "@4, ";
                lSql += "@5, ";
                lSql += "@6, ";
                lSql += "@7, ";
                lSql += "@8, ";
                lSql += "@9, ";
                lSql += "@10 ";
                lSql += ") ";
                lInsertCmd.CommandText = lSql;
                // Inserted rows take branch_no from each model, not from branchNo, so the models
                // must carry that same branch number for the delete and the inserts to cover the
                // same rows.
                lInsertCmd.Parameters = GetModelParamete(model);
                lListCmd.Add(lInsertCmd);
            }

            return DbHelperSQL.ExecuteSqlTran(lListCmd);
        }

        /// <summary>
        /// 获取model
        /// </summary>
        private SqlParameter[] GetModelParamete(t_rm_balance_branch_model model)
        {
            // Names the parameters @0 to @10 in column order to match SaveData's insert text.
            // Values come straight from the model, except bak_oper_id, which is the logged-in
            // operator.
            SqlParameter[] lParms = new SqlParameter[]
                {
                    new SqlParameter("@0",SqlDbType.NVarChar,20),//branch_no
                    new SqlParameter("@1",SqlDbType.NVarChar,20),//pay_no
                    new SqlParameter("@2",SqlDbType.NVarChar,20),//pos_id
                    new SqlParameter("@3",SqlDbType.NVarChar,20),//item_no
                    new SqlParameter("@4",SqlDbType.NVarChar,200),//print_name
                    new SqlParameter("@5",SqlDbType.Decimal,9),//price
                    new SqlParameter("@6",SqlDbType.NVarChar,1),//flag_print
                    new SqlParameter("@7",SqlDbType.DateTime,8),//bak_date
                    new SqlParameter("@8",SqlDbType.DateTime,8),//create_date
                    new SqlParameter("@9",SqlDbType.NVarChar,20),//create_oper_id
                    new SqlParameter("@10",SqlDbType.NVarChar,20), // bak_oper_id
                };
            lParms[0].Value = model.branch_no;
            lParms[1].Value = model.pay_no;
            lParms[2].Value = model.pos_id;
            lParms[3].Value = model.item_no;
            lParms[4].Value = model.print_name;
            lParms[5].Value = model.price;
            lParms[6].Value = model.flag_print;
            lParms[7].Value = model.bak_date;
            lParms[8].Value = model.create_date;
            lParms[9].Value = model.create_oper_id;
            lParms[10].Value = frmLogin.gOperId;

            return lParms;
        }
        #endregion  ExtensionMethod
	}
}
