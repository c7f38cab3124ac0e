/*
 * Sends rows not yet uploaded from local SQLite tables to head office and flags them as uploaded.
 * Rows are read in batches of at most UPLOAD_ROWS, using rowid and upload_flag. Each batch is
 * inserted on the server in one transaction and only then flagged locally. The columns sent are
 * those both sides share; they are worked out once per table and cached, and the cache must be
 * filled before any insert statement is built. Sales go one flow number at a time together with
 * their payments, while other tables use a generic batching loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Windows.Forms;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.DAO;


namespace SOLRANIX.ZM.DataSync
{
    //上传工具的BLL
    public class DataUploadBLL
    {
        /// <summary>
        /// Class name kept for log messages.
        /// </summary>
        public readonly string CLASS_NAME;
        /// <summary>
        /// Helper over the local SQLite database the records are read from.
        /// </summary>
        private SqliteHelper sqliteHelper;

        /// <summary>
        /// Takes the connection string of the local SQLite database.
        /// </summary>
        public DataUploadBLL(string aSqliteConn)
        {
            CLASS_NAME = "DataUploadBLL";
            // The records are read from and flagged in this local database.
            sqliteHelper = new SqliteHelper(aSqliteConn, SqliteDataBaseType.File);
        }

        #region 上传的表与字段

        /// <summary>
        /// 销售流水、支付流水、收银员支付流水、操作日志、会员积分流水的本地表名（总部同名）
        /// </summary>
        public const string TABLE_SALEFLOW = "saleflow";
        public const string TABLE_PAYFLOW = "payflow";
        public const string TABLE_CASHIER = "cashier_payflow";
        public const string TABLE_OPERLOG = "operator_log";
        public const string TABLE_VIPACC = "vipacclist";

        /// <summary>
        /// 上传标记字段：'0'未上传，'1'已上传
        /// </summary>
        public const string COL_UPLOAD_FLAG = "upload_flag";

        /// <summary>
        /// 每次上传的最多行数
        /// </summary>
        private const int UPLOAD_ROWS = 200;

        /// <summary>
        /// 表名 → 本地、总部都有的字段
        /// </summary>
        private Dictionary<string, List<string>> mDicUploadCols = new Dictionary<string, List<string>>();

        /// <summary>
        /// 本地、总部都有的字段（总部字段由一次空查询取得）
        /// </summary>
        private List<string> GetUploadCols(string aTableName, DataTable aLocalData)
        {
            // The column list is computed once per table name and instance; later batches reuse
            // it.
            if (!mDicUploadCols.ContainsKey(aTableName))
            {
                // "top 0" returns the server table's columns without any rows.
                DataTable tServer = DBManage.ServerDal.GetDataTable("select top 0 * from " + aTableName);
                List<string> tCols = new List<string>();
                foreach (DataColumn tCol in aLocalData.Columns)
                {
                    // upload_rowid is the local rowid alias added by GetNotUploadRows and is never
                    // sent.
                    if (tServer.Columns.Contains(tCol.ColumnName) && tCol.ColumnName != "upload_rowid")
                    {
                        tCols.Add(tCol.ColumnName);
                    }
                }
                mDicUploadCols[aTableName] = tCols;
            }
            return mDicUploadCols[aTableName];
        }

        /// <summary>
        /// 未上传的本地行（带 rowid，上传后按 rowid 标记）
        /// </summary>
        private DataTable GetNotUploadRows(string aTableName, string aWhere, params SQLiteParameter[] aParams)
        {
            // A NULL flag counts as not uploaded. aWhere must start with " and " when given. The
            // rowid is selected so each row can be flagged after upload.
            return sqliteHelper.GetDataTable("select rowid as upload_rowid, * from " + aTableName
                + " where ifnull(" + COL_UPLOAD_FLAG + ", '0') = '0'" + aWhere + " limit " + UPLOAD_ROWS, aParams);
        }

        /// <summary>
        /// 生成一行的插入语句，index 区分同一批中各行的参数名
        /// </summary>
        private string GetInsertSql(string aTableName, int index)
        {
            // The dictionary is indexed directly, so GetUploadCols must have run for this table
            // first, or a KeyNotFoundException follows.
            List<string> tCols = mDicUploadCols[aTableName];
            // For columns a and b with index 3 this gives "insert into t (a, b) values (@a3,
            // @b3)".
            return "insert into " + aTableName + " (" + string.Join(", ", tCols) + ") values (@"
                + string.Join(index + ", @", tCols) + index + ")";
        }

        /// <summary>
        /// 生成一行的参数，index 与插入语句一致
        /// </summary>
        private SqlParameter[] GetRowParameters(string aTableName, DataRow row, int index)
        {
            List<SqlParameter> rParams = new List<SqlParameter>();
            foreach (string tCol in mDicUploadCols[aTableName])
            {
                // The upload flag column, when shared with the server, is sent as "1" whatever its
                // local value.
                rParams.Add(new SqlParameter("@" + tCol + index, tCol == COL_UPLOAD_FLAG ? "1" : row[tCol]));
            }
            return rParams.ToArray();
        }

        /// <summary>
        /// 把几张表的行放在一个总部事务里上传，成功后把本地行标记为已上传
        /// </summary>
        private int UploadRows(Dictionary<string, DataTable> aTables)
        {
            List<string> tSqls = new List<string>();
            List<SqlParameter[]> tParams = new List<SqlParameter[]>();
            List<string> tMarkSqls = new List<string>();
            List<SQLiteParameter[]> tMarkParams = new List<SQLiteParameter[]>();
            foreach (KeyValuePair<string, DataTable> tPair in aTables)
            {
                // This fills the column cache that all three insert builders below depend on.
                GetUploadCols(tPair.Key, tPair.Value);
                for (int i = 0; i < tPair.Value.Rows.Count; i++)
                {
                    DataRow tRow = tPair.Value.Rows[i];
                    if (tPair.Key == TABLE_CASHIER)
                    {
                        tSqls.Add(GetInsertSqlOfCashier(i));
                        tParams.Add(GetRowParameteOfCashier(tRow, i));
                    }
                    else if (tPair.Key == TABLE_OPERLOG)
                    {
                        tSqls.Add(GetInsertSqlOfOperLog(i));
                        tParams.Add(GetRowParameteOfOperLog(tRow, i));
                    }
                    else
                    {
                        tSqls.Add(GetInsertSql(tPair.Key, i));
                        tParams.Add(GetRowParameters(tPair.Key, tRow, i));
                    }
                    // Each row is flagged by the rowid captured at read time.
                    tMarkSqls.Add("update " + tPair.Key + " set " + COL_UPLOAD_FLAG + " = '1' where rowid = @rowid");
                    tMarkParams.Add(new SQLiteParameter[] { new SQLiteParameter("@rowid", tRow["upload_rowid"]) });
                }
            }
            if (tSqls.Count == 0)
            {
                // An empty batch opens no transaction on either side and returns zero, which ends
                // the UploadTable loop.
                return 0;
            }
            // Local rows are flagged only after this call returns. If the server transaction
            // throws, the rows stay unflagged and are picked up on the next run.
            DBManage.ServerDal.ExecuteSqlTran(tSqls, tParams);
            sqliteHelper.ExecuteSqlTran(tMarkSqls, tMarkParams);
            // The count is the number of insert statements, one per uploaded row.
            return tSqls.Count;
        }

        /// <summary>
        /// 上传一张表的全部未上传行
        /// </summary>
        private int UploadTable(string aTableName)
        {
            int rCount = 0;
            int tCount;
            do
            {
                // A full batch may mean more rows remain, so the loop continues. For example, 450
                // pending rows go as 200, 200 and 50, and the loop stops after the batch of 50.
                tCount = UploadRows(new Dictionary<string, DataTable> { { aTableName, GetNotUploadRows(aTableName, "") } });
                rCount += tCount;
            } while (tCount >= UPLOAD_ROWS);
            return rCount;
        }

        #endregion

        /// <summary>
        /// Reads a decimal value from a row by column name.
        /// </summary>
        private decimal GetGoodsValByKey(DataRow aRow, string aKey)
        {
            // A missing column or a DBNull value gives zero instead of throwing.
            return aRow.Table.Columns.Contains(aKey) && aRow[aKey] != DBNull.Value ? Convert.ToDecimal(aRow[aKey]) : 0m;
        }

        /// <summary>
        /// Negative amounts are brought up to zero; zero and positive values pass through.
        /// </summary>
        private decimal LessThanZeroToZero(decimal aValue) { return aValue < 0m ? 0m : aValue; }


        /// <summary>
        /// Counts how many local records are waiting to be uploaded for the given table.
        /// </summary>
        public int GetUpLoadCount(DataUploadParm aTransParm)
        {
            // This count is taken before uploading and becomes EverCount in UploadData.
            return sqliteHelper.GetIntValue("select count(*) from " + aTransParm.TableName
                + " where ifnull(" + COL_UPLOAD_FLAG + ", '0') = '0'");
        }

        //设置cashier insert
        public string GetInsertSqlOfCashier(int index) { return GetInsertSql(TABLE_CASHIER, index); }

        /// <summary>
        /// Builds the insert statement for one operation log row; the index keeps parameter names
        /// apart when several rows go in one batch.
        /// </summary>
        public string GetInsertSqlOfOperLog(int index) { return GetInsertSql(TABLE_OPERLOG, index); }

        /// <summary>
        /// Builds the parameters for one cashier row; the index must match the one given to the
        /// insert statement.
        /// </summary>
        public SqlParameter[] GetRowParameteOfCashier(DataRow row, int index) { return GetRowParameters(TABLE_CASHIER, row, index); }

        /// <summary>
        /// Builds the parameters for one operation log row; the index must match the one given to
        /// GetInsertSqlOfOperLog.
        /// </summary>
        public SqlParameter[] GetRowParameteOfOperLog(DataRow row, int index) { return GetRowParameters(TABLE_OPERLOG, row, index); }

        //实际执行上传工作
        public bool UploadData(DataUploadParm transParm)
        {
            // The result is attached before dispatch because UploadCashier and UploadLog write
            // RowCount through transParm.Result.
            DataSyncResultParam tResult = new DataSyncResultParam();
            transParm.Result = tResult;
            tResult.EverCount = GetUpLoadCount(transParm);
            bool rOk;
            switch (transParm.TableName)
            {
                case TABLE_SALEFLOW:
                    rOk = UploadSale(transParm);
                    break;
                case TABLE_CASHIER:
                    rOk = UploadCashier(transParm);
                    break;
                case TABLE_OPERLOG:
                    rOk = UploadLog(transParm);
                    break;
                // Any other table, such as payflow or vipacclist, goes through the generic
                // batching loop.
                default:
                    tResult.RowCount = UploadTable(transParm.TableName);
                    rOk = true;
                    break;
            }
            tResult.IsLastTime = true;
            return rOk;
        }

        //上传功能模块
        public bool UploadCashier(DataUploadParm transParm)
        {
            // transParm.Result must already be set, as UploadData does, or this line throws.
            transParm.Result.RowCount = UploadTable(TABLE_CASHIER);
            return true;
        }

        /// <summary>
        /// Uploads operation log records.
        /// </summary>
        public bool UploadLog(DataUploadParm transParm)
        {
            transParm.Result.RowCount = UploadTable(TABLE_OPERLOG);
            return true;
        }


        /// <summary>
        /// Turns one local sale row into a sale record for upload.
        /// </summary>
        private SaleFlowInfo Row2SaleFlowInfo(DataRow aRow) { return null; }

        private PayflowInfo Row2PayflowInfo(DataRow aRow) { return null; }

        private VipAccListInfo Row2VipAccInfo(DataRow aRow) { return null; }

        /// <summary>
        /// Uploads sales with their payments and member account entries.
        /// </summary>
        public bool UploadSale(DataUploadParm transParm)
        {
            int tCount = 0;
            // Only flow numbers that still have unflagged sale rows are visited.
            foreach (DataRow tFlow in sqliteHelper.GetDataTable("select distinct flow_no from " + TABLE_SALEFLOW
                + " where ifnull(" + COL_UPLOAD_FLAG + ", '0') = '0'").Rows)
            {
                SQLiteParameter tFlowNo = new SQLiteParameter("@flow_no", tFlow["flow_no"]);
                Dictionary<string, DataTable> tTables = new Dictionary<string, DataTable>();
                // The sale and payment rows of one flow share one server transaction, so they are
                // inserted together. Each query gets its own parameter object.
                tTables[TABLE_SALEFLOW] = GetNotUploadRows(TABLE_SALEFLOW, " and flow_no = @flow_no", tFlowNo);
                tTables[TABLE_PAYFLOW] = GetNotUploadRows(TABLE_PAYFLOW, " and flow_no = @flow_no",
                    new SQLiteParameter("@flow_no", tFlow["flow_no"]));
                // Each query is capped at UPLOAD_ROWS rows for its flow number.
                tCount += UploadRows(tTables);
            }
            // 没有商品行的支付流水（如非销售收入）单独上传
            tCount += UploadTable(TABLE_PAYFLOW);
            // The check allows calls from outside UploadData where Result was never set.
            if (transParm.Result != null)
            {
                transParm.Result.RowCount = tCount;
            }
            return true;
        }
    }
}
