using System.Collections.Generic;

namespace SOLRANIX.ZM.SysParam
{
    /// <summary>
    /// 系統參數記錄
    /// </summary>
    public class SystemParamInfo
    {
        /// <summary>
        /// 參數名
        /// </summary>
        public string ParamName { get; set; }

        /// <summary>
        /// 參數值
        /// </summary>
        public string ParamValue { get; set; }
    }

    /// <summary>
    /// 系統參數(單例)
    /// 參數按參數名取自系統參數表(sys_var_id → 值); 子參數的參數名為 "參數名.子參數名",
    /// 例如 "WeighingDevice.SerialPort"
    /// </summary>
    public class SystemParam
    {
        /// <summary>
        /// 類名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.SysParam.SystemParam";

        /// <summary>
        /// 單例
        /// </summary>
        private static volatile SystemParam mSystemParam;

        /// <summary>
        /// 對象信號
        /// </summary>
        private static readonly object mLockObj = new object();

        /// <summary>
        /// 系統參數(參數名 → 值)
        /// </summary>
        private Dictionary<string, string> mParams = new Dictionary<string, string>();

        /// <summary>
        /// 屬性:(單例對象)
        /// </summary>
        public static SystemParam Instance
        {
            get
            {
                if (null == mSystemParam)
                {
                    lock (mLockObj)
                    {
                        if (null == mSystemParam)
                        {
                            mSystemParam = new SystemParam();
                        }
                    }
                }

                return mSystemParam;
            }
        }

        /// <summary>
        /// 構造函數
        /// </summary>
        private SystemParam()
        {
        }

        /// <summary>
        /// 緩存系統參數(PosInit.InitSysParam 讀出系統參數表後調用)
        /// </summary>
        /// <param name="aParams">參數名 → 值</param>
        public void SetSystemParams(Dictionary<string, string> aParams)
        {
            this.mParams = aParams;
        }

        /// <summary>
        /// 查詢系統參數
        /// </summary>
        /// <param name="aKeyField">查詢字段鍵(ParamName)</param>
        /// <param name="aKeyValue">查詢字段值</param>
        /// <returns>參數記錄, 不存在時返回null</returns>
        public SystemParamInfo GetSystemParams(string aKeyField, string aKeyValue)
        {
            return this.FindParam(aKeyValue);
        }

        /// <summary>
        /// 查詢子系統參數
        /// </summary>
        /// <param name="aKeyField">查詢字段鍵(ParamName)</param>
        /// <param name="aKeyValue">查詢字段值</param>
        /// <param name="aSubKeyField">子查詢字段鍵(ParamName)</param>
        /// <param name="aSubKeyValue">子查詢字段值</param>
        /// <returns>參數記錄, 不存在時返回null</returns>
        public SystemParamInfo GetSystemParams(string aKeyField, string aKeyValue, string aSubKeyField, string aSubKeyValue)
        {
            return this.FindParam(aKeyValue + "." + aSubKeyValue);
        }

        /// <summary>
        /// 按參數名取參數記錄
        /// </summary>
        /// <param name="aParamName">參數名</param>
        /// <returns></returns>
        private SystemParamInfo FindParam(string aParamName)
        {
            string tValue;

            if ((null != this.mParams) && this.mParams.TryGetValue(aParamName, out tValue))
            {
                return new SystemParamInfo { ParamName = aParamName, ParamValue = tValue };
            }

            return null;
        }
    }
}
