/*
 * Exposes RETURN_SUCCESS, the fixed text "success", and a constructor that does nothing.
 */
using System;
namespace SOLRANIX.ZM.Util
{
    public class LhUtils
    {
        /// <summary>
        /// 返回成功
        /// </summary>
        public static readonly String RETURN_SUCCESS = "success";
        public LhUtils()
        {
        }
    }
}
