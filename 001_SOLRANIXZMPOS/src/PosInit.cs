using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// Startup sequence run after FormStart loads; each Init step reports success as a bool.
    /// </summary>
    public class PosInit
    {
        public static string CLASS_NAME = "PosInit";
        /// <summary>
        /// 系统初始化
        /// FormStart加载后调用该方法
        /// </summary>
        /// <param name="aFromMainForm"></param>
        /// <param name="aOpeType"></param>
        public static bool InitSystem(bool aFromMainForm, out int aOpeType)
        {
            // The out parameter must be set before any return, so -1 stands for no operation
            // chosen.
            aOpeType = -1;

            //收银机未初始化时返回失败
            if (!AppInfo.PosIsInited)
            {
                // Logged so an uninitialised terminal can be told apart from a later startup
                // failure.
                LhLog.Info(LogType.System, CLASS_NAME, "no is inited");
                // Stops before the operator lookup, because that lookup needs an initialised
                // terminal.
                return false;    
            }

            //获得收银员信息
            OperatorInfo lOperInfo = AppInfo.GetOperator(AppInfo.strOperId);

            // Only this path returns true; the operator lookup result is not checked here.
            return true;
        }

        /// <summary>
        /// 检查更新网址是否存在
        /// </summary>
        /// <returns></returns>
        private static int CheckPageExist()
        {
            // Always returns 0 here.
            return 0;
        }

        /// <summary>
        /// 设置数据同步是否全面
        /// </summary>
        /// <param name="aFull"></param>
        public static void SetDataSyncFull(bool aFull)
        {
        }

        /// <summary>
        /// 检查收银机编码是否合法
        /// </summary>
        /// <returns></returns>
        private static bool CheckPosNoIsCorrect()
        {
            return true;
        }

        /// <summary>
        /// 记录更新标记
        /// </summary>
        /// <returns></returns>
        private static int InsertUpdateFlag()
        {
            return 0;
        }

        /// <summary>
        /// Always returns null here, not the default value passed in.
        /// </summary>
        private static string GetConfigValue(string aKey, string aDefaultValue)
        {
            return null;
        }

        private static string GetIniConfigValue(string aKey, string aDefaultValue)
        {
            return null;
        }

        /// <summary>
        /// 获取系统配置参数
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aDefaultValue"></param>
        /// <returns></returns>
        public static string GetPosConfig(string aKey, string aDefaultValue)
        {
           // Always returns null here, so callers get no fallback to the default value.
           return null;
        }

        /// <summary>
        /// 获取系统配置参数
        /// </summary>
        /// <param name="aSection"></param>
        /// <param name="aObjVarId"></param>
        /// <param name="aDefalutValue"></param>
        /// <returns></returns>
        public static string GetPosConfig(string aSection, string aObjVarId, string aDefalutValue)
        {
            return null;
        }

        private static string ReadIniValue(string aSection, string aKey, string aDefaultValue)
        {
            return null;
        }

        /// <summary>
        /// Always returns 0 here.
        /// </summary>
        private static long WriteIniValue(string aSection, string aKey, string aValue)
        {
            return 0L;
        }

        /// <summary>
        /// 缓存系统参数值
        /// </summary>
        private static bool InitSysParam()
        {
            return true;
        }

        /// <summary>
        /// 初始化收银机账号
        /// </summary>
        private static bool InitPosInfo()
        {
            return true;
        }

        /// <summary>
        /// 扫描枪接口
        /// </summary>
        private static bool InitBarcodeScan()
        {
            return true;
        }

        ///  <summary>
        /// 电子秤连接
        /// </summary>
        private static bool InitScales()
        {
            return true;
        }

        /// <summary>
        /// 价签连接
        /// </summary>
        private static bool InitPriceTag()
        {
            return true;
        }

        /// <summary>
        /// 重量扫描枪连接
        /// </summary>
        private static bool InitWgtBarScan()
        {
            return true;
        }

        /// <summary>
        /// 其他参数初始化
        /// </summary>
        private static bool InitOther()
        {
            return true;
        }

        /// <summary>
        /// 键盘映射初始化
        /// </summary>
        private static bool InitPosKeyFun()
        {
            return true;
        }

        /// <summary>
        /// 获取系统配置项
        /// </summary>
        private static bool InitIniFileConfig()
        {
            return true;
        }

        /// <summary>
        /// 检查收银机创建文件夹
        /// </summary>
        private static bool InitLocalDirectory()
        {
            return true;
        }

        /// <summary>
        /// 获得会员卡参数
        /// </summary>
        private static bool InitVipParam()
        {
            return true;
        }

        /// <summary>
        /// 系统配置
        /// </summary>
        /// <param name="aShowForm"></param>
        private static bool InitPosConfig(bool aShowForm)
        {
            return true;
        }
    }
}
