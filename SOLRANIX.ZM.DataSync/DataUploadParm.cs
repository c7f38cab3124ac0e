/*
 * Describes one upload job by table name, display name and sheet number, with the elapsed time in
 * seconds and a DataSyncResultParam for its outcome; unlike DataDownloadParm it is not marked
 * Serializable.
 */
namespace SOLRANIX.ZM.DataSync
{
    public class DataUploadParm
    {
        private string dispalyName;
        /// <summary>
        /// Starts null, so callers must assign a DataSyncResultParam before reading its counters.
        /// </summary>
        private DataSyncResultParam result;
        private string sheetNo;
        private string tableName;

        /// <summary>
        /// 过程执行时间，（单位秒）
        /// </summary>
        public long CostTime;

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DispalyName {
            get { return dispalyName; }
            set { dispalyName = value; }
        }

        /// <summary>
        /// 结果
        /// </summary>
        public DataSyncResultParam Result {
            get { return result; }
            set { result = value; }
        }

        public string SheetNo {
            get { return sheetNo; }
            set { sheetNo = value; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName {
            get { return tableName; }
            set { tableName = value; }
        }
    }
}
