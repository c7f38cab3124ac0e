using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 系统注册
    /// </summary>
    public class SysRegBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 注册码操作

        /// <summary>
        /// 取得软件序列号对应的注册码
        /// </summary>
        /// <param name="aSN"></param>
        /// <returns></returns>
        public string GetRegNo(string aSN)
        {
            return null;
        }

        /// <summary>
        /// 设置注册码
        /// </summary>
        /// <param name="aSN"></param>
        /// <param name="aRegNo"></param>
        /// <returns></returns>
        public bool SetRegNo(string aSN, string aRegNo)
        {
            return true;
        }

        #endregion
    }
}
