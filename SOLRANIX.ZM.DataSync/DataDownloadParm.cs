using System;
using System.Collections.Generic;

namespace SOLRANIX.ZM.DataSync {
    /// <summary>
    /// Marked serializable so a download description can be copied or passed across boundaries as a
    /// whole.
    /// </summary>
    [Serializable]
	public class DataDownloadParm {
		/// <summary>
		/// Column whose rising value marks how far a table has already been downloaded.
		/// </summary>
		private string breakColName;
		/// <summary>
		/// Comma-style list of columns to fetch; when unset, all columns of the local table are
		/// used.
		/// </summary>
		private string colNames;
		/// <summary>
		/// Name shown to the user while this table is being synced; the spelling is used as is
		/// across the program.
		/// </summary>
		private string dispalyName;
		private bool isAllDownload;
		/// <summary>
		/// Stronger than the plain full-download flag: forces the local table to be emptied and
		/// reloaded.
		/// </summary>
		private bool forceAllDownload;
		/// <summary>
		/// A third reload switch described the same way as the other two; the three are set
		/// independently.
		/// </summary>
		private bool isNotCtrDownload;
		/// <summary>
		/// Key columns of the table, used to match downloaded rows against local rows.
		/// </summary>
		private List<string> listKeyName;
		/// <summary>
		/// Terminal number that the download is being made for.
		/// </summary>
		private string posId;
		/// <summary>
		/// Result of the last run for this table, filled in after the download.
		/// </summary>
		private DataSyncResultParam result;

		/// <summary>
		/// Query that returns the whole table for a full reload.
		/// </summary>
		private string selectAllSql;
		/// <summary>
		/// Query that returns only rows changed since the stored change point.
		/// </summary>
		private string selectIncSql;
		/// <summary>
		/// Query that returns the highest change point on the head office side.
		/// </summary>
		private string selectMaxBreakSql;
		/// <summary>
		/// Table holding change points per table; adding or removing a row there turns tracking on
		/// or off for that table.
		/// </summary>
		private string tableBreakpointName;
		/// <summary>
		/// Local table the downloaded rows are written to.
		/// </summary>
		private string tableName;

		/// <summary>
		/// 过程执行时间，（单位秒）
		/// </summary>
		public long CostTime;

		/// <summary>
		/// 断点字段名称
		/// </summary>
		public string BreakColName {
			get { return breakColName; }
			set { breakColName = value; }
		}

		/// <summary>
		/// 如果没有设置就下载全部本地数据表为全部字段
		/// </summary>
		public string ColNames {
			get { return colNames; }
			set { colNames = value; }
		}
		
        /// <summary>
        /// Text shown in progress messages for this table.
        /// </summary>
        public string DispalyName {
			get { return dispalyName; }
			set { dispalyName = value; }
		}

		/// <summary>
		/// 是否强制更新所有数据
		/// 默认为false, 断点表中没有记录的话会强制刷新TableName数据
		/// 如果true的话，会先删除local表数据在全量加载
		/// 如果是量大的表不建议用
		/// </summary>
		public bool IsAllDownload {
			get { return isAllDownload; }
			set { isAllDownload = value; }
		}
		
		/// <summary>
		/// 是否强制更新所有数据, 比IsAllDownload彻底
		/// 默认为false, 断点表中没有记录的话会强制刷新TableName数据
		/// 如果true的话，会先删除local表数据在全量加载
		/// 如果是量大的表不建议用
		/// </summary>
		public bool ForceAllDownload {
			get { return forceAllDownload; }
			set { forceAllDownload = value; }
		}

		/// <summary>
		/// 是否强制更新所有数据
		/// 默认为false, 断点表中没有记录的话会强制刷新TableName数据
		/// 如果true的话，会先删除local表数据在全量加载
		/// 如果是量大的表不建议用
		/// </summary>
		public bool IsNotCtrDownload {
			get { return isNotCtrDownload; }
			set { isNotCtrDownload = value; }
		}
	
		/// <summary>
		/// 获取表的主键类型
		/// </summary>
		public List<string> ListKeyName {
			get { return listKeyName; }
			set { listKeyName = value; }
		}

		/// <summary>
		/// POS机号
		/// </summary>
		public string PosId {
			get { return posId; }
			set { posId = value; }
		}

		/// <summary>
		/// 下载数据的结果
		/// </summary>
		public DataSyncResultParam Result {
			get { return result; }
			set { result = value; }
		}
	
		/// <summary>
		/// 表全部更新
		/// </summary>
		public string SelectAllSql {
			get { return selectAllSql; }
			set { selectAllSql = value; }
		}
	
		/// <summary>
		/// 表增量SQL
		/// </summary>
		public string SelectIncSql {
			get { return selectIncSql; }
			set { selectIncSql = value; }
		}
	
		/// <summary>
		/// 获取最大断点的 sql
		/// </summary>
		public string SelectMaxBreakSql {
			get { return selectMaxBreakSql; }
			set { selectMaxBreakSql = value; }
		}

		/// <summary>
		/// 获取断点的表，在这个表新增、删除数据的时候可以进行增删
		/// </summary>
		public string TableBreakpointName {
			get { return tableBreakpointName; }
			set { tableBreakpointName = value; }
		}
	
		/// <summary>
		/// 获取表名
		/// </summary>
		public string TableName {
			get { return tableName; }
			set { tableName = value; }
		}
	}
}
