using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class OperatorBLL
    {
        public readonly string CLASS_NAME = "OperatorBLL";

        /**
         * 从DataRow中获取OperatorInfo实例
         */
        public OperatorInfo GetModelFromDataRow(DataRow aDR)
        {
            return null;
        }

        /**
         * 从DataTable中获取OperatorInfo实例
         */
        public OperatorInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // The row index is not range-checked; null comes back for any index.
            return null;
        }

        /**
         * 获取操作员
         */
        public DataTable GetDataTable(string aOperId)
        {
            return null;
        }

        /**
         * 获取操作员信息
         */
        public OperatorInfo GetModel(string aOperId)
        {
            // Null for every operator id, so callers must treat the operator as not found.
            return null;
        }

        /**
         * 修改操作员密码
         */
        public int ModifyPwd(string aOperId, string aOldPwd, string aNewPwd)
        {
            // Returns 0 for any ids and passwords; the old password is not compared and nothing is
            // written.
            return 0;
        }
    }
}
