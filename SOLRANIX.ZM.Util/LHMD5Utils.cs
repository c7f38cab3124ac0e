using System.Security.Cryptography;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// MD5编码
    /// </summary>
    public static class LHMD5Utils
    {
        /// <summary>
        /// 判断一个字符串的MD5值
        /// </summary>
        /// <param name="pathName">字符串的MD5</param>
        /// <returns>结果</returns>
        public static string GetMD5(string pathName)
        {
            return null;
        }
    }
}
