/*
 * Runs the terminal's startup sequence and keeps its configuration in static fields that other
 * classes read, such as mBranchNo and mPosId. InitSystem requires an initialised terminal. It
 * reads pos.ini and creates folders before opening the local databases, then loads branch system
 * parameters, which the scale and log-switch steps read, and branch and cashier details. Device
 * steps are best-effort and their results are ignored. Building the key map is the last step that
 * can fail startup. Finally the configured screen type is passed back to the caller.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.DataSync;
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
        /// 收银机配置文件（相对于运行目录）
        /// </summary>
        public static readonly string CONFIG_FILE = "./Config/pos.ini";

        /// <summary>
        /// 配置文件的收银机节
        /// </summary>
        public const string SECTION_POS = "POS";

        /// <summary>
        /// 商品库、销售库文件
        /// </summary>
        public static string mItemDbPath = "./Data/item.db";
        /// <summary>
        /// These defaults stay in effect when pos.ini has no ItemDb or SaleDb key.
        /// </summary>
        public static string mSaleDbPath = "./Data/sale.db";

        /// <summary>
        /// 收银机号、门店编号
        /// </summary>
        public static string mPosId = "";
        /// <summary>
        /// Empty until InitIniFileConfig runs; the system parameter, key map, pay settings and flow
        /// number lookups all use it.
        /// </summary>
        public static string mBranchNo = "";

        /// <summary>
        /// 收银机类型：0 收银主界面，1 条码秤触摸屏界面
        /// </summary>
        public static int mPosType = 0;

        /// <summary>
        /// 键盘映射（键名 → 功能）
        /// </summary>
        public static Dictionary<string, FunctionInfo> mDicPosKeyFun = new Dictionary<string, FunctionInfo>();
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

            //配置、本地目录、本地数据库、系统参数、收银机信息
            if (!InitIniFileConfig() || !InitLocalDirectory() || !InitPosConfig(aFromMainForm)
                || !InitSysParam() || !InitPosInfo() || !InitVipParam())
            {
                // The || chain short-circuits, so the first step returning false skips the rest.
                // Exceptions thrown inside a step, such as int.Parse on a non-numeric PosType,
                // propagate out of InitSystem instead of returning false.
                return false;
            }

            //外设连接失败不影响启动
            InitBarcodeScan();
            // Return values are ignored; a scale that fails to start is only recorded in the log
            // by InitScales.
            InitScales();
            InitPriceTag();
            InitWgtBarScan();
            InitOther();
            if (!InitPosKeyFun())
            {
                // aOpeType is still -1 on this path, since it is only set after the key map
                // succeeds.
                return false;
            }

            //获得收银员信息
            OperatorInfo lOperInfo = AppInfo.GetOperator(AppInfo.strOperId);
            // The caller gets the screen type from pos.ini: 0 for the main cashier screen, 1 for
            // the scale touch screen.
            aOpeType = mPosType;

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
            //显示同步界面，下载总部数据并上传未上传的销售
            DataSyncManage.SyncAll(aFull);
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
           // Shorthand that reads from the POS section of the ini file.
           return GetPosConfig(SECTION_POS, aKey, aDefaultValue);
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
            return ReadIniValue(aSection, aObjVarId, aDefalutValue);
        }

        private static string ReadIniValue(string aSection, string aKey, string aDefaultValue)
        {
            // The path is relative, so it resolves against the process's current working
            // directory.
            return LHIniFile.GetLocalSysParam(aSection, aKey, aDefaultValue, CONFIG_FILE);
        }

        /// <summary>
        /// 写配置文件，成功返回1
        /// </summary>
        private static long WriteIniValue(string aSection, string aKey, string aValue)
        {
            return LHIniFile.SetLocalSysParam(aSection, aKey, aValue, CONFIG_FILE);
        }

        /// <summary>
        /// 缓存系统参数值
        /// </summary>
        private static bool InitSysParam()
        {
            // The parameters are loaded for mBranchNo, so InitIniFileConfig must have run first.
            Dictionary<string, string> lDic = new SysParamsBLL().GetSysParamsDic(mBranchNo);
            // A null result is replaced by an empty dictionary, so later parameter lookups find
            // nothing instead of working on null.
            SystemParam.Instance.SetSystemParams(lDic ?? new Dictionary<string, string>());
            return true;
        }

        /// <summary>
        /// 初始化收银机账号
        /// </summary>
        private static bool InitPosInfo()
        {
            GlobalInfo.DefaultBranch.BranchNo = mBranchNo;
            //机构名称：从总部下载的机构(t_branch)
            BranchInfo lBranch = new BranchBLL().GetModelByBranchNo(mBranchNo);
            // A branch not yet downloaded from head office gets an empty name, not a failure.
            GlobalInfo.DefaultBranch.BranchName = lBranch == null ? "" : lBranch.branch_name;
            GlobalInfo.CashInfo.OperID = AppInfo.strOperId;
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
            // The parameter value selects the scale device; an absent or empty value means no
            // scale, which counts as success.
            SystemParamInfo lType = SystemParam.Instance.GetSystemParams("ParamName", "WeighingDevice");
            if (lType == null || string.IsNullOrEmpty(lType.ParamValue))
            {
                return true;
            }
            WeighingDevice lDevice = WeighingDevice.Instance;
            //已打开的电子秤（再次初始化时）不重新打开
            if (lDevice.IsWorking())
            {
                return true;
            }
            lDevice.SetEventNotify(lDevice.WeighingEventNofity);
            // Configuration, the second SetDeviceParam call and Start run in order, each only when
            // the previous one returned ErrorCode.SUCCESS, so the code logged is the first one
            // that was not success.
            string lResult = lDevice.SetDeviceParam(lType.ParamValue, "", 0, 0, "", "");
            if (lResult.Equals(ErrorCode.SUCCESS))
            {
                lResult = lDevice.SetDeviceParam();
            }
            if (lResult.Equals(ErrorCode.SUCCESS))
            {
                lResult = lDevice.Start();
            }
            if (!lResult.Equals(ErrorCode.SUCCESS))
            {
                LhLog.Error(LogType.System, CLASS_NAME, "InitScales: " + lResult);
                return false;
            }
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
            //本地打印日志开关（系统参数，"1"为打开）
            SystemParamInfo lParam = SystemParam.Instance.GetSystemParams("ParamName", "pos_local_print_log");
            // Only the exact string "1" turns the switch on; values like "true" or " 1" leave it
            // off.
            SolraNixLog.pos_local_print_log = lParam != null && lParam.ParamValue == "1";
            return true;
        }

        /// <summary>
        /// 键盘映射初始化
        /// </summary>
        private static bool InitPosKeyFun()
        {
            // Cleared first so a second InitSystem does not keep keys that were removed from the
            // function table.
            mDicPosKeyFun.Clear();
            Dictionary<string, FunctionInfo> lDic = new FunctionBLL().GetFunctionDic(mBranchNo, FunctionBLL.TYPE_MAIN);
            foreach (FunctionInfo lFunc in lDic.Values)
            {
                if (!string.IsNullOrEmpty(lFunc.PosKey))
                {
                    // When two functions share a PosKey, the one enumerated later overwrites the
                    // earlier one.
                    mDicPosKeyFun[lFunc.PosKey] = lFunc;
                }
            }
            LhLog.Info(LogType.System, CLASS_NAME, "key map: " + mDicPosKeyFun.Count + " keys");
            return true;
        }

        /// <summary>
        /// 获取系统配置项
        /// </summary>
        private static bool InitIniFileConfig()
        {
            // Read in this order because the later steps of InitSystem depend on these fields.
            mPosId = GetPosConfig("PosId", "");
            mBranchNo = GetPosConfig("BranchNo", "");
            // int.Parse throws when PosType is not a whole number.
            mPosType = int.Parse(GetPosConfig("PosType", "0"));
            mItemDbPath = GetPosConfig("ItemDb", mItemDbPath);
            mSaleDbPath = GetPosConfig("SaleDb", mSaleDbPath);
            // Unlike the POS keys above, this and the device settings are read from their own ini
            // sections, SERVER and DEVICE.
            ConfigUtil._CONN = GetPosConfig("SERVER", "Conn", "");
            DeviceCtrl.mPrinterName = GetPosConfig("DEVICE", "PrinterName", "");
            DeviceCtrl.mPrinterPort = GetPosConfig("DEVICE", "PrinterPort", "");
            DeviceCtrl.mDrawPort = GetPosConfig("DEVICE", "DrawPort", "");
            DeviceCtrl.mDrawInstruction = GetPosConfig("DEVICE", "DrawInstruction", "27,112,0,60,255");
            // The current font size is the fallback, so a missing key keeps it unchanged.
            DeviceCtrl.mPrintFontSize = int.Parse(GetPosConfig("DEVICE", "PrintFontSize", DeviceCtrl.mPrintFontSize.ToString()));
            DeviceCtrl.mPrinter = new PosPrint();
            DeviceCtrl.mCustDisplay.Init(GetPosConfig("DEVICE", "DisplayPort", ""));
            LhLog.Info(LogType.System, CLASS_NAME, "config: item db " + mItemDbPath + ", sale db " + mSaleDbPath);
            return true;
        }

        /// <summary>
        /// 检查收银机创建文件夹
        /// </summary>
        private static bool InitLocalDirectory()
        {
            try
            {
                // Only values containing '/' get a folder, so "./Data/item.db" creates ./Data,
                // while a printer port like "COM1" is skipped. A path written only with
                // backslashes is skipped as well.
                foreach (string tPath in new string[] { mItemDbPath, mSaleDbPath, DeviceCtrl.mPrinterPort, DeviceCtrl.mDrawPort })
                {
                    if (!string.IsNullOrEmpty(tPath) && tPath.Contains("/"))
                    {
                        // GetFullPath resolves a relative path against the current working
                        // directory, and CreateDirectory does nothing when the folder already
                        // exists.
                        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(tPath)));
                    }
                }
                System.IO.Directory.CreateDirectory("./Log");
                return true;
            }
            catch (System.Exception ex)
            {
                LhLog.Error(LogType.System, CLASS_NAME, "InitLocalDirectory", ex);
                // Returning false here stops InitSystem before the databases are opened.
                return false;
            }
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
            //打开本地数据库，没有时建库建表
            DBManage.InitLocalDal(mItemDbPath, mSaleDbPath);
            // Database setup uses the paths from pos.ini and runs after InitLocalDirectory has
            // created their folders.
            new SqliteCreateBLL().CreateDB();
            return true;
        }
    }
}
