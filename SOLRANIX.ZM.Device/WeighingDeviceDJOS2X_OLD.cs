/*
 * Reads a scale over a System.IO.Ports.SerialPort, using the same port setup, Stop locking and
 * IsWorking rules as WeighingDeviceDHPSX but simpler parsing. Start has no try block, so a failing
 * constructor, setter or Open throws to the caller instead of returning an error code.
 * port_DataReceived treats each chunk as a bare decimal number and forwards it unclamped. There is
 * no Mono polling thread, so reading depends on the DataReceived event alone.
 */
using System;
using System.IO.Ports;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 称重设备类(DJ-OS2X 串口)
    /// </summary>
    public class WeighingDeviceDJOS2X_OLD : IWeighingDevice
    {
        /// <summary>
        /// 类名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.WeighingDeviceDJOS2X_OLD";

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
        public WeighingDeviceDJOS2X_OLD() 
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
            // SetParam must run first: with the default null port name the SerialPort constructor
            // throws, and with 0 data bits the DataBits setter throws.
            string loggingMessage = ""; //跟踪日志内容
            String rst = ErrorCode.SUCCESS;
            decimal weight = 0.000M;

            loggingMessage = CLASS_NAME + " Starting DJ OS-2X&" +
                " COM:" + this.COM +
                " int_boundrate:" + this.int_boundrate.ToString() +
                " int_databits:" + this.int_databits.ToString() +
                " COM_Stop:" + this.COM_Stop +
                " COM_Check:" + this.COM_Check;
            Logging.Info(loggingMessage);

            //加载串口
            mSerialPort = new SerialPort(this.COM, this.int_boundrate);
            //设置数据位
            mSerialPort.DataBits = this.int_databits;
            //设置停止位
            switch (COM_Stop)
            {
                // Stop bits "One"/"Two" and parity "None"/"Even"/"Odd" are mapped; other values
                // leave the SerialPort defaults.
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

            //重置重量
            mWeight = 0.00M;

            // SUCCESS whenever Open did not throw; the cached weight was zeroed just before.
            return rst;
        }

        /// <summary>
		/// 關閉稱重設備聽著服務
		/// </summary>
		/// <returns>返回錯誤信息</returns>
        public string Stop()
        {
            string loggingMessage = ""; //跟踪日志内容
            String rst = ErrorCode.SUCCESS;

            loggingMessage = CLASS_NAME + " " + "Stopping DJ OS-2X";
            Logging.Info(loggingMessage);

            // Only an open port is handled. mSignal is cleared before lock(this) so a waiting
            // handler skips its read, and the lock makes Close wait for a handler that is already
            // reading; the weight is reset afterwards.
            if ((null != mSerialPort) && mSerialPort.IsOpen)
            {
                mSerialPort.DataReceived -= new SerialDataReceivedEventHandler(port_DataReceived);
                mSignal = false;
                //等待进行中的数据接收完成后再关闭端口
                lock (this)
                {
                    mSerialPort.Close();
                }

                mWeight = 0.00M;

                loggingMessage = CLASS_NAME + " " + "Stopped DJ OS-2X";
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

            // True while the port is open and mSignal is set, that is, between a successful Start
            // and Stop.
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
            // Sends nothing to the scale and always returns SUCCESS; ZeroClear below does the
            // same.
            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// 清零
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string ZeroClear()
        {
            string rst = ErrorCode.SUCCESS;

            return rst;
        }

        /// <summary>
        /// 數據接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The whole read runs under lock(this), sleep included, which is what Stop's lock
            // waits for. Unlike the DH-PSX handler, a chunk that does not parse leaves the cached
            // weight as it was.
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
                    string strData = mSerialPort.ReadExisting();

                    // The chunk must be a bare number: "0.735\r\n" parses to 0.735 because
                    // trailing whitespace is allowed, while "0.735kg" fails and goes to the check
                    // below.
                    if (TryParseWeight(strData, out getWeigth))
                    {
                        // Not clamped: a chunk "-0.010" is stored and sent as -0.010.
                        mWeight = getWeigth;
                        mEventNofity(OSType.WEIGHING, mWeight);
                    }
                    else if (strData.Length > 0)
                    {
                        // If the chunk ends in '=', one more read is tried right away for the
                        // weight; an empty chunk (already read by the previous event) is skipped.
                        String lastCharStr = strData.Substring(strData.Length - 1, 1);
                        Char lastChar = Convert.ToChar(lastCharStr);
                        if (lastChar.Equals('='))
                        {
                            // Read at once with no extra sleep. If this second chunk is empty or
                            // not a bare number, nothing changes.
                            string strWeight = mSerialPort.ReadExisting();
                            decimal getW = 0.000M;

                            if (TryParseWeight(strWeight, out getW))
                            {
                                mWeight = getW;
                                mEventNofity(OSType.WEIGHING, mWeight);
                            }
                        }
                    }
                }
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
            // Uses the default number style and the current culture: a sign, a decimal point and
            // surrounding whitespace are accepted, letters are not, and null returns false.
            return decimal.TryParse(aData, out aWeight);
        }
    }
}
