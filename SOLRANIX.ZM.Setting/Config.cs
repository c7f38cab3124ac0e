/*
 * Gathers the settings module's constants and lookups: cache category keys, the terminal number
 * read from the POS configuration, runtime and backend setting dictionaries, the property table
 * that drives the parameter search form, and the writing of registration values to an XML file.
 * Callers use the Hashtable keys from FormConfig to read the search settings back.
 */
using System.Collections;
using System.Collections.Generic;

using SOLRANIX.ZM.POS;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 设置模块的配置：收银机号、参数分类、后台配置、查询配置
    /// </summary>
    public static class Config
    {
        #region 常量
        /// <summary>参数缓存分类：系统参数</summary>
        public const string SYS_PARM_DIC_KEY = "SYS";
        /// <summary>参数缓存分类：门店参数</summary>
        public const string BRANCH_PARM_DIC_KEY = "BRANCH";
        /// <summary>参数缓存分类：收银机参数</summary>
        public const string POS_PARM_DIC_KEY = "POS";
        /// <summary>选择结果：未选择</summary>
        public const int COMMON_RESULT_INT_DEFAULT = -1;
        #endregion

        #region 配置
        /// <summary>
        /// 收银机号(配置文件 [POS] PosId)
        /// </summary>
        public static string POS_ID
        {
            // Read from the configuration on every access, giving an empty string when PosId is
            // missing.
            get { return PosInit.GetPosConfig("PosId", ""); }
        }

        /// <summary>
        /// 运行时配置(优先于后台配置)
        /// </summary>
        public static readonly Dictionary<string, object> RunConfigs = new Dictionary<string, object>();

        /// <summary>
        /// 后台配置：参数保存在本地系统参数表，不连服务器
        /// </summary>
        public static readonly Dictionary<string, string> BCKEND_CONFIG = new Dictionary<string, string>()
        {
            { FormConfig.BCK_CONN_SERVER, "N" },
        };
        #endregion

        #region 公共方法
        /// <summary>
        /// 取得查询窗体的配置
        /// </summary>
        /// <param name="aFlag">查询对象</param>
        public static Hashtable GetBranchSearchConfig(SearchCodeFlag aFlag)
        {
            Hashtable rConfig = new Hashtable();
            // Only SearchCodeFlag.PosSysParam gets the terminal title; every other flag gets the
            // store title.
            rConfig[FormConfig.KEY_FRM_TITLE] = (aFlag == SearchCodeFlag.PosSysParam) ? "收银机参数" : "门店参数";
            rConfig[FormConfig.KEY_FRM_NAME] = aFlag.ToString();
            rConfig[FormConfig.KEY_VIEW_TYPE] = FormConfig.KEY_VIEW_VIEW;
            // Both kinds of search read the same system parameter table, keyed by sys_var_id.
            rConfig[FormConfig.KEY_VIEW_TABLE] = ParameterInfo.SYS_TABLE;
            rConfig[FormConfig.KEY_VIEW_KEY] = ParameterInfo.SYS_VAR_ID;
            // Stored as the string False rather than a bool, so readers must compare text.
            rConfig[FormConfig.KEY_MULTI] = "False";
            return rConfig;
        }

        /// <summary>
        /// 保存注册信息到配置文件
        /// </summary>
        /// <param name="aParms">配置项</param>
        /// <param name="aFile">配置文件</param>
        public static void saveRentConfigXML(Dictionary<string, string> aParms, string aFile)
        {
            foreach (KeyValuePair<string, string> tParm in aParms)
            {
                // Each entry is written under the APP node by its own SetXmlNode call, so the file
                // is updated once per entry, and an empty dictionary writes nothing.
                LHXmlEditor.SetXmlNode(aFile, "APP", tParm.Key, tParm.Value);
            }
        }
        #endregion
    }
}
