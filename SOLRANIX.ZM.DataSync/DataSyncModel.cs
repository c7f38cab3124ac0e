using System;

namespace SOLRANIX.ZM.DataSync
{
    /// <summary>
    /// Settings for one sync run, filled by the caller before the manager is built.
    /// </summary>
    public class DataSyncModel
    {
        /// <summary>
        /// 本机库的链接字符串
        /// </summary>
        public string ItemConnectStr;

        /// <summary>
        /// Sale库链接字符串
        /// </summary>
        public string SaleConnectStr;

        /// <summary>
        /// 机构号
        /// </summary>
        public string BranchNo;

        /// <summary>
        /// Pos机号
        /// </summary>
        public string PosId;

        /// <summary>
        /// 门店号
        /// </summary>
        public string StoreNo;

        /// <summary>
        /// 下载类型
        /// </summary>
        public DataDownloadType Type;

        /// <summary>
        /// When true, the run only sends local records to head office and skips downloads.
        /// </summary>
        public bool OnlyUpload;

        /// <summary>
        /// 立即同步：同步窗体的线程等窗体句柄建好后再开始
        /// </summary>
        public bool SyncNow = true;
    }
}
