/*
 * Writes a byte buffer to a port name or file path by opening it as a file stream in append mode,
 * logging and returning false on any exception instead of throwing.
 */
using System;
using System.IO;
using System.Text;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 設備端口輸出(小票打印機、錢箱、客顯)
    /// 端口為設備名(如 LPT1)或文件路徑, 指令追加寫入端口
    /// </summary>
    internal static class DevicePort
    {
        /// <summary>
        /// 中文編碼(GB2312)
        /// </summary>
        public static readonly Encoding GB2312 = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// 寫入端口
        /// </summary>
        /// <param name="aPort">端口</param>
        /// <param name="aData">指令數據</param>
        /// <param name="aClassName">調用類名(日志用)</param>
        /// <returns>是否成功</returns>
        public static bool Write(string aPort, byte[] aData, string aClassName)
        {
            try
            {
                // Append mode with shared read/write access keeps earlier content and lets other
                // handles stay open; the using block closes the stream before true is returned.
                using (FileStream tStream = new FileStream(aPort, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    tStream.Write(aData, 0, aData.Length);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logging.Error(aClassName + " write port(" + aPort + ") fail: " + ex.Message);
                return false;
            }
        }
    }
}
