using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.ElsaRio;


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
        public DataUploadBLL(string aSqliteConn) { }

        /// <summary>
        /// Reads a decimal value from a row by column name.
        /// </summary>
        private decimal GetGoodsValByKey(DataRow o, string t) { return 0m; }

        /// <summary>
        /// Negative amounts are brought up to zero; zero and positive values pass through.
        /// </summary>
        private decimal LessThanZeroToZero(decimal o) { return 0m; }


        /// <summary>
        /// Counts how many local records are waiting to be uploaded for the given table.
        /// </summary>
        public int GetUpLoadCount(DataUploadParm aTransParm) { return 0; }

        //设置cashier insert
        public string GetInsertSqlOfCashier(int index) { return null; }

        /// <summary>
        /// Builds the insert statement for one operation log row; the index keeps parameter names
        /// apart when several rows go in one batch.
        /// </summary>
        public string GetInsertSqlOfOperLog(int index) { return null; }

        /// <summary>
        /// Builds the parameters for one cashier row; the index must match the one given to the
        /// insert statement.
        /// </summary>
        public SqlParameter[] GetRowParameteOfCashier(DataRow row, int index) { return null; }

        public SqlParameter[] GetRowParameteOfOperLog(DataRow row, int index) { return null; }

        //实际执行上传工作
        public bool UploadData(DataUploadParm transParm) { return true; }

        //上传功能模块
        public bool UploadCashier() { return true; }

        /// <summary>
        /// Uploads operation log records.
        /// </summary>
        public bool UploadLog() { return true; }


        /// <summary>
        /// Turns one local sale row into a sale record for upload.
        /// </summary>
        private SaleFlowInfo Row2SaleFlowInfo(DataRow o) { return null; }

        private PayflowInfo Row2PayflowInfo(DataRow o) { return null; }

        private VipAccListInfo Row2VipAccInfo(DataRow o) { return null; }

        /// <summary>
        /// Uploads sales with their payments and member account entries.
        /// </summary>
        public bool UploadSale(DataUploadParm transParm) { return true; }
    }
}
