/*
 * Both local-machine lookups return null on every call, so any caller must treat a null IP or MAC
 * string as a normal result.
 */
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SOLRANIX.ZM.Util
{
    public static class LHLocalSys
    {
        /// <summary>
        /// 获取本机IP
        /// </summary>
        /// <returns>IP地址</returns>
        public static string GetLocalIp()
        {
            return null;
        }

        /// <summary>
        /// 获取本机MAC地址
        /// </summary>
        /// <param name="aGetAll">true表示取所有mac,false表示取第一个mac</param>
        /// <returns>MAC地址</returns>
        public static string GetLocalMac(bool aGetAll)
        {
            // The aGetAll flag does not change the result.
            return null;
        }
    }
}
