/*
 * Holds the outcome of one sync step for a table: the downloaded rows as a DataTable, row, index
 * and run counters, a last-run flag, and two batch numbers, the final one from Drill and the local
 * maximum. DataDownloadParm and DataUploadParm each carry one through their Result property, and
 * the Serializable mark lets serializers carry its fields, including the DataTable.
 */
using System;
using System.Data;

namespace SOLRANIX.ZM.DataSync {
    /// <summary>
    /// 工具返回结果
    /// </summary>
    [Serializable]
    public class DataSyncResultParam {
        private int curIndex;
        private int everCount;
        private bool isLastTime;
        private long lastBreakFlowNo;
        private long localBreakFlowNo;
        /// <summary>
        /// Null until assigned, and the setter keeps the given DataTable reference rather than
        /// copying its rows.
        /// </summary>
        private DataTable retData;
        /// <summary>
        /// No setter checks ranges, so RowCount, CurIndex and EverCount accept any int, negatives
        /// included.
        /// </summary>
        private int rowCount;
        
        /// <summary>
        /// 当前记录的索引位置
        /// </summary>
        public int CurIndex {
            get { return curIndex; }
            set { curIndex = value; }
        }

        /// <summary>
        /// 一共执行次数
        /// </summary>
        public int EverCount {
            get { return everCount; }
            set { everCount = value; }
        }

        /// <summary>
        /// 是否是本表最后一次执行
        /// </summary>
        public bool IsLastTime {
            get { return isLastTime; }
            set { isLastTime = value; }
        }

        /// <summary>
        /// 获取Drill上的最终批号
        /// </summary>
        public long LastBreakFlowNo {
            get { return lastBreakFlowNo; }
            set { lastBreakFlowNo = value; }
        }

        /// <summary>
        /// 获取本地最大批号
        /// </summary>
        public long LocalBreakFlowNo {
            get { return localBreakFlowNo; }
            set { localBreakFlowNo = value; }
        }
	
        /// <summary>
        /// 下载回来的数据
        /// </summary>
        public DataTable RetData {
            get { return retData; }
            set { retData = value; }
        }

        /// <summary>
        /// 本次执行行数
        /// </summary>
        public int RowCount {
            get { return rowCount; }
            set { rowCount = value; }
        }
    }
}
