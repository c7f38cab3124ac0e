using System.Security.Cryptography;

namespace SOLRANIX.ZM.Util
{
    public static class LHEncrypt
    {
        private static string mKey = "<ENCRYPT_KEY>";

        /// <summary>
        /// 将指定的字符串进行解密
        /// </summary>
        /// <param name="aSource">待解密字符串</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string aSource)
        {
            return null;
        }

        /// <summary>
        /// 将指定的字符串进行加密
        /// </summary>
        /// <param name="aSource">待加密字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string Encrypt(string aSource)
        {
            return null;
        }

        /// <summary>
        /// 将指定的字符串进行DES加密
        /// </summary>
        /// <param name="aSource">待加密字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string DesEncrypt(string aSource)
        {
            return null;
        }

        /// <summary>
        /// 将指定的字符串进行DES解密
        /// </summary>
        /// <param name="aSource">待解密字符串</param>
        /// <returns>解密串</returns>
        public static string DesDecrypt(string aSource)
        {
            return null;
        }
    }
}
