/*
 * Adds an operator login log record to the local database and returns the data layer's integer
 * result.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class OperatorLogBLL
    {
        public readonly string CLASS_NAME = "OperatorLogBLL";

        /**
         * 新增操作员登录日志记录
         */
        public int AddLog(OperatorLogInfo aModel)
        {
            return DBManage.LocalDal.OperatorLog_Add(aModel);
        }
    }
}
