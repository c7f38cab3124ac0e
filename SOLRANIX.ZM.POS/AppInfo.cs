using System;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 程序信息：名称、版本、当前收银员
    /// </summary>
    public static class AppInfo
    {
        public const string CLASS_NAME = "AppInfo";

        /// <summary>
        /// 程序名
        /// </summary>
        public const string AppName = "SOLRANIX ZM POS";

        /// <summary>
        /// 版本
        /// </summary>
        public const string Version = "V1.0";

        /// <summary>
        /// 版本号
        /// </summary>
        public const string VersionNum = "1.0.0";

        /// <summary>
        /// 换行符
        /// </summary>
        public static readonly string LINE_SEP = Environment.NewLine;

        /// <summary>
        /// 当前收银员编号
        /// </summary>
        public static string strOperId = "";

        /// <summary>
        /// 收银机是否已初始化（配置文件里有收银机号）
        /// </summary>
        public static bool PosIsInited
        {
            get
            {
                return !string.IsNullOrEmpty(PosInit.GetPosConfig("PosId", ""));
            }
        }

        /// <summary>
        /// 取得收银员信息
        /// </summary>
        /// <param name="aOperId">收银员编号</param>
        /// <returns>没有时返回null</returns>
        public static OperatorInfo GetOperator(string aOperId)
        {
            if (string.IsNullOrEmpty(aOperId))
            {
                return null;
            }
            return new OperatorBLL().GetModel(aOperId);
        }
    }
}
