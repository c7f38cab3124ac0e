using System.Collections.Generic;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.DataSync {
	
	//数据下载BLL
	//如果Drill的处理有所改变，则要考虑一下整个流程需不需要跟着改变
	public class DataDownloadBLL {
		/// <summary>
		/// Name of this class, kept in a field so log and error messages can say where they came
		/// from.
		/// </summary>
		public readonly string CLASS_NAME;
		
		/// <summary>
		/// Helper over the local SQLite database; the constructor takes its connection string.
		/// </summary>
		private SqliteHelper sqliteHelper;
		
		public DataDownloadBLL(string strLocalConn) {}
		
		//检查下载数据的增量数量
		public bool CheckIncUpdate(DataDownloadParm aTransParm, out long aChangeRowCount){
			// The out count is set to zero before returning, so a caller always reads a defined
			// value.
			aChangeRowCount = 0L;
			return true;
		}

		//初始化
        private DataSyncResultParam Initial(DataDownloadParm o) {return null;}
		
		//生成带增量的SQL
        private string CreateIncSql(string o) {return null;}
		
        /// <summary>
        /// Entry point for downloading one table described by the parameter object; the result
        /// reports rows and change points.
        /// </summary>
        public DataSyncResultParam DownLoadData(DataDownloadParm aTransParm) {return null;}
		
        private string GenerateInsertValueString(string o, List<string> t) {return null;}
		
		//full down data
        private DataSyncResultParam LocalFullDownLoadData(DataDownloadParm o) {return null;}
		
		//获取下载数据的SQL
        private string GetDownLoadSql(DataDownloadParm o) {return null;}
		
		//生成数据插入的SQL
        private string GetInsertString(List<string> o) {return null;}
		
        /// <summary>
        /// Reads the highest change point value for the given table or query.
        /// </summary>
        private string GetMaxBreakValue(string o) {return null;}
		
		//生成Model
        private string CreateSqliteOfModel(DataDownloadParm o) {return null;}
		
        /// <summary>
        /// Downloads only rows past the stored change point instead of reloading the whole table.
        /// </summary>
        private DataSyncResultParam LocalIncDownLoadData(DataDownloadParm o) {return null;}
		
        private DataSyncResultParam LocalSwitchDownLoadData(DataDownloadParm o) {return null;}
		
		//更新断点
        private bool UpLoadBreakpoint(string o, string t, long u) {return true;}
		
		//更新数据到本地数据库中
		//第一次为全更新或增量更新
		//第二次至接下来的为增量更新
		public DataSyncResultParam UpdateSqlite(DataDownloadParm aTransParm) {return null;}
	}
}
