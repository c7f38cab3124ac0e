/*
 * Reads and writes per-store parameter values in the local SQLite table t_system, and mirrors each
 * value into the device data cache. A parameter is addressed by the rowid of its definition row.
 * The subquery SQL_VAR_ID turns that rowid into a sys_var_id, and the store's own row with that id
 * holds the value. The store always comes from Default_Branch, so every call works on the store
 * named in the POS configuration. Values that are read, inserted or updated go into the cache
 * under POS or BRANCH, either chosen from the parameter type or passed in.
 */
using System;
using System.Data.SQLite;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.POS;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 参数信息：门店、服务地址，以及本地系统参数表里参数值的读写
    /// (PosInit 启动时读的同一张表，保存后重启即生效)。
    /// 参数按门店保存；参数编号是参数定义行(默认值行，没有默认值时是本门店的行)的行号
    /// </summary>
    public static class ParameterInfo
    {
        /// <summary>类名称</summary>
        public static readonly string CLASS_NAME = "SOLRANIX.ZM.Setting.ParameterInfo";

        #region 系统参数表
        /// <summary>系统参数表(门店编号为空的行是所有门店的默认值)</summary>
        public const string SYS_TABLE = "t_system";
        /// <summary>门店编号</summary>
        public const string SYS_BRANCH_NO = "branch_no";
        /// <summary>参数编号</summary>
        public const string SYS_VAR_ID = "sys_var_id";
        /// <summary>参数名称</summary>
        public const string SYS_VAR_NAME = "sys_var_name";
        /// <summary>参数值</summary>
        public const string SYS_VAR_VALUE = "sys_var_value";
        /// <summary>参数说明</summary>
        public const string SYS_VAR_DESC = "sys_var_desc";
        /// <summary>参数定义行的参数编号</summary>
        private const string SQL_VAR_ID = "select " + SYS_VAR_ID + " from " + SYS_TABLE + " where rowid = @rowid";
        #endregion

        #region 配置
        /// <summary>
        /// 注册信息文件
        /// </summary>
        public const string APP_CONTROL_CONFIG = "./Config/AppControl.xml";

        /// <summary>
        /// 本收银机所属门店(配置文件 [POS] BranchNo)
        /// </summary>
        public static string Default_Branch
        {
            // Read on every access, giving an empty string when BranchNo is not set.
            get { return PosInit.GetPosConfig("BranchNo", ""); }
        }

        /// <summary>
        /// 总部服务器地址(配置文件 [SERVER] Address)
        /// </summary>
        public static string Address_Server
        {
            // Falls back to a local address when the configuration has none.
            get { return PosInit.GetPosConfig("SERVER", "Address", "127.0.0.1"); }
        }

        /// <summary>
        /// 收银机注册服务地址(配置文件 [SERVER] POSService)
        /// </summary>
        public static string Address_POSService
        {
            get { return PosInit.GetPosConfig("SERVER", "POSService", "http://127.0.0.1:18091/posreg"); }
        }
        #endregion

        #region 参数值读写
        /// <summary>
        /// 取得本门店的参数值，本门店没有这个参数时返回null
        /// </summary>
        /// <param name="aType">门店/收银机参数</param>
        /// <param name="aVarId">参数编号(参数定义行的行号)</param>
        public static object getSysParameter(EParameter aType, string aVarId)
        {
            // Picks the cache category from aType before delegating.
            return getSysParameter(GetDicKey(aType), aType, aVarId);
        }

        /// <summary>
        /// 取得本门店的参数值，本门店没有这个参数时返回null
        /// </summary>
        /// <param name="aDic">缓存分类</param>
        /// <param name="aType">门店/收银机参数</param>
        /// <param name="aVarId">参数编号(参数定义行的行号)</param>
        public static object getSysParameter(string aDic, EParameter aType, string aVarId)
        {
            // ifnull turns a stored NULL into '', so a matching row always yields a string. For
            // example, aVarId "12" looks up the sys_var_id of rowid 12 and then this store's row
            // with that id.
            string tSql = "select ifnull(" + SYS_VAR_VALUE + ", '') from " + SYS_TABLE
                + " where " + SYS_BRANCH_NO + " = @branch_no and " + SYS_VAR_ID + " = (" + SQL_VAR_ID + ")";
            // Convert.ToInt64 throws on a non-numeric aVarId, and a null aVarId becomes rowid 0.
            object rValue = GetItemHelper().GetObjValue(tSql,
                new SQLiteParameter("@branch_no", Default_Branch),
                new SQLiteParameter("@rowid", Convert.ToInt64(aVarId)));
            // A null or DBNull result is returned as null and is not cached.
            if (rValue == null || rValue == DBNull.Value)
            {
                return null;
            }
            // Each value found refreshes the cache entry for aVarId.
            PosLib.getCurrentDevDataCacheIOAdpter().putSysParam(aDic, aVarId, rValue);
            return rValue;
        }

        /// <summary>
        /// 本门店新加参数(名称、说明取自参数定义行)，并放入缓存分类；空值不加
        /// </summary>
        /// <param name="aDic">缓存分类</param>
        /// <param name="aType">门店/收银机参数</param>
        /// <param name="aVarId">参数编号(参数定义行的行号)</param>
        /// <param name="aValue">参数值</param>
        public static void setSysParameter(string aDic, EParameter aType, string aVarId, string aValue)
        {
            //本门店没有设的参数在设置窗体上是空的，空值不加行，默认值照旧有效
            if (string.IsNullOrEmpty(aValue))
            {
                return;
            }
            // The insert-select copies sys_var_id, name and description from the definition row
            // and supplies only the store and the value; if no row has that rowid, nothing is
            // inserted.
            string tSql = "insert into " + SYS_TABLE + " (" + SYS_BRANCH_NO + ", " + SYS_VAR_ID + ", " + SYS_VAR_NAME + ", "
                + SYS_VAR_VALUE + ", " + SYS_VAR_DESC + ") select @branch_no, " + SYS_VAR_ID + ", " + SYS_VAR_NAME
                + ", @value, " + SYS_VAR_DESC + " from " + SYS_TABLE + " where rowid = @rowid";
            GetItemHelper().ExecuteNonQuery(tSql,
                new SQLiteParameter("@branch_no", Default_Branch),
                new SQLiteParameter("@value", aValue),
                new SQLiteParameter("@rowid", Convert.ToInt64(aVarId)));
            // The cache is set after the insert, under the category passed in.
            PosLib.getCurrentDevDataCacheIOAdpter().putSysParam(aDic, aVarId, aValue);
        }

        /// <summary>
        /// 修改本门店的参数值
        /// </summary>
        /// <param name="aType">门店/收银机参数</param>
        /// <param name="aVarId">参数编号(参数定义行的行号)</param>
        /// <param name="aValue">参数值</param>
        public static void setSysParameter(EParameter aType, string aVarId, string aValue)
        {
            // Changes only a row this store already has; when there is none, no row is affected.
            string tSql = "update " + SYS_TABLE + " set " + SYS_VAR_VALUE + " = @value"
                + " where " + SYS_BRANCH_NO + " = @branch_no and " + SYS_VAR_ID + " = (" + SQL_VAR_ID + ")";
            GetItemHelper().ExecuteNonQuery(tSql,
                new SQLiteParameter("@value", aValue),
                new SQLiteParameter("@branch_no", Default_Branch),
                new SQLiteParameter("@rowid", Convert.ToInt64(aVarId)));
            // The cache receives the new value whether or not a row changed.
            PosLib.getCurrentDevDataCacheIOAdpter().putSysParam(GetDicKey(aType), aVarId, aValue);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 参数的缓存分类
        /// </summary>
        private static string GetDicKey(EParameter aType)
        {
            // Any type other than Pos maps to the branch category.
            return (aType == EParameter.Pos) ? Config.POS_PARM_DIC_KEY : Config.BRANCH_PARM_DIC_KEY;
        }

        /// <summary>
        /// 商品库(系统参数表所在的库)
        /// </summary>
        internal static SqliteHelper GetItemHelper()
        {
            // The parameter table lives in the local item database.
            return DBManage.LocalDal.GetItemHelper();
        }
        #endregion
    }
}
