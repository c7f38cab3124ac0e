/*
 * Data access for t_sys_pos_display device rows. Delete, the existence check, insert and update
 * pass the key or the model straight on to the BaseDelete, BaseIsExists, BaseInsert and BaseUpdate
 * members of this partial class. The filtered lookup builds its own query from this object's
 * dev_model and dev_name fields and also fills the caller's ListSqlParams with the parameters and
 * values it used. GetModelParams maps a model onto eight typed parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SOLRANIX.ZM.Setting.Data
{
    public partial class t_sys_pos_display_dal
    {
        #region Constructor
        /// <summary>
        /// The constructor does no work. dev_model and dev_name must be set on the object before
        /// calling the filtered GetDataTable, because that query reads them.
        /// </summary>
        public t_sys_pos_display_dal()
        {
        }
        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// 根据对象ID，删除对象
        /// </summary>
        public int DeleteByDevName(string dev_name)
        {
            return BaseDelete(dev_name);
        }

        /// <summary>
        /// 判据设备真实KEY，用于验证是否已在数据库中
        /// </summary>
        public bool IsDevNameExists(string dev_name)
        {
            return BaseIsExists(dev_name);
        }

        /// <summary>
        /// 查询当前设备TABLE, t_sys_pos_display
        /// </summary>
        public DataTable GetDataTable()
        {
            return GetSingleTableData(this);
        }

        /// <summary>
        /// 查找对应设备信息
        /// </summary>
        public DataTable GetDataTable(ListSqlParams listParms)
        {
            // Both lists are emptied first, so anything the caller placed in them is discarded,
            // and afterwards they hold exactly the two parameters and two values of this query.
            // Passing a null listParms throws here.
            listParms.ListParams.Clear();
            listParms.ListValues.Clear();
            string lSql = "";
            lSql += "select * from t_sys_pos_display ";
            lSql += "where dev_model = @dev_model ";
            lSql += "   and dev_name = @dev_name ";
            listParms.ListParams.Add(new SqlParameter("@dev_model", SqlDbType.NVarChar, 50) { Value = this.dev_model });
            listParms.ListParams.Add(new SqlParameter("@dev_name", SqlDbType.NVarChar, 50) { Value = this.dev_name });
            // The lookup values come from this object's own fields, not from the arguments passed
            // in.
            listParms.ListValues.Add(this.dev_model);
            listParms.ListValues.Add(this.dev_name);

            // ToArray copies the list into the array that the query call takes, and the result
            // holds only rows that match both fields.
            return DbHelperSQL.Query(lSql, listParms.ListParams.ToArray()).Tables[0];
        }

        /// <summary>
        /// 插入对象，并返回新插入对象的ID，如果大于0则插入成功
        /// </summary>
        public int Insert(t_sys_pos_display_model aModel)
        {
            return BaseInsert(aModel);
        }

        /// <summary>
        /// 修改对象，并返回修改结果
        /// </summary>
        public int Update(t_sys_pos_display_model aModel)
        {
            return BaseUpdate(aModel);
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Both of these queries select by dev_name only.
        /// </summary>
        private string GetByPosIDSql()
        {
            string lSql = "";
            lSql += "select * from t_sys_pos_display ";
            lSql += "where dev_name = @dev_name ";

            return lSql;
        }

        private string GetByDevIDSql()
        {
            string lSql = "";
            lSql += "select * from t_sys_pos_display ";
            lSql += "where dev_name = @dev_name ";

            return lSql;
        }

        /// <summary>
        /// 获取Parameter值
        /// </summary>
        private SqlParameter[] GetModelParams(t_sys_pos_display_model aModel)
        {
            // These types and sizes control how values are sent: the two display lines and the two
            // bar codes allow up to 500 characters each, and upd_date is sent as DateTime.
            SqlParameter[] lParams = new SqlParameter[] { 
                new SqlParameter("@dev_name", SqlDbType.NVarChar, 50),
                new SqlParameter("@dev_model", SqlDbType.NVarChar, 50),
                new SqlParameter("@pos_id", SqlDbType.NVarChar, 50),
                new SqlParameter("@line1", SqlDbType.NVarChar, 500),
                new SqlParameter("@line2", SqlDbType.NVarChar, 500),
                new SqlParameter("@bar_code1", SqlDbType.NVarChar, 500),
                new SqlParameter("@bar_code2", SqlDbType.NVarChar, 500),
                new SqlParameter("@upd_date", SqlDbType.DateTime, 8)
            };
            // Values are assigned by position, so this order must match the array above.
            lParams[0].Value = aModel.dev_name;
            lParams[1].Value = aModel.dev_model;
            lParams[2].Value = aModel.pos_id;
            lParams[3].Value = aModel.line1;
            lParams[4].Value = aModel.line2;
            lParams[5].Value = aModel.bar_code1;
            lParams[6].Value = aModel.bar_code2;
            lParams[7].Value = aModel.upd_date;

            return lParams;
        }
        #endregion Private Methods
    }
}
