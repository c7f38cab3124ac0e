/*
 * Data access for t_sys_pos_printer rows. Delete, the existence check, insert and update pass the
 * key or the model straight on to the BaseDelete, BaseIsExists, BaseInsert and BaseUpdate members
 * of this partial class. The filtered lookup reads this object's dev_name and dev_model fields,
 * always filters on the name, and adds the model filter only for non-negative values. It also
 * leaves a record in the caller's ListSqlParams of the parameters and values it sent.
 * GetModelParams maps a model onto nine typed parameters, with dev_model sent as Int.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SOLRANIX.ZM.Setting.Data
{
    public partial class t_sys_pos_printer_dal
    {
        #region Constructor
        /// <summary>
        /// The constructor does no work. dev_name and dev_model must be set on the object before
        /// calling the filtered GetDataTable, because that query reads them.
        /// </summary>
        public t_sys_pos_printer_dal()
        {
        }
        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// 根据对象ID，删除对象
        /// </summary>
        public int Delete(string aDevName)
        {
            return BaseDelete(aDevName);
        }

        /// <summary>
        /// 根据打印机真实KEY，用于验证是否已在数据库中
        /// </summary>
        public bool Exists(string aDevName)
        {
            return BaseIsExists(aDevName);
        }

        /// <summary>
        /// 查询当前打印机TABLE, t_sys_pos_printer
        /// </summary>
        public DataTable GetDataTable()
        {
            return GetSingleTableData(this);
        }

        /// <summary>
        /// 查找对应打印机信息
        /// </summary>
        public DataTable GetDataTable(ListSqlParams aListParms)
        {
            // Clearing the lists first means that afterwards they hold one or two entries,
            // depending on whether the model filter below is applied. Passing a null aListParms
            // throws here.
            aListParms.ListParams.Clear();
            aListParms.ListValues.Clear();
            string lSql = "";
            lSql += "select * from t_sys_pos_printer ";
            lSql += "where dev_name = @dev_name ";
            // The name filter is always present, so this query never returns every printer.
            aListParms.ListParams.Add(new SqlParameter("@dev_name", SqlDbType.NVarChar, 50) { Value = this.dev_name });
            aListParms.ListValues.Add(this.dev_name);
            // dev_model is added to the filter only when it converts to a value of zero or more,
            // so negative values match any model.
            if (svc.SafeInt(this.dev_model) >= 0)
            {
                lSql += "   and dev_model = @dev_model ";
                // The Value is the dev_model field as it stands, not the number that SafeInt
                // returned for the check above.
                aListParms.ListParams.Add(new SqlParameter("@dev_model", SqlDbType.Int, 4) { Value = this.dev_model });
                aListParms.ListValues.Add(this.dev_model);
            }

            // The caller's lists now mirror the parameters that were sent, so the caller can see
            // whether the model filter was applied.
            return DbHelperSQL.Query(lSql, aListParms.ListParams.ToArray()).Tables[0];
        }

        /// <summary>
        /// 插入对象，并返回新插入对象的ID，如果大于0则插入成功
        /// </summary>
        public int Insert(t_sys_pos_printer_model aModel)
        {
            return BaseInsert(aModel);
        }

        /// <summary>
        /// 修改对象，并返回修改结果
        /// </summary>
        public int Update(t_sys_pos_printer_model aModel)
        {
            return BaseUpdate(aModel);
        }
        #endregion Public Methods

        #region Private Methods
        private string GetByPosIDSql()
        {
            string lSql = "";
            lSql += "select * from t_sys_pos_printer ";
            lSql += "where dev_name = @dev_name ";

            return lSql;
        }

        /// <summary>
        /// Both of these queries select by dev_name only.
        /// </summary>
        private string GetByDevIDSql()
        {
            string lSql = "";
            lSql += "select * from t_sys_pos_printer ";
            lSql += "where dev_name = @dev_name ";

            return lSql;
        }

        /// <summary>
        /// 获取Parameter值
        /// </summary>
        private SqlParameter[] GetModelParams(t_sys_pos_printer_model aModel)
        {
            // There are nine parameters here. dev_model is Int, matching the filtered lookup's
            // parameter, and the three pare fields allow up to 1000 characters each.
            SqlParameter[] lParams = new SqlParameter[] { 
                new SqlParameter("@dev_name", SqlDbType.NVarChar, 50),
                new SqlParameter("@dev_model", SqlDbType.Int, 4),
                new SqlParameter("@pos_id", SqlDbType.NVarChar, 50),
                new SqlParameter("@def_font_cn", SqlDbType.NVarChar, 50),
                new SqlParameter("@def_font_en", SqlDbType.NVarChar, 50),
                new SqlParameter("@pare1", SqlDbType.NVarChar, 1000),
                new SqlParameter("@pare2", SqlDbType.NVarChar, 1000),
                new SqlParameter("@pare3", SqlDbType.NVarChar, 1000),
                new SqlParameter("@upd_date", SqlDbType.DateTime, 8)
            };
            // Values are assigned by position in the same order as the array above, so adding a
            // column means changing both places.
            lParams[0].Value = aModel.dev_name;
            lParams[1].Value = aModel.dev_model;
            lParams[2].Value = aModel.pos_id;
            lParams[3].Value = aModel.def_font_cn;
            lParams[4].Value = aModel.def_font_en;
            lParams[5].Value = aModel.pare1;
            lParams[6].Value = aModel.pare2;
            lParams[7].Value = aModel.pare3;
            lParams[8].Value = aModel.upd_date;

            return lParams;
        }
        #endregion Private Methods
    }
}
