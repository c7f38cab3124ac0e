/*
 * Runs a scale through native functions of SensorDll.dll instead of a managed serial port. Start
 * sets the library's comm mode to 1, opens it, reports progress through the notify delegate and
 * launches ReadWeightLoop on a background thread, which reads a weight string every 100 ms and
 * forwards non-negative values. Stop clears mSignal, which ends that loop, then closes the
 * library. SetParam and the two Display methods only store values in fields; the native open in
 * Start and SkinPeel is called with a null port name and 9600 baud.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Device
{
    public class WeighingDeviceDJOS2X : IWeighingDevice
    {
        /// <summary>
        /// 类名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.WeighingDeviceDJOS2X";

        /// <summary>
        /// Calls to these imports throw DllNotFoundException when SensorDll.dll cannot be loaded,
        /// or EntryPointNotFoundException when a name is missing. In Start such an exception is
        /// caught and turned into an error code.
        /// </summary>
        [DllImport("SensorDll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool __Open(string CommName, int BaudRate);

        [DllImport("SensorDll.dll")]
        public static extern bool __Close();

        [DllImport("SensorDll.dll")]
        public static extern string __GetWeight();

        [DllImport("SensorDll.dll")]
        public static extern bool __Weight(string Id);

        [DllImport("SensorDll.dll")]
        public static extern bool __SetUnitValue(UInt16 value, string Id);

        [DllImport("SensorDll.dll")]
        public static extern bool __Zero(string Id);

        [DllImport("SensorDll.dll")]
        public static extern int __uCleart();

        [DllImport("SensorDll.dll")]
        public static extern int __udeTare();

        [DllImport("SensorDll.dll")]
        public static extern bool __Tare(string Id);

        [DllImport("SensorDll.dll")]
        public static extern void __SetCallBackFunc(string funcId, Delegate funcInfo);

        [DllImport("SensorDll.dll")]
        public static extern bool __ChangeProtocol(UInt16 value);

        [DllImport("SensorDll.dll")]
        public static extern string __udeWeight();

        /// <summary>
        /// 獲得稱重數據
        /// </summary>
        /// <param name="ret">獲得稱重數據異常（0是正常）</param>
        /// <returns></returns>
        [DllImport("SensorDll.dll")]
        public static extern bool __GetWeightEx(ref System.Text.StringBuilder ret);

        [DllImport("SensorDll.dll")]
        public static extern bool __EnumUsbDeviceStr(ref System.Text.StringBuilder devs);

        [DllImport("SensorDll.dll")]
        public static extern bool __SetCommMode(UInt16 iMode);

        [DllImport("SensorDll.dll")]
        public static extern bool __SetUsbDeviceStr(String sDev);
        
        /// <summary>
        /// ID計數
        /// </summary>
        private int mCount = 0;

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
        /// 端口
        /// </summary>
        string mPort;

        /// <summary>
        /// 速率
        /// </summary>
        int mBaudRate;

        /// <summary>
        /// 數據位
        /// </summary>
        int mDataBits;

        /// <summary>
        /// 停止位
        /// </summary>
        string mStopBit;

        /// <summary>
        /// 檢查類型
        /// </summary>
        string mCheckType;

        /// <summary>
        /// 淨重標誌
        /// </summary>
        bool mNetChecked;

        /// <summary>
        /// 通知節點
        /// </summary>
        string mMsgLabStatus;

        /// <summary>
        /// 標題通知 
        /// </summary>
        string mMsgLabSign;

        /// <summary>
        /// 重量通知 
        /// </summary>
        string mMsgLabWeight;

        /// <summary>
        /// 單位通知
        /// </summary>
        string mMsgLabfUnit;

        /// <summary>
        /// 淨重
        /// </summary>
        string mNetWeight;

        /// <summary>
        /// 皮重
        /// </summary>
        string mTare;

        /// <summary>
        /// 毛重
        /// </summary>
        string mGrossweight;

        /// <summary>
        /// 顯示模式
        /// </summary>
        string mMode;

        /// <summary>
        /// 傳感器信息(小數、單位、AD值)
        /// </summary>
        string[] mSensorInfo;

        /// <summary>
        /// 構造函數
        /// </summary>
        public WeighingDeviceDJOS2X() 
        {
            // Six slots, filled by DisplaySensorInfo in this order: decimal digits, unit
            // character, then the raw, filtered, zero and weight AD values.
            this.mSensorInfo = new string[6];
        }

        /// <summary>
        /// 顯示稱重信息
        /// </summary>
        /// <param name="status">狀態</param>
        /// <param name="sign">標題</param>
        /// <param name="Weight">重量</param>
        /// <param name="fUnit">單位</param>
        /// <param name="flag">淨重標誌</param>
        public void DisplayIS1Info(string status, string sign, string Weight, string fUnit, int flag)
        {
            // Stores the text values exactly as given; any nonzero flag, for example 2, sets
            // mNetChecked to true.
            this.mMsgLabStatus = status;
            this.mMsgLabSign = sign;
            this.mMsgLabWeight = Weight;
            this.mMsgLabfUnit = fUnit;

            this.mNetChecked = (flag != 0);
        }

        /// <summary>
        /// 顯示傳感器信息
        /// </summary>
        /// <param name="NetWeight">淨重</param>
        /// <param name="Tare">皮重</param>
        /// <param name="Grossweight">毛重</param>
        /// <param name="Mode">顯示模式</param>
        /// <param name="DecimalDigit">小數</param>
        /// <param name="UnitChar">單位</param>
        /// <param name="OldAd">原始AD值</param>
        /// <param name="FilterAd">濾波AD值</param>
        /// <param name="ZeroAd">零點AD值</param>
        /// <param name="WeightAd">重量AD值</param>
        /// <param name="flag">淨重標誌</param>
        public void DisplaySensorInfo(double NetWeight, double Tare, double Grossweight, int
                Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag)
        {
            // The numbers are turned into strings with ToString under the current culture, so 1.5
            // is stored as "1,5" where the culture uses a comma as the decimal separator.
            this.mNetChecked = (flag != 0);
            this.mNetWeight = NetWeight.ToString();
            this.mTare = Tare.ToString();
            this.mGrossweight = Grossweight.ToString();

            this.mMode = Mode.ToString();

            this.mSensorInfo[0] = DecimalDigit.ToString();
            this.mSensorInfo[1] = UnitChar.ToString();
            this.mSensorInfo[2] = OldAd.ToString();
            this.mSensorInfo[3] = FilterAd.ToString();
            this.mSensorInfo[4] = ZeroAd.ToString();
            this.mSensorInfo[5] = WeightAd.ToString();
        }

        /// <summary>
        /// 讀取重量線程
        /// </summary>
        /// <param name="aState">線程參數</param>
        private void ReadWeightLoop(object aState)
        {
            // Waits 2 s after Start before the first read, then repeats every 100 ms until Stop
            // clears mSignal. The flag is checked only at the top of each pass, so a read already
            // in progress still finishes and may notify after Stop.
            System.Threading.Thread.Sleep(2000);
            while (this.mSignal)
            {
                try
                {
                    string strWeight = __GetWeight();

                    decimal weigth = 0;
                    if (!string.IsNullOrEmpty(strWeight))
                    {
                        // The last character of the reading is cut off before parsing, so "0.450"
                        // followed by one more character yields 0.450. A failed parse leaves
                        // weigth at 0, so an unreadable reading is reported as 0 rather than
                        // skipped.
                        decimal.TryParse(strWeight.Substring(0, strWeight.Length - 1), out weigth);
                    }

                    // Negative readings are dropped: the cached weight keeps its last value and no
                    // notification is sent, whereas WeighingDeviceDHPSX sends 0.
                    if (weigth >= 0)
                    {
                        this.mWeight = weigth;
                        mEventNofity(OSType.WEIGHING, mWeight);
                    }
                }
                catch (Exception e)
                {
                    // Reconnection is tried only from the exception text: everything after the
                    // last 'L' is kept and cut at its first '.'. If the kept piece is shorter than
                    // 12 characters, the reconnect is skipped and the loop continues after its 100
                    // ms pause.
                    string[] dataArr = e.Message.Split('L');
                    int dataLength = dataArr.Length;

                    string dataStr = dataArr[dataLength - 1];

                    dataArr = dataStr.Split('.');

                    // Character 8 is taken as the COM port digit and characters 9 onward as the
                    // baud rate, so only single-digit port numbers can be rebuilt; a message
                    // without a numeric baud rate there is not recovered.
                    int baudRate = 0;
                    if ((dataArr[0].Length >= (12)) && int.TryParse(dataArr[0].Substring(9, dataArr[0].Length - 9), out baudRate))
                    {
                        // The library is closed and reopened on the rebuilt port name, and one
                        // reading is taken right away. An exception thrown in this block is not
                        // caught by this loop.
                        __Close();
                        __Open("COM" + dataArr[0].Substring(8, 1), baudRate);

                        string strWeight = __GetWeight();

                        // As on the normal path, an empty or unparsable reading gives 0.
                        decimal weigth = 0;
                        if (!string.IsNullOrEmpty(strWeight))
                        {
                            decimal.TryParse(strWeight.Substring(0, strWeight.Length - 1), out weigth);
                        }

                        if (weigth >= 0)
                        {
                            this.mWeight = weigth;
                            mEventNofity(OSType.WEIGHING, mWeight);
                        }
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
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
        /// <param name="aPort">端口</param>
        /// <param name="aBaudRate">速率</param>
        /// <param name="aDataBits">數據位</param>
        /// <param name="aStopByte">停止位</param>
        /// <param name="aCheckByte">檢查位</param>
        /// <returns>返回錯誤信息</returns>
        public string SetParam(string aPort, int aBaudRate, int aDataBits, string aStopByte, string aCheckByte)
        {
            this.mPort = aPort;
            this.mBaudRate = aBaudRate;
            this.mDataBits = aDataBits;
            this.mStopBit = aStopByte;
            this.mCheckType = aCheckByte;

            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// 啟動稱重設備聽著服務
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string Start()
        {
            string loggingMessage = ""; //跟踪日志内容
            decimal weigth = 0.0M;
            String rst = ErrorCode.SUCCESS;
            System.Threading.Thread thrTmp;

            try
            {
                //共享模式
                __SetCommMode(1);

                loggingMessage = CLASS_NAME + " Starting DJ OS-2X";
                Logging.Info(loggingMessage);

                // mEventNofity is invoked directly. If it is null, the NullReferenceException
                // lands in the catch below and Start returns
                // OF_WEIGHING_DEVICE_ERROR_GRAPH_SET_START_FAILED. CONN is sent before the open
                // attempt, and NONE or FAIL after it.
                mEventNofity(OSType.CONN, weigth);

                if (__Open(null, 9600))
                {
                    mEventNofity(OSType.NONE, weigth);

                    System.Threading.Thread.Sleep(200);

                    loggingMessage = CLASS_NAME + " Started DJ OS-2X";
                    Logging.Info(loggingMessage);

                    thrTmp = new System.Threading.Thread(ReadWeightLoop);
                    // mSignal must be true before the thread starts, or ReadWeightLoop would exit
                    // on its first check. Each successful Start creates a new reader thread.
                    mSignal = true;
                    thrTmp.IsBackground = true;
                    thrTmp.Name = "zmWeighingDevice";
                    // The reader runs at highest priority and as a background thread, so it does
                    // not keep the process alive at exit.
                    thrTmp.Priority = System.Threading.ThreadPriority.Highest;
                    thrTmp.Start();
                }
                else
                {
                    mSignal = false;

                    mEventNofity(OSType.FAIL, weigth);

                    // A false return from __Open, unlike an exception, gives
                    // OF_WEIGHING_DEVICE_ERROR_CONFIG and leaves mSignal false, so no reader is
                    // started.
                    rst = ErrorCode.OF_WEIGHING_DEVICE_ERROR_CONFIG;
                }
            }
            catch 
            {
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
            decimal weigth = 0.0M;
            String rst = ErrorCode.SUCCESS;

            // Cleared first so ReadWeightLoop ends after its current pass; Stop does not wait for
            // the thread. Exceptions from __Close are swallowed and SUCCESS is always returned.
            // The weight is zeroed and NONE is sent only when __Close returns true.
            mSignal = false;  

            loggingMessage = CLASS_NAME + " " + "Stopping DJ OS-2X";
            Logging.Info(loggingMessage);

            try
            {
                if (__Close())
                {
                    mWeight = 0.00M;

                    mEventNofity(OSType.NONE, weigth);
                }
            }
            catch
            {
            }

            loggingMessage = CLASS_NAME + " " + "Stopped DJ OS-2X";
            Logging.Info(loggingMessage);

            return rst;
        }

        /// <summary>
        /// 去皮归零
        /// </summary>
        /// <returns></returns>
        public string SkinPeel()
        {
            string rst = ErrorCode.SUCCESS;

            // Opens the library again before zeroing, then calls __Zero with a null id. Both calls
            // must return true; either false gives OF_WEIGHING_DEVICE_ERROR_CONFIG. Exceptions are
            // not caught here.
            if (__Open(null, 9600))
            {
                if (__Zero(null))
                {
                    System.Threading.Thread.Sleep(100);

                    // Only the local cache is set to 0 and no notification is sent;
                    // ReadWeightLoop's next reading replaces it.
                    mWeight = 0.000M;
                }
                else 
                {
                    rst = ErrorCode.OF_WEIGHING_DEVICE_ERROR_CONFIG;
                }
            }
            else
            {
                rst = ErrorCode.OF_WEIGHING_DEVICE_ERROR_CONFIG;
            }

            return rst;
        }

        /// <summary>
        /// 清零
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string ZeroClear()
        {
            // Returns SUCCESS without contacting the scale.
            string rst = ErrorCode.SUCCESS;

            return rst;
        }

        /// <summary>
        /// 是否開啟
        /// </summary>
        /// <returns></returns>
        public bool IsWorking()
        {
            bool rst = false;

            // Reflects mSignal only: true from a successful Start until Stop, even while reads
            // inside ReadWeightLoop keep failing.
            if(this.mSignal)
            {
                rst = true;
            }

            return rst;
        }
    }
}
