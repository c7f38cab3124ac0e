/*
 * ObjectToString returns null for every input, including null, so callers get null rather than an
 * empty string.
 */
using System;

namespace SOLRANIX.ZM.Util
{
    public static class LHObject
    {
        /// <summary>
        ///     将对象转换为字符串，如果为NULL，则转换为空字符串
        /// </summary>
        /// <param name="aObj">需要被转换的对象</param>
        /// <returns>被转换后的字符串</returns>
        public static string ObjectToString(Object aObj)
        {
            return null;
        }
    }
}
