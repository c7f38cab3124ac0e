/*
 * Reads system settings for a branch from the local data layer into a dictionary keyed by
 * sys_var_id. GetSysVarValue rebuilds the whole dictionary on every call and then looks up one id.
 * SetSysVarValue builds on that lookup and, when the id is missing, registers it in t_system with
 * an empty value.
 */
using System.Data.SQLite;
using System.Data;
using System.Collections.Generic;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// System settings, looked up by branch and setting id.
    /// </summary>
    public class SysParamsBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 取得系统参数表设置

        /// <summary>
        /// 取得系统设置信息
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetSysParamsDic(string aBranchNo)
        {
            // 默认设置（branch_no 为空）在前，本机构的设置覆盖之
            Dictionary<string, string> rDic = new Dictionary<string, string>();
            DataTable tDT = DBManage.LocalDal.System_GetDataTable(aBranchNo, "");
            // Select with an empty filter keeps every row, sorted by branch_no ascending.
            // Assigning by key lets a later row overwrite an earlier one with the same sys_var_id.
            // A DBNull value is stored as an empty string.
            foreach (DataRow tDR in tDT.Select("", "branch_no"))
            {
                rDic[tDR["sys_var_id"].ToString()] = tDR["sys_var_value"].ToString();
            }
            return rDic;
        }

        /// <summary>
        /// 获取系统设置项目表里单个项目的值
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aSysVarId"></param>
        /// <returns></returns>
        public string GetSysVarValue(string aBranchNo, string aSysVarId, bool aFromServer)
        {
            string tValue;
            // Returns null rather than an empty string when the id is absent, which is how
            // SetSysVarValue detects a missing setting.
            if (GetSysParamsDic(aBranchNo).TryGetValue(aSysVarId, out tValue))
            {
                return tValue;
            }
            return null;
        }

        /// <summary>
        /// 设置系统设置项目表里单个项目的值
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aSysVarId"></param>
        /// <returns></returns>
        public string SetSysVarValue(string aBranchNo, string aSysVarId, bool aFromServer)
        {
            // 取得当前值（本机构优先），没有时以空值登记本机构的该项目
            string tValue = GetSysVarValue(aBranchNo, aSysVarId, aFromServer);
            if (tValue == null)
            {
                // "insert or ignore" leaves the table unchanged if the insert would conflict, and
                // a null branch is stored as an empty branch_no.
                DBManage.LocalDal.GetItemHelper().ExecuteNonQuery("insert or ignore into t_system (branch_no, sys_var_id, sys_var_value) values (@branch_no, @sys_var_id, '')",
                    new SQLiteParameter("@branch_no", aBranchNo ?? ""), new SQLiteParameter("@sys_var_id", aSysVarId));
                tValue = "";
            }
            return tValue;
        }

        #endregion

    }
}
