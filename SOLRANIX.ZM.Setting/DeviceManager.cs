/*
 * Holds device objects shared across the process. The static constructor creates one PosPrint
 * before the class is first used and exposes it through PosPrinter, which callers may also
 * replace. The card methods return constant results (false or an empty string) without reading or
 * writing anything.
 */
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.Common;


namespace SOLRANIX.ZM.Setting
{
    /**
* 设备管理器 通过调用Device类的方法调用设备
*/
    public static class DeviceManager
    {
        static SOLRANIX.ZM.Device.IReadWriter
            mReadWriter = null;

        /**
         * 取得打印机对象
         */
        static public SOLRANIX.ZM.Device.PosPrint PosPrinter
        {
            get;
            set;
        }
        static DeviceManager()
        {
            PosPrinter = new SOLRANIX.ZM.Device.PosPrint();

        }

        /// <summary>
        /// 原初始化的连接非客户端上的硬件，可以通过虚线访问
        /// </summary>
        /// <returns></returns>
        static public bool InitCard()
        {
            return false;
        }

        /// <summary>
        /// 对串口出发读卡事件
        /// </summary>
        /// <returns></returns>
        static public string GetCardID()
        {
            return "";
        }
        /// <summary>
        /// 对串口出发读卡事件
        /// </summary>
        /// <returns></returns>
        static public bool SetCardId(string cardId)
        {
            return false;
        }


    }



}
