/*
 * Drives a scale through a System.IO.Ports.SerialPort that this class opens itself. SetParam
 * stores the port name, baud rate, data bits and textual stop-bit and parity names, and Start
 * builds and opens the port from them. Incoming text is handled in port_DataReceived, called
 * either by the DataReceived event or, under Mono, by a polling thread; it parses a weight, clamps
 * it at zero and passes it to the notify delegate. Stop and port_DataReceived share lock(this) and
 * the mSignal flag, so a read in progress finishes before the port closes. SetEventNotify must run
 * before data arrives, because the delegate is invoked directly.
 */
using System;
using System.IO.Ports;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 称重设备类(DH-PSX)
    /// </summary>
    public class WeighingDeviceDHPSX : IWeighingDevice
    {
        /// <summary>
        /// 类名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.WeighingDeviceDHPSX";

        /// <summary>
        /// 事件通知
        /// </summary>
        private EventNofity mEventNofity;

        /// <summary>
        /// 控制信號
        /// </summary>
        private Boolean mSignal = false;

        /// <summary>
        /// 重量
        /// </summary>
        private decimal mWeight = 0.000M;

        /// <summary>
        /// 開啟通訊串口
        /// </summary>
        private SerialPort mSerialPort = null;

        /// <summary>
        /// 开关
        /// </summary>
        private Boolean sw = false;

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
        public WeighingDeviceDHPSX() 
        {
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
        /// <param name="aDataBits">基本單位</param>
        /// <param name="aStopByte">停止位</param>
        /// <param name="aCheckByte">校驗位</param>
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
            string loggingMessage = ""; //跟踪日志內容
            String rst = ErrorCode.SUCCESS;
            decimal weight = 0.000M;

            // Starts the DH-PSX scale by opening its serial port directly.
            loggingMessage = CLASS_NAME + " Starting DH PS-X&" +
                " COM:" + this.COM +
                " int_boundrate:" + this.int_boundrate.ToString() +
                " int_databits:" + this.int_databits.ToString() +
                " COM_Stop:" + this.COM_Stop +
                " COM_Check:" + this.COM_Check;
            Logging.Info(loggingMessage);

            // Any exception while building, configuring or opening the port, for example an
            // unknown port name or a port already in use, is caught and returned as
            // OF_WEIGHING_DEVICE_ERROR_CONFIG without being logged.
            try
            {
                //加载串口
                mSerialPort = new SerialPort(this.COM, this.int_boundrate);
                //设置数据位
                mSerialPort.DataBits = this.int_databits;
                //设置停止位
                switch (COM_Stop)
                {
                    // "One" and "Two" are mapped; any other value leaves the SerialPort default
                    // stop bits.
                    case "One":
                        mSerialPort.StopBits = System.IO.Ports.StopBits.One;
                        break;
                    case "Two":
                        mSerialPort.StopBits = System.IO.Ports.StopBits.Two;
                        break;
                }
                //设置检定位
                switch (COM_Check)
                {
                    // "None", "Even" and "Odd" are mapped; any other value leaves the default parity.
                    case "None":
                        mSerialPort.Parity = System.IO.Ports.Parity.None;
                        break;
                    case "Even":
                        mSerialPort.Parity = System.IO.Ports.Parity.Even;
                        break;
                    case "Odd":
                        mSerialPort.Parity = System.IO.Ports.Parity.Odd;
                        break;
                }
                mSerialPort.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);

                //判断端口是否开启
                if (mSerialPort.IsOpen)
                {
                    mSerialPort.Close();
                }
                //端口打开
                mSerialPort.Open();

                //打开数据接收
                mSignal = true;
                // mSignal is only set after Open returns, so port_DataReceived and MonoReadLoop
                // ignore data until the port is usable. sw is set here and afterwards follows each
                // chunk: true after a parsed weight, false after an unstable one.
                sw = true;

                //Mono 的 SerialPort 不触发 DataReceived, 由后台线程检查接收数据
                if (null != Type.GetType("Mono.Runtime"))
                {
                    // Type.GetType("Mono.Runtime") returns non-null only under Mono. There a
                    // thread polls the port instead of relying on the event, and because it is a
                    // background thread it does not keep the process alive at exit.
                    System.Threading.Thread tThread = new System.Threading.Thread(MonoReadLoop);
                    tThread.IsBackground = true;
                    tThread.Name = "zmWeighingDHPSX";
                    tThread.Start();
                }

                if (!mSerialPort.IsOpen)
                {
                    mWeight = 0.00M;
                }
            }
            catch
            {
                rst = ErrorCode.OF_WEIGHING_DEVICE_ERROR_CONFIG;
            }

            return rst;
        }

        /// <summary>
		/// 關閉稱重設備聽著服務
		/// </summary>
		/// <returns>返回錯誤信息</returns>
        public string Stop()
        {
            // When the port was never opened or is already closed, nothing happens at all, and the
            // cached weight is not reset either.
            string loggingMessage = ""; //跟踪日志内容
            String rst = ErrorCode.SUCCESS;

            loggingMessage = CLASS_NAME + " " + "Stopping DH PS-X";
            Logging.Info(loggingMessage);

            if ((null != mSerialPort) && mSerialPort.IsOpen)
            {
                mSerialPort.DataReceived -= new SerialDataReceivedEventHandler(port_DataReceived);
                // mSignal is cleared before the lock is taken. A handler waiting on the lock then
                // finds the port closed and skips its read, and MonoReadLoop leaves its loop after
                // the current pass. The lock itself makes Close wait for a handler that is already
                // reading.
                mSignal = false;
                //等待进行中的数据接收完成后再关闭端口
                lock (this)
                {
                    mSerialPort.Close();
                }

                mWeight = 0.00M;
                sw = false;

                loggingMessage = CLASS_NAME + " Stopped DH PS-X";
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
            // True only while the port is open and mSignal is set. MonoReadLoop clears mSignal
            // after a read error, so this can become false while the port is still open.
            bool rst = false;

            if ((null != mSerialPort) && mSerialPort.IsOpen)
            {
                rst = mSignal;
            }

            return rst;
        }

        /// <summary>
        /// 去皮归零
        /// </summary>
        /// <returns></returns>
        public string SkinPeel()
        {
            // No command is sent to the scale; the call always returns SUCCESS.
            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// 清零
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string ZeroClear()
        {
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;

            loggingMessage = CLASS_NAME + " Cleared PS_X weight to 0";
            Logging.Info(loggingMessage);
            // Only the local cache is cleared: no command is sent and no notification is raised,
            // and the next parsed frame replaces the 0.
            mWeight = 0.00M;

            return rst;
        }

        /// <summary>
        /// 數據接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The lock is held for the whole read, including the 100 ms sleep. Stop's Close waits
            // for it, and a call from MonoReadLoop cannot overlap a call from the event thread.
            // When MonoReadLoop calls in, the event args are null; they are not used here.
            string loggingMessage = ""; //跟踪日志内容
            decimal getWeigth = 0.000M; //称重重量

            //接收期间 Stop 不关闭端口
            lock (this)
            if ((null != mSerialPort) && mSerialPort.IsOpen)
            {
                if (mSignal)
                {
                    //等待所有数据到达
                    System.Threading.Thread.Sleep(100);
                    // ReadExisting returns everything buffered as one string. A chunk holding two
                    // frames, such as "1.0kg\r\n2.0kg\r\n", leaves "1.0kg\r\n2.0" after the suffix
                    // is cut; that fails to parse, does not end in "RS=", and is handled as
                    // unstable.
                    string strData = mSerialPort.ReadExisting();

                    // A frame is taken as a number followed by a 4-character suffix, for example
                    // "1.234kg\r\n" yields 1.234; a chunk ending in the 3-character "RS=" is
                    // followed by the weight in the next read.
                    if (TryParseWeight(strData, out getWeigth))
                    {
                        // Negative readings are reported as 0: " -0.20kg\r\n" parses to -0.20
                        // because leading spaces and signs are accepted, and it is stored and sent
                        // as 0.00.
                        mWeight = ((getWeigth >= 0.00M)? getWeigth : 0.00M);
                        mEventNofity(OSType.WEIGHING, mWeight);
                        sw = true;
                    }
                    else if ((strData.Length >= 3) && strData.Substring(strData.Length - 3).Equals("RS="))
                    {
                        // The second read follows at once with no further sleep. If it is empty or
                        // unparsable, nothing is changed or reported, unlike the final branch
                        // below.
                        string strWeight = mSerialPort.ReadExisting();
                        if (TryParseWeight(strWeight, out getWeigth))
                        {
                            mWeight = ((getWeigth >= 0.00M) ? getWeigth : 0.00M);
                            mEventNofity(OSType.WEIGHING, mWeight);
                            sw = true;
                        }
                    }
                    else
                    {
                        // Any other chunk zeroes the cached weight and logs the raw text but sends
                        // no notification, so the listener keeps the last weight it was given.
                        mWeight = 0.00M;
                        sw = false;

                        loggingMessage = CLASS_NAME + " Weighting not stable, the weight received is " + strData;
                        Logging.Info(loggingMessage);
                    }
                }
            }
        }

        /// <summary>
        /// 數據接收(Mono): 串口有數據時調用 port_DataReceived
        /// </summary>
        private void MonoReadLoop()
        {
            // Polls every 50 ms while mSignal is set and calls the handler only when bytes are
            // waiting. A read exception clears mSignal, which ends this loop and makes IsWorking
            // false; a later Start sets mSignal again and starts a new loop.
            while (mSignal)
            {
                try
                {
                    if ((null != mSerialPort) && mSerialPort.IsOpen && (mSerialPort.BytesToRead > 0))
                    {
                        port_DataReceived(mSerialPort, null);
                    }
                }
                catch (Exception ex)
                {
                    Logging.Error(CLASS_NAME + " MonoReadLoop " + ex.Message);
                    //讀取出錯（電子秤斷開）：停止接收，報告未連接
                    mSignal = false;
                }
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 解析重量
        /// </summary>
        /// <param name="aData">接收的數據</param>
        /// <param name="aWeight">重量</param>
        /// <returns></returns>
        private bool TryParseWeight(string aData, out decimal aWeight)
        {
            // Cuts off the last four characters and parses the rest with decimal.TryParse under
            // the current culture. Null input or input shorter than four characters fails before
            // parsing, and "kg\r\n" alone leaves an empty string that fails; on every failure
            // aWeight is 0.
            aWeight = 0.000M;

            return (null != aData) && (aData.Length >= 4) && decimal.TryParse(aData.Substring(0, aData.Length - 4), out aWeight);
        }
    }
}
