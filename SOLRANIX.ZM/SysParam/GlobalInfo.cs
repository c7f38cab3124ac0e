using System.Data;

namespace SOLRANIX.ZM.SysParam
{
    /// <summary>
    /// 系统参数（本地系统参数表读出的开关）
    /// </summary>
    public class SysPara
    {
        /// <summary>
        /// 是否在本地检查促销活动（系统参数 CheckActivityInLocal = "1"）
        /// </summary>
        public bool isCheckActivityInLocal { get; set; }
    }

    /// <summary>
    /// 当前机构
    /// </summary>
    public class BranchParam
    {
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
    }

    /// <summary>
    /// 当前收银员
    /// </summary>
    public class CashParam
    {
        public string OperID { get; set; }
        public string OperName { get; set; }
    }

    /// <summary>
    /// 全局运行信息
    /// </summary>
    public static class GlobalInfo
    {
        /// <summary>
        /// 系统参数
        /// </summary>
        public static SysPara sysPara = new SysPara();

        /// <summary>
        /// 当前机构
        /// </summary>
        public static BranchParam DefaultBranch = new BranchParam { BranchNo = "", BranchName = "" };

        /// <summary>
        /// 当前收银员
        /// </summary>
        public static CashParam CashInfo = new CashParam { OperID = "", OperName = "" };

        /// <summary>
        /// 是否多机构
        /// </summary>
        public static bool IsMultiBranch = false;

        /// <summary>
        /// 当前处理中的流水号
        /// </summary>
        public static string TempFlowNo = "";

        /// <summary>
        /// 会员储值临时流水号
        /// </summary>
        public static string TempVipTendSerialNo = "";

        /// <summary>
        /// 本地数据库最近一次错误信息
        /// </summary>
        public static string LocalErrMsg = "";

        /// <summary>
        /// 当前本地(销售)数据库连接
        /// </summary>
        public static IDbConnection CurDBConn;
    }
}
