using System.Collections.Generic;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.ElsaRio;
using SOLRANIX.ZM.Constant;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;

namespace SOLRANIX.ZM.DataSync
{
    /// <summary>
    /// Drives one sync run: builds the download and upload lists and processes them for the
    /// terminal.
    /// </summary>
    public class DataSyncManage
    {
        /// <summary>
        /// Class name kept for log messages.
        /// </summary>
        public readonly string CLASS_NAME;

        private DataSyncModel dataSyncModel;


        /// <summary>
        /// The model carries the connection strings and terminal identity used for the whole run.
        /// </summary>
        public DataSyncManage(DataSyncModel aSyncModel) { }

        /// <summary>
        /// Decides whether a given table should be downloaded on this run.
        /// </summary>
        private bool CheckDownLoad(DataDownloadParm o) { return true; }

        /// <summary>
        /// Public entry that starts the run; the boolean reports whether it finished.
        /// </summary>
        public bool DoEvent() { return true; }

        private void DoEvent(DataSyncModel o) { }

        private List<DataDownloadParm> GetDownLoadList() { return null; }

        private List<DataUploadParm> GetUploadList() { return null; }
    }
}
