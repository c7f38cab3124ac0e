/*
 * Copies head office tables into a local SQLite database, either as a full reload or incrementally
 * past a stored change point. Initial reads the local change point from the breakpoint table in
 * the sale database and the head office maximum, and stores both on the parameter's Result.
 * IsIncDownload, the query builders and the row writers all read that Result. UpdateSqlite picks
 * the mode: a full reload empties and refills the table in one transaction, while an incremental
 * run replaces rows by key. Both modes then record the head office maximum as the new change
 * point. Initial also sets the breakpoint table field, so it must run before UpLoadBreakpoint on
 * the same instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;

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

		/// <summary>
		/// 断点表所在的本地销售库
		/// </summary>
		private SqliteHelper breakHelper;

		/// <summary>
		/// 本次下载所用的断点表
		/// </summary>
		private string breakpointTable;
		
		public DataDownloadBLL(string strLocalConn) {
			CLASS_NAME = "DataDownloadBLL";
			// Downloaded rows are written through this helper, on the database named by the
			// caller's connection string.
			sqliteHelper = new SqliteHelper(strLocalConn, SqliteDataBaseType.File);
			// Change points are kept in the local sale database, not in the database the rows go
			// to, so a second helper is opened there.
			breakHelper = new SqliteHelper(DBManage.GetLocalSaleHelperStr(), SqliteDataBaseType.File);
		}
		
		//检查下载数据的增量数量
		public bool CheckIncUpdate(DataDownloadParm aTransParm, out long aChangeRowCount){
			// The out count is set to zero before returning, so a caller always reads a defined
			// value.
			aChangeRowCount = 0L;
			// Initial also queries head office for the maximum change point, so a failure there
			// lands in the catch as well.
			try {
				DataSyncResultParam tResult = Initial(aTransParm);
				// In incremental mode the count covers only rows past the local change point. For
				// example, with a stored value of 1000 it counts rows whose break column is above
				// 1000. Otherwise it counts the whole table.
				string tSql = "select count(*) from " + aTransParm.TableName;
				List<SqlParameter> tParams = new List<SqlParameter>();
				if (IsIncDownload(aTransParm)) {
					tSql += CreateIncSql(aTransParm.BreakColName);
					tParams.Add(new SqlParameter("@break_value", tResult.LocalBreakFlowNo));
				}
				aChangeRowCount = Convert.ToInt64(DBManage.ServerDal.GetObjValue(tSql, tParams.ToArray()));
				return true;
			}
			catch (Exception ex) {
				// The error is logged and false is returned, and the caller skips the table;
				// aChangeRowCount stays at zero.
				LhLog.Error(LogType.CommonLog, CLASS_NAME, "CheckIncUpdate " + aTransParm.TableName, ex);
				return false;
			}
		}

		//初始化
        private DataSyncResultParam Initial(DataDownloadParm aTransParm) {
			// LocalBreakFlowNo starts at -1, meaning no stored change point. Tables without a
			// break column keep -1, and their LastBreakFlowNo stays at the default of zero.
			DataSyncResultParam rResult = new DataSyncResultParam();
			rResult.LocalBreakFlowNo = -1L;
			if (!string.IsNullOrEmpty(aTransParm.BreakColName)) {
				// This field is what UpLoadBreakpoint later writes to; it holds the breakpoint
				// table of the most recent Initial call.
				breakpointTable = aTransParm.TableBreakpointName;
				object tLocal = breakHelper.GetObjValue("select break_point from " + aTransParm.TableBreakpointName
					+ " where table_name = @table_name", new SQLiteParameter("@table_name", aTransParm.TableName));
				// A missing row or a NULL value leaves -1, and IsIncDownload then turns the run
				// into a full download.
				if (tLocal != null && tLocal != DBNull.Value) {
					rResult.LocalBreakFlowNo = Convert.ToInt64(tLocal);
				}
				// A caller-supplied SelectMaxBreakSql replaces the default max query on the same
				// table.
				string tMaxSql = aTransParm.SelectMaxBreakSql ?? ("select max(" + aTransParm.BreakColName + ") from " + aTransParm.TableName);
				// GetMaxBreakValue returns "0" for an empty server table, so LastBreakFlowNo is 0
				// in that case.
				rResult.LastBreakFlowNo = Convert.ToInt64(GetMaxBreakValue(tMaxSql));
			}
			// The result is stored on the parameter so later calls with the same object can read
			// it without querying again.
			aTransParm.Result = rResult;
			return rResult;
		}

		/// <summary>
		/// 本次是否按断点增量下载
		/// </summary>
		private bool IsIncDownload(DataDownloadParm aTransParm) {
			// All conditions must hold. For example, with break column modify_no, both full flags
			// false and a local value of 1000, the run is incremental. With a local value of -1,
			// or with IsAllDownload set, it is a full reload.
			return !string.IsNullOrEmpty(aTransParm.BreakColName) && !aTransParm.IsAllDownload && !aTransParm.ForceAllDownload
				&& aTransParm.Result != null && aTransParm.Result.LocalBreakFlowNo >= 0;
		}
		
		//生成带增量的SQL
        private string CreateIncSql(string aBreakColName) {return " where " + aBreakColName + " > @break_value";}
		
        /// <summary>
        /// Entry point for downloading one table described by the parameter object; the result
        /// reports rows and change points.
        /// </summary>
        public DataSyncResultParam DownLoadData(DataDownloadParm aTransParm) {
			// A Result already set by CheckIncUpdate or LocalSwitchDownLoadData is reused, so the
			// change points are not queried again.
			DataSyncResultParam rResult = aTransParm.Result ?? Initial(aTransParm);
			string tSql = GetDownLoadSql(aTransParm);
			// This is the same test GetDownLoadSql uses, so @break_value is passed exactly when
			// the query contains it.
			rResult.RetData = IsIncDownload(aTransParm)
				? DBManage.ServerDal.GetDataTable(tSql, new SqlParameter("@break_value", rResult.LocalBreakFlowNo))
				: DBManage.ServerDal.GetDataTable(tSql);
			rResult.RowCount = rResult.RetData.Rows.Count;
			return rResult;
		}
		
        private string GenerateInsertValueString(string aTableName, List<string> aCols) {
			return "insert or replace into " + aTableName + " (" + GetInsertString(aCols) + ") values (@" + string.Join(", @", aCols) + ")";
		}
		
		//full down data
        private DataSyncResultParam LocalFullDownLoadData(DataDownloadParm aTransParm) {
			// Creating the table needs the downloaded column types, so this must follow
			// DownLoadData.
			DataSyncResultParam rResult = DownLoadData(aTransParm);
			CreateSqliteOfModel(aTransParm);
			// The delete shares the insert transaction, so an empty result still clears the local
			// table, and the null parameter entry pairs with this delete.
			List<string> tSqls = new List<string> { "delete from " + aTransParm.TableName };
			List<SQLiteParameter[]> tParams = new List<SQLiteParameter[]> { null };
			AddInsertRows(aTransParm, rResult.RetData, tSqls, tParams);
			sqliteHelper.ExecuteSqlTran(tSqls, tParams);
			if (!string.IsNullOrEmpty(aTransParm.BreakColName)) {
				// After a full reload the head office maximum becomes the local change point, so
				// the next run can be incremental.
				UpLoadBreakpoint(aTransParm.TableName, aTransParm.BreakColName, rResult.LastBreakFlowNo);
			}
			return rResult;
		}

		/// <summary>
		/// 把下载的行加到插入语句列表（只取本地表也有的字段）
		/// </summary>
		private void AddInsertRows(DataDownloadParm aTransParm, DataTable aData, List<string> aSqls, List<SQLiteParameter[]> aParams) {
			List<string> tLocalCols = new List<string>();
			List<string> tKeys = new List<string>();
			foreach (DataRow tRow in sqliteHelper.GetDataTable("pragma table_info(" + aTransParm.TableName + ")").Rows) {
				// Names are lowercased so matching against downloaded columns ignores case, while
				// the key names keep their original case.
				tLocalCols.Add(tRow["name"].ToString().ToLower());
				if (Convert.ToInt32(tRow["pk"]) > 0) {
					tKeys.Add(tRow["name"].ToString());
				}
			}
			if (aTransParm.ListKeyName != null && aTransParm.ListKeyName.Count > 0) {
				// Keys given by the caller replace those found in the local schema.
				tKeys = aTransParm.ListKeyName;
			}
			List<string> tCols = new List<string>();
			foreach (DataColumn tCol in aData.Columns) {
				// Downloaded columns with no local counterpart are dropped; the server spelling is
				// kept for the parameter names.
				if (tLocalCols.Contains(tCol.ColumnName.ToLower())) {
					tCols.Add(tCol.ColumnName);
				}
			}
			if (tCols.Count == 0) {
				// With no shared columns nothing is added, so a full reload then only runs its
				// delete.
				return;
			}
			string tInsertSql = GenerateInsertValueString(aTransParm.TableName, tCols);
			foreach (DataRow tRow in aData.Rows) {
				// In incremental mode each row is first deleted by key, so a changed row replaces
				// its old copy even when the local table declares no unique key. Each key column
				// must exist in the downloaded data, or the row indexer throws.
				if (IsIncDownload(aTransParm) && tKeys.Count > 0) {
					List<SQLiteParameter> tKeyParams = new List<SQLiteParameter>();
					List<string> tWhere = new List<string>();
					foreach (string tKey in tKeys) {
						// For key item_no this builds "item_no = @item_no", and multiple keys are
						// joined with "and".
						tWhere.Add(tKey + " = @" + tKey);
						tKeyParams.Add(new SQLiteParameter("@" + tKey, tRow[tKey]));
					}
					aSqls.Add("delete from " + aTransParm.TableName + " where " + string.Join(" and ", tWhere));
					aParams.Add(tKeyParams.ToArray());
				}
				SQLiteParameter[] tRowParams = new SQLiteParameter[tCols.Count];
				for (int i = 0; i < tCols.Count; i++) {
					tRowParams[i] = new SQLiteParameter("@" + tCols[i], tRow[tCols[i]]);
				}
				aSqls.Add(tInsertSql);
				aParams.Add(tRowParams);
			}
		}

		/// <summary>
		/// 断点更新SQL
		/// </summary>
		private string GetBreakpointSql(string aBreakpointTable) {
			// Initial reads this row back by table_name. The replace acts on conflicts with the
			// breakpoint table's own keys.
			return "insert or replace into " + aBreakpointTable + " (table_name, break_point, oper_date) values (@table_name, @break_point, @oper_date)";
		}

		private SQLiteParameter[] GetBreakpointParams(string aTableName, long aBreakValue) {
			// The break point is written as text and turned back into a long by Convert.ToInt64 in
			// Initial. oper_date is local time.
			return new SQLiteParameter[] {
				new SQLiteParameter("@table_name", aTableName),
				new SQLiteParameter("@break_point", aBreakValue.ToString()),
				new SQLiteParameter("@oper_date", DateTime.Now)
			};
		}
		
		//获取下载数据的SQL
        private string GetDownLoadSql(DataDownloadParm aTransParm) {
			if (IsIncDownload(aTransParm)) {
				// A custom SelectIncSql must contain @break_value, because DownLoadData always
				// passes it in this mode. With no ColNames the query selects "*".
				return aTransParm.SelectIncSql ?? ("select " + (aTransParm.ColNames ?? "*") + " from " + aTransParm.TableName + CreateIncSql(aTransParm.BreakColName));
			}
			return aTransParm.SelectAllSql ?? ("select " + (aTransParm.ColNames ?? "*") + " from " + aTransParm.TableName);
		}
		
		//生成数据插入的SQL
        private string GetInsertString(List<string> aCols) {return string.Join(", ", aCols);}
		
        /// <summary>
        /// Reads the highest change point value for the given table or query.
        /// </summary>
        private string GetMaxBreakValue(string aSql) {
			// The value comes back as a string and Initial converts it, so the query must return a
			// numeric value.
			object tValue = DBManage.ServerDal.GetObjValue(aSql);
			return tValue == null || tValue == DBNull.Value ? "0" : tValue.ToString();
		}
		
		//生成Model
        private string CreateSqliteOfModel(DataDownloadParm aTransParm) {
			List<string> tCols = new List<string>();
			// The column types come from the downloaded data, so Result.RetData must already be
			// set.
			foreach (DataColumn tCol in aTransParm.Result.RetData.Columns) {
				Type tType = tCol.DataType;
				// For example, int and bool map to integer, decimal to numeric, DateTime to
				// datetime, and string or any other type to varchar.
				string tSqliteType = tType == typeof(int) || tType == typeof(long) || tType == typeof(short) || tType == typeof(bool) ? "integer"
					: tType == typeof(decimal) || tType == typeof(double) || tType == typeof(float) ? "numeric"
					: tType == typeof(DateTime) ? "datetime" : "varchar";
				tCols.Add(tCol.ColumnName + " " + tSqliteType);
			}
			// An existing local table keeps its own schema. A table created here has no primary
			// key, so incremental key deletes then depend on ListKeyName.
			string rSql = "create table if not exists " + aTransParm.TableName + " (" + string.Join(", ", tCols) + ")";
			sqliteHelper.ExecuteNonQuery(rSql);
			return rSql;
		}
		
        /// <summary>
        /// Downloads only rows past the stored change point instead of reloading the whole table.
        /// </summary>
        private DataSyncResultParam LocalIncDownLoadData(DataDownloadParm aTransParm) {
			DataSyncResultParam rResult = DownLoadData(aTransParm);
			List<string> tSqls = new List<string>();
			List<SQLiteParameter[]> tParams = new List<SQLiteParameter[]>();
			AddInsertRows(aTransParm, rResult.RetData, tSqls, tParams);
			sqliteHelper.ExecuteSqlTran(tSqls, tParams);
			// The new change point is the head office maximum read in Initial, not the largest
			// value in the rows just written.
			UpLoadBreakpoint(aTransParm.TableName, aTransParm.BreakColName, rResult.LastBreakFlowNo);
			return rResult;
		}
		
        private DataSyncResultParam LocalSwitchDownLoadData(DataDownloadParm aTransParm) {
			// Initial runs again here, replacing any Result left by CheckIncUpdate with fresh
			// change points.
			DataSyncResultParam rResult = Initial(aTransParm);
			if (!IsIncDownload(aTransParm)) {
				return LocalFullDownLoadData(aTransParm);
			}
			// With local 1000 and head office 1200 this fetches rows above 1000. With equal values
			// nothing is downloaded.
			if (rResult.LastBreakFlowNo > rResult.LocalBreakFlowNo) {
				return LocalIncDownLoadData(aTransParm);
			}
			// Here RetData stays null and the row count is zero.
			rResult.RowCount = 0;
			return rResult;
		}
		
		//更新断点
        private bool UpLoadBreakpoint(string aTableName, string aBreakColName, long aBreakValue) {
			LhLog.Info(LogType.CommonLog, CLASS_NAME, "breakpoint " + aTableName + "." + aBreakColName + " = " + aBreakValue);
			// This writes to the breakpoint table remembered by the last Initial call, and returns
			// true when a row was affected.
			return breakHelper.ExecuteNonQuery(GetBreakpointSql(breakpointTable), GetBreakpointParams(aTableName, aBreakValue)) > 0;
		}
		
		//更新数据到本地数据库中
		//第一次为全更新或增量更新
		//第二次至接下来的为增量更新
		public DataSyncResultParam UpdateSqlite(DataDownloadParm aTransParm) {
			// The whole table is handled in one pass, so the result is marked as the last one for
			// this table.
			DataSyncResultParam rResult = LocalSwitchDownLoadData(aTransParm);
			rResult.IsLastTime = true;
			aTransParm.Result = rResult;
			return rResult;
		}
	}
}
