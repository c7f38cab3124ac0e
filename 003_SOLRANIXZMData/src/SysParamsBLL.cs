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
            return null;
        }

        /// <summary>
        /// 获取系统设置项目表里单个项目的值
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aSysVarId"></param>
        /// <returns></returns>
        public string GetSysVarValue(string aBranchNo, string aSysVarId, bool aFromServer)
        {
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
            return null;
        }

        #endregion

    }
}
