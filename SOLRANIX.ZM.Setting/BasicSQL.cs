/*
 * Holds a table or view name together with its named query parameters, kept in a dictionary keyed
 * by parameter name.
 */
using System.Collections.Generic;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 查询条件：表名和参数
    /// </summary>
    public class BasicSQL
    {
        /// <summary>查询的表/视图</summary>
        public string TableName { get; set; }

        /// <summary>查询参数</summary>
        public SqlParms Parm { get; } = new SqlParms();

        /// <summary>
        /// 查询参数(同名参数后加的覆盖先加的)
        /// </summary>
        public class SqlParms : Dictionary<string, object>
        {
            /// <summary>加参数</summary>
            public void add(string aKey, object aValue)
            {
                // The indexer replaces an existing key, whereas Dictionary.Add would throw on a
                // duplicate.
                this[aKey] = aValue;
            }
        }
    }
}
