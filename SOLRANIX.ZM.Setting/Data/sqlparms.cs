/*
 * Holds one query condition as plain data: a column name, a comparison, the value's data type, the
 * value, an optional bracket, and the logical operator that links it to the next condition. The
 * properties store and return values without checks. ListSqlParams fills them in its Add overloads
 * and reads them in order when it writes the filter text.
 */
using System.Data.SqlClient;

namespace SOLRANIX.ZM.Setting.Data
{
    /// <summary>
    /// SqlParms类 for sqlParameter构造类 查询条件
    /// </summary>
    public class SqlParms
    {
        #region 变量
        /// <summary>
        /// Written into the filter text unchanged, so it must already be a valid column reference
        /// in the target SQL.
        /// </summary>
        private string columnName;
        /// <summary>
        /// Decides quoting in ListSqlParams: String and DateTime values are quoted, others are not.
        /// </summary>
        private ParamDataType dataType;
        private BracketPosition bracket;
        /// <summary>
        /// Its numeric value indexes the operator text table in ListSqlParams.
        /// </summary>
        private ComparOperators comparOper;
        /// <summary>
        /// Ignored for the last condition in a list, because no operator is written after it.
        /// </summary>
        private LogicalOperator logicalOper;                   //逻辑操作符
        /// <summary>
        /// May hold any type; ListSqlParams writes its string form into the SQL text.
        /// </summary>
        private object value;
        #endregion 变量
        /// <summary>
        /// 构造方法
        /// </summary>
        public SqlParms()
        {
        }
        /// <summary>
        /// 指定自定义条件项是否左右有括号
        /// </summary>
        /// <remarks>
        /// 值说明:</br>
        /// 如果当前参数没有括号，使用<see cref="BracketPosition.None"/></br>
        /// 参数前有左括号<see cref="BracketPosition.Begin" /></br>
        /// 参数后有右括号<see cref="BracketPosition.End" /></br>
        /// </remarks>
        public BracketPosition Bracket
        {
            get { return this.bracket; }
            set { this.bracket = value; }
        }
        /// <summary>
        /// sets/gets the name of a column dependent of the value in this parameter
        /// object.
        /// </summary>
        /// <remarks>
        /// This allows strongly typed parameter objects to set the column name resulting
        /// in more type safe query construction.
        /// </remarks>
        public string ColumnName
        {
            get { return this.columnName; }
            set { this.columnName = value; }
        }
        /// <summary>
        /// 指定当前条件项的比较运算符
        /// </summary>
        public ComparOperators ComparOper
        {
            get { return this.comparOper; }
            set { this.comparOper = value; }
        }
        /// <summary>
        /// 获取当前参数的数据类型
        /// </summary>
        public ParamDataType DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; }
        }
        /// <summary>
        /// 指定当前条件项与下一个条件之间的逻辑操作符
        /// </summary>
        public LogicalOperator LogicalOper
        {
            get { return this.logicalOper; }
            set { this.logicalOper = value; }
        }
        /// <summary>
        /// 值
        /// </summary>
        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
