/*
 * Runs a scale through the native PS1DLL.dll, which reports readings by calling back into
 * OnShowWeight instead of being polled. Start registers that callback, opens the port with the
 * stored name and baud rate, and sends a ClearZero; data bits, stop bits and parity are stored by
 * SetParam but not passed on. Tare and zero go straight to the native Peelskin and ClearZero. Each
 * step reports a status through the notify delegate, which must therefore be set before Start.
 */
using System;
using System.Runtime.InteropServices;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Device
{
    public class WeighingDeviceDJPS1 : IWeighingDevice
    {
        /// <summary>
        /// 类名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.WeighingDeviceDJPS1";

        /// <summary>
        /// Declared with default marshaling, so string arguments such as the port name given to
        /// openport are passed as ANSI text.
        /// </summary>
        [DllImport("PS1DLL.dll")]
        public static extern bool ClearZero();

        [DllImport("PS1DLL.dll")]
        public static extern void closeport();

        [DllImport("PS1DLL.dll")]
        public static extern void CreateComm();

        [DllImport("PS1DLL.dll")]
        public static extern void destoryComm();

        [DllImport("PS1DLL.dll")]
        public static extern bool DownLoadPlu(string fileName);

        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();

        [DllImport("PS1DLL.dll")]
        public static extern string GetKeyAndWeight();

        [DllImport("PS1DLL.dll")]
        public static extern string GetTotalValue();

        [DllImport("PS1DLL.dll")]
        public static extern string GetWeight();

        [DllImport("PS1DLL.dll")]
        public static extern void IniOnShowWeight(TOnShowWeight value);

        [DllImport("PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud);

        [DllImport("PS1DLL.dll")]
        public static extern bool UpLoadPlu(string fileName);

        [DllImport("PS1DLL.dll")]
        public static extern bool SendPrice(double price);

        [DllImport("PS1DLL.dll")]
        public static extern bool Peelskin();

        /// <summary>
        /// 事件通知
        /// </summary>
        private EventNofity mEventNofity;

        /// <summary>
        /// 重量
        /// </summary>
        private decimal mWeight = 0.000M;

        /// <summary>
        /// 控制信號
        /// </summary>
        private Boolean mSignal = false;

        /// <summary>
        /// 重量回調
        /// </summary>
        private TOnShowWeight mTOnShowWeight;

        /// <summary>
        /// 端口
        /// </summary>
        private String COM;

        /// <summary>
        /// 速率
        /// </summary>
        private int int_boundrate;

        /// <summary>
        /// 基本單位
        /// </summary>
        private int int_databits;

        /// <summary>
        /// 校驗位
        /// </summary>
        private String COM_Check;

        /// <summary>
        /// 停止位
        /// </summary>
        private String COM_Stop;

        /// <summary>
        /// 構造函數
        /// </summary>
        public WeighingDeviceDJPS1() 
        {
            // Created once and kept in a field, so the delegate handed to IniOnShowWeight stays
            // reachable as long as this instance; a temporary delegate could be collected while
            // native code still holds it.
            this.mTOnShowWeight = new TOnShowWeight(this.OnShowWeight);
        }

        /// <summary>
        /// 設置事件通知對象
        /// </summary>
        /// <param name="aEventNotify">事件通知對象</param>
        /// <returns>返回錯誤信息</returns>
        public string SetEventNotify(EventNofity aEventNotify)
        {
            this.mEventNofity = aEventNotify;

            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// 設置稱重設備參數
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string SetParam(string aPort, int aBaudRate, int aDataBits, string aStopByte, string aCheckByte)
        {
            this.COM = aPort;
            this.int_boundrate = aBaudRate;
            this.int_databits = aDataBits;
            this.COM_Stop = aStopByte;
            this.COM_Check = aCheckByte;

            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// 啟動稱重設備聽著服務
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string Start()
        {
            string loggingMessage = ""; //跟踪日志内容
            String rst = ErrorCode.SUCCESS;
            decimal weight = 0.000M;

            loggingMessage = CLASS_NAME + " Starting DJ PS-1&" +
                " COM:" + this.COM +
                " int_boundrate:" + this.int_boundrate.ToString() +
                " int_databits:" + this.int_databits.ToString() +
                " COM_Stop:" + this.COM_Stop +
                " COM_Check:" + this.COM_Check;
            Logging.Info(loggingMessage);

            try
            {
                // This first NONE call throws when no notify delegate is set. The exception is
                // caught below, logged, and returned as
                // OF_WEIGHING_DEVICE_ERROR_GRAPH_SET_START_FAILED with mSignal false.
                mEventNofity(OSType.NONE, weight);

                //登記重量回調
                IniOnShowWeight(this.mTOnShowWeight);

                // Only COM and the baud rate reach the library. A false return sends FAIL and
                // gives OF_WEIGHING_DEVICE_ERROR_CONFIG.
                if (openport(this.COM, this.int_boundrate))
                {
                    mEventNofity(OSType.NONE, weight);

                    loggingMessage = CLASS_NAME + "DJ PS-1, PORT OPENED";
                    Logging.Info(loggingMessage);

                    // mSignal is set as soon as the port opens. The ClearZero result only decides
                    // whether one more NONE is sent and never makes Start fail.
                    mSignal = true;
                    //修正未开启端口弹出错误问题
                    if (ClearZero())
                    {
                        mEventNofity(OSType.NONE, weight);
                    }

                }
                else
                {
                    loggingMessage = CLASS_NAME + "DJ PS-1, PORT COULD NOT BE OPENED";
                    Logging.Info(loggingMessage);
                    mSignal = false;

                    mEventNofity(OSType.FAIL, weight);

                    rst = ErrorCode.OF_WEIGHING_DEVICE_ERROR_CONFIG;
                }
            }
            catch (Exception ex)
            {
                loggingMessage = CLASS_NAME + " DJ PS-1 start failed: " + ex.Message;
                Logging.Error(loggingMessage);
                mSignal = false;

                rst = ErrorCode.OF_WEIGHING_DEVICE_ERROR_GRAPH_SET_START_FAILED;
            }

            return rst;
        }

        /// <summary>
		/// 關閉稱重設備聽著服務
		/// </summary>
		/// <returns>返回錯誤信息</returns>
        public string Stop()
        {
            string loggingMessage = ""; //跟踪日志内容
            decimal weight = 0.000M;
            String rst = ErrorCode.SUCCESS;

            // Not wrapped in try, so an exception from closeport or from a null notify delegate
            // reaches the caller. closeport is called even when Start never opened the port.
            closeport();
            mSignal = false;
            mWeight = 0.00M;

            loggingMessage = CLASS_NAME + " PortClosedSuccessfullyDJ PS-1";
            Logging.Info(loggingMessage);

            mEventNofity(OSType.NONE, weight);

            return rst;
        }

        /// <summary>
        /// 去皮归零
        /// </summary>
        /// <returns></returns>
        public string SkinPeel()
        {
            string loggingMessage = ""; //跟踪日志内容
            string rst = ErrorCode.SUCCESS;
            decimal weight = 0.000M;
            // Peelskin runs before any notification. NONE is always sent, then WORKING on success,
            // or a second NONE on failure together with OF_WEIGHING_DEVICE_ERROR_CONFIG. The
            // cached weight is not changed here; the next callback updates it.
            bool ps1Flag = Peelskin();

            mEventNofity(OSType.NONE, weight);

            if (ps1Flag)
            {
                mEventNofity(OSType.WORKING, weight);

                loggingMessage = CLASS_NAME + " DJ PS-1 skin removed successfully.";
                Logging.Info(loggingMessage);
            }
            else
            {
                mEventNofity(OSType.NONE, weight);
                rst = ErrorCode.OF_WEIGHING_DEVICE_ERROR_CONFIG;

                loggingMessage = CLASS_NAME + " DJ PS-1 skin removal failed.";
                Logging.Info(loggingMessage);

            }

            return rst;
        }

        /// <summary>
        /// 清零
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string ZeroClear()
        {
            string loggingMessage = ""; //跟踪日志内容
            string rst = ErrorCode.SUCCESS;
            decimal weight = 0.000M;
            // Same reporting as SkinPeel without the leading NONE, and with its own failure code,
            // OF_WEIGHING_DEVICE_ERROR_CONFIG_PS_ONE_ZERO_CLEAR_FAILED.
            bool ps1Flag = ClearZero();

            if (ps1Flag)
            {
                mEventNofity(OSType.WORKING, weight);

                loggingMessage = CLASS_NAME + " DJ PS-1 zero clearnce successfully.";
                Logging.Info(loggingMessage);
            }
            else
            {
                mEventNofity(OSType.NONE, weight);
                rst = ErrorCode.OF_WEIGHING_DEVICE_ERROR_CONFIG_PS_ONE_ZERO_CLEAR_FAILED;

                loggingMessage = CLASS_NAME + " DJ PS-1 zero clearnce failed.";
                Logging.Info(loggingMessage);
            }

            return rst;
        }

        /// <summary>
        /// 是否開啟
        /// </summary>
        /// <returns></returns>
        public bool IsWorking()
        {
            bool rst = false;

            // Set by a successful open and cleared by Stop or a failed Start; whether callbacks
            // arrive is not checked.
            if (this.mSignal)
            {
                rst = true;
            }

            return rst;
        }

        /// <summary>
        /// 新接收的值
        /// </summary>
        /// <param name="valueType">接收的類型</param>
        /// <param name="result">結果</param>
        /// <param name="weight">重量</param>
        /// <param name="unit">單位</param>
        /// <param name="weightStatus">稱重狀態</param>
        private void OnShowWeight(int valueType,
               int result,
               double weight,
               string unit,
               string weightStatus)
        {
            // The & operator does not short-circuit, so all three tests are evaluated. The unit
            // must be exactly "kg" in lower case; other readings are ignored without clearing the
            // cache. Negative weights become 0, so -0.02 is sent as 0 while 1.5 is sent as 1.5.
            if (valueType == 0 & result == 0 & unit == "kg") //kg為公斤
            {
                mWeight = (decimal)((weight < 0)? 0 : weight);
                mEventNofity(OSType.WEIGHING, mWeight);
            }
        }
    }
}
