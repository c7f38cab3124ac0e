using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// [订金]业务逻辑类的数据访问部分
    /// </summary>
    public partial class DepositBLL : IDisposable
    {
        /// <summary>
        /// 数据访问对象
        /// </summary>
        private SS_DepositDAL _ssDAL = new SS_DepositDAL();

        /// <summary>
        /// 释放（数据访问对象不持有连接）
        /// </summary>
        public void Dispose()
        {
            _ssDAL = null;
        }
    }
}
