using System;
using System.Data.SqlClient;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 参数化查询
    /// </summary>
    public class SqlParam
    {
        /// <summary>
        /// SQL
        /// </summary>
        public String mSQL;
        /// <summary>
        /// 参数
        /// </summary>
        public SqlParameter[] mParam;
    }
}
