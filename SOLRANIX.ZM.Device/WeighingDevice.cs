/*
 * Fronts one weighing scale as a lazily created single instance shared through Instance. A setup
 * call picks one of three scale drivers by model string, and Start, Stop, IsWorking, SkinPeel and
 * ZeroClear are forwarded to that driver when one exists. Setup stops any earlier driver, hands
 * the new one the stored notify object and its serial settings, but does not start it.
 * WeighingEventNofity is the only method here that stores a nonzero weight, which GetWeight
 * returns; Start and Stop (when a driver exists) and ClearValue reset it to zero. SetEventNotify
 * must come before either SetDeviceParam overload, because only they pass the notify object on.
 */
using System;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 称重設備類(單例)
    /// </summary>
    public class WeighingDevice
    {
        /// <summary>
        /// 類名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.WeighingDevice";

        /// <summary>
        /// DJ-OS2X型號設備
        /// </summary>
        public readonly string DEVICE_DJ_OS2X = "DJ-OS2X";

        /// <summary>
        /// DJ-PS1型號設備
        /// </summary>
        public readonly string DEVICE_DJ_PS1 = "DJ-PS1";

        /// <summary>
        /// DH-PSX型號設備
        /// </summary>
        public readonly string DEVICE_DH_PSX = "DH-PSX";

        /// <summary>
        /// 裝置類型
        /// </summary>
        private string mDeviceType = "";

        /// <summary>
        /// 單例設備
        /// </summary>
        private static volatile WeighingDevice mWeighingDevice;

        /// <summary>
        /// 對象信號
        /// </summary>
        private static readonly object mLockObj = new object();

        /// <summary>
        /// 稱重設備
        /// </summary>
        private IWeighingDevice mIWeighingDeviceObj;

        /// <summary>
        /// 事件通知
        /// </summary>
        private EventNofity mEventNofity;

        /// <summary>
        /// 重量
        /// </summary>
        private decimal mWeight = 0.000M;

        /// <summary>
        /// 屬性:(單例對象)
        /// </summary>
        public static WeighingDevice Instance  // 单例 及 双检锁
        {
            get
            {
                // The unlocked null test lets every call after the first skip the lock. Because
                // the field is volatile, a thread that sees a non-null instance also sees it fully
                // constructed.
                if (null == mWeighingDevice)
                {
                    lock (mLockObj)
                    {
                        // Tested again inside the lock because another thread may have created the
                        // instance between the first test and getting mLockObj; without this
                        // second test two instances could be built and one of them lost.
                        if (null == mWeighingDevice)
                        {
                            mWeighingDevice = new WeighingDevice();
                        }
                    }
                }

                return mWeighingDevice;
            }
        }

        /// <summary>
        /// 構造函數
        /// </summary>
        private WeighingDevice() 
        {
        }

        /// <summary>
        /// 查詢系統參數
        /// </summary>
        /// <param name="aKeyField">查詢字段鍵</param>
        /// <param name="aKeyValue">查詢字段值</param>
        /// <returns></returns>
        private string WeighingGetParam(string aKeyField, string aKeyValue) 
        {
            // Only checks that a system parameter row with this key field and value exists; the
            // row's value is not read here. A missing row is logged with just the class name and
            // mapped to OF_WEIGHING_DEVICE_ERROR_GRAPH_SET_START_FAILED; otherwise SUCCESS is
            // returned.
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;

            //1.查詢Param配置是否存在
            if (null == SystemParam.Instance.GetSystemParams(aKeyField, aKeyValue))
            {
                loggingMessage = CLASS_NAME + " not found";
                Logging.Error(loggingMessage);
                return ErrorCode.OF_WEIGHING_DEVICE_ERROR_GRAPH_SET_START_FAILED;
            }

            return rst;
        }

        /// <summary>
        /// 查詢系統參數
        /// </summary>
        /// <param name="aKeyField">查詢字段鍵</param>
        /// <param name="aKeyValue">查詢字段值</param>
        /// <param name="aSubKeyValue">子查詢字段值</param>
        /// <returns></returns>
        private string WeighingGetParam(string aKeyField, string aKeyValue, string aSubKeyValue)
        {
            // Same check as the two-argument overload, but aKeyField is passed twice, as the key
            // field of both the main and the sub lookup. The "SerialPort" check therefore looks up
            // ("ParamName", "WeighingDevice", "ParamName", "SerialPort"), the same four keys
            // SetDeviceParam reads again when it calls SetParam.
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;

            //1.查詢Param配置是否存在
            if (null == SystemParam.Instance.GetSystemParams(aKeyField, aKeyValue, aKeyField, aSubKeyValue))
            {
                loggingMessage = CLASS_NAME + " not found";
                Logging.Error(loggingMessage);
                return ErrorCode.OF_WEIGHING_DEVICE_ERROR_GRAPH_SET_START_FAILED;
            }

            return rst;
        }

        /// <summary>
        /// 顯示電子秤重量
        /// </summary>
        /// <param name="aType">類型</param>
        /// <param name="aValue">信息</param>
        public void WeighingEventNofity(int aType, decimal aValue) 
        {
            string loggingMessage = ""; //跟踪日志內容

            loggingMessage = CLASS_NAME + " 電子秤重量 " + "aType:" + aType.ToString() + 
                " aValue:" + aValue.ToString();
            Logging.Info(loggingMessage);

            // aType is only logged; every type stores aValue the same way. Negative values are
            // clamped, so -0.015 is cached as 0 while 1.250 is cached unchanged, and GetWeight
            // later returns that cached value.
            mWeight = ((aValue >= 0) ? aValue : 0);
        }

        /// <summary>
        /// 設置事件通知對象
        /// </summary>
        /// <param name="aEventNotify">事件通知對象</param>
        public void SetEventNotify(EventNofity aEventNotify)
        {
            // Only stored here. The object reaches a driver when a SetDeviceParam overload runs,
            // so changing it after setup has no effect on the driver until SetDeviceParam is
            // called again.
            this.mEventNofity = aEventNotify;
        }

        /// <summary>
        /// 啟動稱重設備聽著服務
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string Start()
        {
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;

            // Every created model is started here and the driver's error message comes back; with
            // no device this returns SUCCESS.
            if (null != this.mIWeighingDeviceObj)
            {
                rst = this.mIWeighingDeviceObj.Start();
                // The cached weight is zeroed after the driver's Start whatever that call
                // returned, so GetWeight reports 0 until the driver sends a new reading.
                mWeight = 0.00M;

                loggingMessage = CLASS_NAME + " " + this.mDeviceType + " (mIWeighingDeviceObj.Start())";
                Logging.Info(loggingMessage);
            }

            return rst;
        }

        /// <summary>
        /// 關閉稱重設備聽著服務
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string Stop()
        {
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;

            // The driver's own Stop result is ignored; this method returns SUCCESS in every case,
            // including when no driver has been set up.
            if (null != this.mIWeighingDeviceObj)
            {
                this.mIWeighingDeviceObj.Stop();
                mWeight = 0.00M;

                loggingMessage = CLASS_NAME + " " + this.mDeviceType + " mIWeighingDeviceObj.Stop()";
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

            // The && short-circuits, so the driver's IsWorking is never called when no driver
            // exists; in that case the result is false.
            if ((null != this.mIWeighingDeviceObj) && this.mIWeighingDeviceObj.IsWorking())
            {
                rst = true;
            }

            return rst;
        }

        /// <summary>
        /// 設置設備參數
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string SetDeviceParam()
        {
            // Checks that the model row and the five serial sub-rows exist, in that order, and
            // returns the error code of the first one missing. It never creates a driver: the
            // model value is not read, and with no driver from the six-argument overload the
            // method returns SUCCESS after the checks.
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;

            //1.查詢【裝置類型】
            rst = this.WeighingGetParam("ParamName", "WeighingDevice");
            if (!rst.Equals(ErrorCode.SUCCESS))
            {
                return rst;
            }

            //2.查詢【端口名】
            rst = this.WeighingGetParam("ParamName", "WeighingDevice", "SerialPort");
            if (!rst.Equals(ErrorCode.SUCCESS))
            {
                return rst;
            }

            //3.查詢【速率】
            rst = this.WeighingGetParam("ParamName", "WeighingDevice", "Speed");
            if (!rst.Equals(ErrorCode.SUCCESS))
            {
                return rst;
            }

            //4.查詢【數據位】
            rst = this.WeighingGetParam("ParamName", "WeighingDevice", "DataBits");
            if (!rst.Equals(ErrorCode.SUCCESS))
            {
                return rst;
            }

            //5.查詢【停止位】
            rst = this.WeighingGetParam("ParamName", "WeighingDevice", "StopByte");
            if (!rst.Equals(ErrorCode.SUCCESS))
            {
                return rst;
            }

            //6.查詢【检定位】
            rst = this.WeighingGetParam("ParamName", "WeighingDevice", "CheckType");
            if (!rst.Equals(ErrorCode.SUCCESS))
            {
                return rst;
            }

            // Speed and DataBits go through int.Parse, so non-numeric text in those rows throws
            // FormatException out of this method instead of returning an error code.
            if (null != this.mIWeighingDeviceObj)
            {
                // The notify object is pushed again here, so a SetEventNotify made after the first
                // setup also reaches the existing driver.
                this.mIWeighingDeviceObj.SetEventNotify(this.mEventNofity);

                //7.設置稱重設備參數
                rst = this.mIWeighingDeviceObj.SetParam(
                    SystemParam.Instance.GetSystemParams("ParamName", "WeighingDevice", "ParamName", "SerialPort").ParamValue,
                    int.Parse(SystemParam.Instance.GetSystemParams("ParamName", "WeighingDevice", "ParamName", "Speed").ParamValue),
                    int.Parse(SystemParam.Instance.GetSystemParams("ParamName", "WeighingDevice", "ParamName", "DataBits").ParamValue),
                    SystemParam.Instance.GetSystemParams("ParamName", "WeighingDevice", "ParamName", "StopByte").ParamValue,
                    SystemParam.Instance.GetSystemParams("ParamName", "WeighingDevice", "ParamName", "CheckType").ParamValue
                );
            }

            return rst;
        }

        /// <summary>
        /// 設置設備參數
        /// </summary>
        /// <param name="aDeviceType">裝置類型</param>
        /// <param name="aPortName">端口名</param>
        /// <param name="aBaudRate">速率</param>
        /// <param name="aDataBits">數據位</param>
        /// <param name="aStopByte">停止位</param>
        /// <param name="aCheckType">检定位</param>
        /// <returns>返回錯誤信息</returns>
        public string SetDeviceParam(string aDeviceType, string aPortName, int aBaudRate, int aDataBits, string aStopByte, string aCheckType)
        {
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;
            IWeighingDevice rIWeighingDevice = null;
            WeighingDeviceDJPS1 rWeighingDeviceDJPS1 = null;
            WeighingDeviceDJOS2X rWeighingDeviceDJOS2X = null;
            WeighingDeviceDHPSX rWeighingDeviceDHPSX = null;

            // mDeviceType is assigned even when the model is unknown. Matching is exact and
            // case-sensitive: "DJ-PS1" selects WeighingDeviceDJPS1, while "dj-ps1" matches nothing
            // and leaves the current driver in place.
            this.mDeviceType = aDeviceType;

            //1.根據不同型號的電子秤實例化
            if (this.DEVICE_DJ_PS1.Equals(this.mDeviceType)) //PS1
            {
                rWeighingDeviceDJPS1 = new WeighingDeviceDJPS1();
                rIWeighingDevice = rWeighingDeviceDJPS1;
            }
            else if (this.DEVICE_DJ_OS2X.Equals(this.mDeviceType)) //OS2X
            {
                rWeighingDeviceDJOS2X = new WeighingDeviceDJOS2X();
                rIWeighingDevice = rWeighingDeviceDJOS2X;
            }
            else if (this.DEVICE_DH_PSX.Equals(this.mDeviceType)) //PSX
            {
                rWeighingDeviceDHPSX = new WeighingDeviceDHPSX();
                rIWeighingDevice = rWeighingDeviceDHPSX;
            }

            //2.關閉原有的稱重設備，設置事件通知對象及稱重設備參數
            if (null != rIWeighingDevice)
            {
                // The old driver is stopped through this.Stop before the field is replaced,
                // because after the assignment it could no longer be reached. mDeviceType already
                // holds the new model, so that Stop logs the new name. The new driver is
                // configured but not started; the caller must call Start afterwards.
                this.Stop();
                this.mIWeighingDeviceObj = rIWeighingDevice;
                rIWeighingDevice.SetEventNotify(this.mEventNofity);
                // The driver's SetParam result is returned. Each driver that can be created here
                // only stores the values and returns SUCCESS, so no port is touched until Start.
                rst = rIWeighingDevice.SetParam(aPortName, aBaudRate, aDataBits, aStopByte, aCheckType);
            }

            // An unknown model string creates no device and returns SUCCESS.
            return rst;
        }

        /// <summary>
        /// 去皮歸零
        /// </summary>
        /// <returns></returns>
        public string SkinPeel()
        {
            // The log line names the driver's runtime class, or nothing when none is set. Without
            // a driver the failure is only logged as an error and SUCCESS is still returned.
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;

            loggingMessage = CLASS_NAME + " " + this.mDeviceType + " ready(" + ((null != this.mIWeighingDeviceObj) ? this.mIWeighingDeviceObj.GetType().Name : "") + ".SkinPeel())";
            Logging.Info(loggingMessage);

            if (null != this.mIWeighingDeviceObj)
            {
                rst = this.mIWeighingDeviceObj.SkinPeel();
            }
            else 
            {
                loggingMessage = CLASS_NAME + " " + this.mDeviceType + "(SkinPeel()) fail";
                Logging.Error(loggingMessage);
            }

            return rst;
        }

        /// <summary>
        /// 清零
        /// </summary>
        /// <returns>返回錯誤信息</returns>
        public string ZeroClear()
        {
            // Same pattern as SkinPeel. What zero clearing does depends on the driver:
            // WeighingDeviceDHPSX only clears its own cache, WeighingDeviceDJOS2X does nothing,
            // and WeighingDeviceDJPS1 calls the native ClearZero. With no driver only an error is
            // logged and SUCCESS is returned.
            string loggingMessage = ""; //跟踪日志內容
            string rst = ErrorCode.SUCCESS;

            loggingMessage = CLASS_NAME + " " + this.mDeviceType + " ready(" + ((null != this.mIWeighingDeviceObj) ? this.mIWeighingDeviceObj.GetType().Name : "") + ".ZeroClear())";
            Logging.Info(loggingMessage);

            if (null != this.mIWeighingDeviceObj)
            {
                rst = this.mIWeighingDeviceObj.ZeroClear();
            }
            else
            {
                loggingMessage = CLASS_NAME + " " + this.mDeviceType + "(ZeroClear()) fail";
                Logging.Error(loggingMessage);
            }

            return rst;
        }

        /// <summary>
        /// 獲得重量
        /// </summary>
        /// <returns></returns>
        public decimal GetWeight()
        {
            // Returns the value cached by WeighingEventNofity without asking the driver. Each call
            // writes an Info log line, so polling the weight produces one log line per poll.
            string loggingMessage = ""; //跟踪日志內容
            decimal rst = 0.000M;

            loggingMessage = CLASS_NAME + " " + this.mDeviceType + " mWeight:" + mWeight.ToString();
            Logging.Info(loggingMessage);

            rst = mWeight;

            return rst;
        }

        /// <summary>
        /// 清除 
        /// </summary>
        public void ClearValue()
        {
            string loggingMessage = ""; //跟踪日志內容

            // Only this cache is reset; any weight stored inside the driver is left as it is.
            mWeight = 0.00M;

            loggingMessage = CLASS_NAME + " init mWeight";
            Logging.Info(loggingMessage);
        }
    }
}
