/*
 * Holds the settings module's shared objects as static singletons: a parameter cache, a device
 * config, a form design map, an HTTP helper, an error-result factory and a run-mode check, all
 * created once when the class is first used. Callers reach them through the static fields or the
 * getter methods. getQueryEngine is the exception: it builds a new QueryEngine on every call.
 * getCurrentZmDataService always yields null.
 */
using System;
using System.Collections.Generic;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.State;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 设置模块的公用对象：参数缓存、查询、HTTP 请求、错误结果、运行模式
    /// </summary>
    public static class PosLib
    {
        #region 变量
        /// <summary>参数缓存</summary>
        private static readonly DevDataCacheIOAdpter mDevDataCache = new DevDataCacheIOAdpter();
        #endregion

        #region 属性
        /// <summary>
        /// 收银机配置：SyncBillNotice=Y 时资料修改后提示同步(本机不提示)
        /// </summary>
        public static readonly DevConfig DEV_CONFIG = new DevConfig();

        /// <summary>
        /// 已载入的窗体设计(本机没有窗体设计，请求数据不加密)
        /// </summary>
        public static readonly Dictionary<string, object> FormDesignMap = new Dictionary<string, object>();

        /// <summary>HTTP 请求</summary>
        public static readonly WebRequestUtil WebRequest = new WebRequestUtil();

        /// <summary>错误结果</summary>
        public static readonly ErrResult ErrObj = new ErrResult();

        /// <summary>运行模式</summary>
        public static readonly RunMode AppMode = new RunMode();
        #endregion

        #region 公共方法
        /// <summary>
        /// 参数缓存
        /// </summary>
        public static DevDataCacheIOAdpter getCurrentDevDataCacheIOAdpter()
        {
            // Returns the same cache instance every time, so values put by one caller are seen by
            // all others for the life of the process.
            return mDevDataCache;
        }

        /// <summary>
        /// 查询：本地库(true)或总部库(false)
        /// </summary>
        public static QueryEngine getQueryEngine(bool aIsLocal)
        {
            // A new engine per call is cheap because QueryEngine keeps only this flag. True reads
            // through the local SQLite helper, false opens the headquarters SQL Server connection.
            return new QueryEngine(aIsLocal);
        }

        /// <summary>
        /// 当前的数据服务(本机的数据同步由 DataSyncManage 做，没有数据服务时为null)
        /// </summary>
        public static IZmDataService getCurrentZmDataService()
        {
            // Always null, so every caller must test the result before calling getDataSyncAdpter
            // on it.
            return null;
        }
        #endregion

        #region 内部类
        /// <summary>
        /// 参数缓存：缓存分类 + 参数编号 → 值
        /// </summary>
        public class DevDataCacheIOAdpter
        {
            /// <summary>
            /// Keys are the category and parameter id joined with a dot. Entries stay until the
            /// process ends, since nothing here ever removes one.
            /// </summary>
            private readonly Dictionary<string, object> mCache = new Dictionary<string, object>();

            /// <summary>取得缓存的参数值，没有时返回 aDefault</summary>
            public object getSysParam(string aDic, string aVarId, object aDefault)
            {
                object rValue;
                // Example: getSysParam("POS", "Tax", 0) looks up "POS.Tax" and returns 0 if it was
                // never put. A stored null is returned as null, not replaced by the default.
                return mCache.TryGetValue(aDic + "." + aVarId, out rValue) ? rValue : aDefault;
            }

            /// <summary>缓存参数值</summary>
            public void putSysParam(string aDic, string aVarId, object aValue)
            {
                // Overwrites any earlier value for the same key. Because the parts are joined with
                // a dot, ("a.b", "c") and ("a", "b.c") share the one entry "a.b.c".
                mCache[aDic + "." + aVarId] = aValue;
            }
        }

        /// <summary>
        /// 收银机配置
        /// </summary>
        public class DevConfig
        {
            /// <summary>资料修改后是否提示同步(Y/N)</summary>
            public string SyncBillNotice = "N";
        }

        /// <summary>
        /// 错误结果
        /// </summary>
        public class ErrResult
        {
            /// <summary>
            /// E001：服务连接失败
            /// </summary>
            public StateResult ErrCode001(string aData, string aMessage)
            {
                // The detail is wrapped in parentheses after the fixed text: aMessage "Timeout"
                // gives result code E001 with the message 服务连接失败(Timeout).
                return new StateResult("E001", aData, "服务连接失败(" + aMessage + ")");
            }
        }

        /// <summary>
        /// 运行模式
        /// </summary>
        public class RunMode
        {
            /// <summary>是否服务器(总部库)模式</summary>
            public bool isServerMode()
            {
                // Reads ConfigUtil.DbMode on every call, so a mode change is seen at once.
                return ConfigUtil.DbMode == DBManage.DB_SERVER;
            }
        }
        #endregion
    }

    /// <summary>
    /// 数据服务
    /// </summary>
    public interface IZmDataService
    {
        /// <summary>数据同步</summary>
        IDataSyncAdpter getDataSyncAdpter();
    }

    /// <summary>
    /// 数据同步
    /// </summary>
    public interface IDataSyncAdpter
    {
        /// <summary>同步修改过的资料</summary>
        void syncChangedData(bool aFull, bool aShowForm);
    }
}
