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
    /// (PosInit 启动时读的同一张表，保存后重启即生效)
    /// </summary>
    public static class ParameterInfo
    {
        /// <summary>类名称</summary>
        public static readonly string CLASS_NAME = "SOLRANIX.ZM.Setting.ParameterInfo";

        #region 系统参数表
        /// <summary>系统参数表</summary>
        public const string SYS_TABLE = "t_sys_system";
        /// <summary>门店编号</summary>
        public const string SYS_BRANCH_NO = "branch_no";
        /// <summary>参数编号</summary>
        public const string SYS_VAR_ID = "sys_var_id";
        /// <summary>参数名称</summary>
        public const string SYS_VAR_NAME = "sys_var_name";
        /// <summary>参数值</summary>
        public const string SYS_VAR_VALUE = "sys_var_value";
        /// <summary>参数默认值</summary>
        public const string SYS_VAR_DEFAULT = "sys_var_default";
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
            get { return PosInit.GetPosConfig("BranchNo", ""); }
        }

        /// <summary>
        /// 总部服务器地址(配置文件 [SERVER] Address)
        /// </summary>
        public static string Address_Server
        {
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
        /// 取得参数值，参数不存在时返回null
        /// </summary>
        /// <param name="aType">门店/收银机参数</param>
        /// <param name="aVarId">参数行号</param>
        public static object getSysParameter(EParameter aType, string aVarId)
        {
            return getSysParameter(GetDicKey(aType), aType, aVarId);
        }

        /// <summary>
        /// 取得参数值，参数不存在时返回null
        /// </summary>
        /// <param name="aDic">缓存分类</param>
        /// <param name="aType">门店/收银机参数</param>
        /// <param name="aVarId">参数行号</param>
        public static object getSysParameter(string aDic, EParameter aType, string aVarId)
        {
            string tSql = "select ifnull(" + SYS_VAR_VALUE + ", '') from " + SYS_TABLE
                + " where rowid = @rowid and " + SYS_BRANCH_NO + " = @branch_no";
            object rValue = GetItemHelper().GetObjValue(tSql,
                new SQLiteParameter("@rowid", Convert.ToInt64(aVarId)),
                new SQLiteParameter("@branch_no", GetOwner(aType)));
            if (rValue == null || rValue == DBNull.Value)
            {
                return null;
            }
            PosLib.getCurrentDevDataCacheIOAdpter().putSysParam(aDic, aVarId, rValue);
            return rValue;
        }

        /// <summary>
        /// 保存参数值，并放入缓存分类
        /// </summary>
        /// <param name="aDic">缓存分类</param>
        /// <param name="aType">门店/收银机参数</param>
        /// <param name="aVarId">参数行号</param>
        /// <param name="aValue">参数值</param>
        public static void setSysParameter(string aDic, EParameter aType, string aVarId, string aValue)
        {
            string tSql = "update " + SYS_TABLE + " set " + SYS_VAR_VALUE + " = @value"
                + " where rowid = @rowid and " + SYS_BRANCH_NO + " = @branch_no";
            int tCount = GetItemHelper().ExecuteNonQuery(tSql,
                new SQLiteParameter("@value", aValue),
                new SQLiteParameter("@rowid", Convert.ToInt64(aVarId)),
                new SQLiteParameter("@branch_no", GetOwner(aType)));
            if (tCount == 0)
            {
                LhLog.Warning(LogType.CommonLog, CLASS_NAME, "参数不存在:" + aVarId);
                return;
            }
            PosLib.getCurrentDevDataCacheIOAdpter().putSysParam(aDic, aVarId, aValue);
        }

        /// <summary>
        /// 保存参数值
        /// </summary>
        /// <param name="aType">门店/收银机参数</param>
        /// <param name="aVarId">参数行号</param>
        /// <param name="aValue">参数值</param>
        public static void setSysParameter(EParameter aType, string aVarId, string aValue)
        {
            setSysParameter(GetDicKey(aType), aType, aVarId, aValue);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 参数归属：门店参数属于本门店，收银机参数属于本收银机
        /// </summary>
        private static string GetOwner(EParameter aType)
        {
            return (aType == EParameter.Pos) ? Config.POS_ID : Default_Branch;
        }

        /// <summary>
        /// 参数的缓存分类
        /// </summary>
        private static string GetDicKey(EParameter aType)
        {
            return (aType == EParameter.Pos) ? Config.POS_PARM_DIC_KEY : Config.BRANCH_PARM_DIC_KEY;
        }

        /// <summary>
        /// 商品库(系统参数表所在的库)
        /// </summary>
        internal static SqliteHelper GetItemHelper()
        {
            return DBManage.LocalDal.GetItemHelper();
        }
        #endregion
    }
}
