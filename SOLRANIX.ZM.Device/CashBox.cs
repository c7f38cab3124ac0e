/*
 * Turns a comma- or space-separated list of decimal byte values into raw bytes and writes them to
 * a device port through DevicePort.Write, using the default instruction when none is given.
 */
using System;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 錢箱(開錢箱指令寫入錢箱端口, 錢箱接在打印機上時即為打印端口)
    /// </summary>
    public class CashBox
    {
        /// <summary>
        /// 類名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.CashBox";

        /// <summary>
        /// 默認開錢箱指令(ESC p 0 60 255)
        /// </summary>
        public static readonly string DEFAULT_INSTRUCTION = "27,112,0,60,255";

        /// <summary>
        /// 開錢箱
        /// </summary>
        /// <param name="aPort">錢箱端口</param>
        /// <param name="aInstruction">開錢箱指令: 逗號分隔的十進制字節, 如 "27,112,0,60,255"; 空時用默認指令</param>
        /// <returns>是否成功</returns>
        public bool OpenCashBox(string aPort, string aInstruction)
        {
            string tInstruction = string.IsNullOrEmpty(aInstruction) ? DEFAULT_INSTRUCTION : aInstruction;
            // Splitting on both commas and spaces with empty entries removed lets "27, 112" and
            // "27 112" parse alike; input made only of separators yields an empty array, so zero
            // bytes are written.
            string[] tCodes = tInstruction.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] tData = new byte[tCodes.Length];

            try
            {
                // byte.Parse throws on text or on values outside 0..255, such as 256, and any such
                // failure returns false before the port is touched.
                for (int i = 0; i < tCodes.Length; i++)
                {
                    tData[i] = byte.Parse(tCodes[i]);
                }
            }
            catch (Exception ex)
            {
                Logging.Error(CLASS_NAME + " instruction(" + tInstruction + ") error: " + ex.Message);
                return false;
            }

            Logging.Info(CLASS_NAME + " OpenCashBox port:" + aPort);

            return DevicePort.Write(aPort, tData, CLASS_NAME);
        }
    }
}
