/*
 * Collects query conditions as SqlParms items and turns them into SQL filter or WHERE text, with
 * the values written inline as literals. Each Add overload appends a condition unless a matching
 * one is already listed. GetFilterSentence walks the list in insertion order, adding brackets and
 * joining each item to the next with its logical operator. GetWhereSentence puts a neutral first
 * term in front of that text. A separate SqlParameter array can also be held, but assigning it
 * empties the condition list, and Clear resets both.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SOLRANIX.ZM.Setting.Data
{
    /// <summary>
    /// 用于自定义集合(SqlParms)操作，提供一些常用方法
    /// </summary>
    public class ListSqlParams
    {
        #region 成员变量
        /// <summary>
        /// Conditions in the order they were added; that order is the order they appear in the
        /// generated text.
        /// </summary>
        private List<SqlParms> listParms;
        /// <summary>
        /// Stays null until the SqlParms setter assigns it; nothing in this class builds it from
        /// the condition list.
        /// </summary>
        private SqlParameter[] sqlParameters;
        /// <summary>比较运算符的SQL写法，按<see cref="ComparOperators"/>的值排列</summary>
        private static readonly string[] mComparOperSql = { "=", ">", "<", ">=", "<=", "like", "in", "not in", "is", "<>" };
        #endregion 成员变量

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public ListSqlParams()
        {
            // Created here so Add and GetFilterSentence can use it without null checks; Clear
            // empties it but never sets it to null.
            this.listParms = new List<SqlParms>();
        }
        #endregion 构造方法

        #region 从集合中查找某一项
        /// <summary>
        /// 添加自定义sqlParameter参数
        /// </summary>
        /// <param name="columnName">参数名</param>
        /// <param name="operType">比较运算符<see cref="ComparOperators"/></param>
        /// <param name="dataType">参数类型<see cref="ParamDataType"/></param>
        /// <param name="value">参数值</param>
        public void Add(string columnName, ComparOperators operType, ParamDataType dataType, object value)
        {
            bool add = true;
            //如果参数中有多个同名参数，会出现问题
            for(int i=0;i<this.listParms.Count;i++)
            {
                SqlParms parms = this.listParms[i];
                // A condition counts as present when its stored column name equals the argument
                // with dots removed and its value is Equal; operator and data type are not
                // compared, so the same column and value with another operator is not added.
                if (parms.ColumnName == this.FormatColumnName(columnName)
                    && parms.Value.Equals(value))
                  {
                      add = false;
                      break;
                  }
            }
            if (add)
            {
                // New items always get And as the link to the next condition and no bracket; the
                // column name is stored as passed, dots included.
                this.listParms.Add(
                new SqlParms { ColumnName = columnName, ComparOper = operType, DataType = dataType, Value = value, LogicalOper = LogicalOperator.And, Bracket = BracketPosition.None });
            }
        }
        /// <summary>
        /// 添加自定义sqlParameter参数
        /// </summary>
        /// <param name="columnName">参数名</param>
        /// <param name="operType">比较运算符<see cref="ComparOperators"/></param>
        /// <param name="dataType">参数类型<see cref="ParamDataType"/></param>
        /// <param name="value">参数值</param>
        /// <param name="logicOper">逻辑操作符,表示当前参数与下一个参数之间关系<see cref="LogicalOperator"/></param>
        public void Add(string columnName, ComparOperators operType, ParamDataType dataType, object value, LogicalOperator logicOper)
        {
            bool add = true;
            //如果参数中有多个同名参数，会出现问题
            for (int i = 0; i < this.listParms.Count; i++)
            {
                SqlParms parms = this.listParms[i];
                // Same check as the four-argument overload, plus the logical operator must match,
                // so the same column and value with a different link is added again.
                if (parms.ColumnName == this.FormatColumnName(columnName)
                    && parms.Value.Equals(value)
                    && parms.LogicalOper == logicOper)
                {
                    add = false;
                    break;
                }
            }
            if (add)
            {
                this.listParms.Add(
                    new SqlParms { ColumnName = columnName, ComparOper = operType, DataType = dataType, Value = value, LogicalOper = logicOper, Bracket = BracketPosition.None });
            }
        }
        /// <summary>
        /// 添加自定义sqlParameter参数
        /// </summary>
        /// <param name="columnName">参数名</param>
        /// <param name="operType">比较运算符<see cref="ComparOperators"/></param>
        /// <param name="dataType">参数类型<see cref="ParamDataType"/></param>
        /// <param name="value">参数值</param>
        /// <param name="logicOper">逻辑操作符,表示当前参数与下一个参数之间关系<see cref="LogicalOperator"/></param>
        /// <param name="bracket">
        /// 括号标志位,标志当前参数前有左括号'('还是后有右括号')'</br>
        /// 如果当前参数没有括号，使用<see cref="BracketPosition.None"/></br>
        /// 参数前有左括号<see cref="BracketPosition.Begin" /></br>
        /// 参数后有右括号<see cref="BracketPosition.End" /></br>
        /// </param>
        public void Add(string columnName, ComparOperators operType, ParamDataType dataType, object value, LogicalOperator logicOper, BracketPosition bracket)
        {
            bool add = true;
            //如果参数中有多个同名参数，会出现问题
            for (int i = 0; i < this.listParms.Count; i++)
            {
                SqlParms parms = this.listParms[i];
                // Here the bracket position must also match before the condition counts as already
                // present.
                if (parms.ColumnName == this.FormatColumnName(columnName)
                    && parms.Value.Equals(value)
                    && parms.LogicalOper == logicOper
                    && parms.Bracket == bracket)
                {
                    add = false;
                    break;
                }
            }
            if (add)
            {
                this.listParms.Add(
                    new SqlParms { ColumnName = columnName, ComparOper = operType, DataType = dataType, Value = value, LogicalOper = logicOper, Bracket = bracket });
            }
        }
        /// <summary>
        /// 取得符合Sql语句参数
        /// </summary>
        /// <param name="str">参数</param>
        /// <returns>符合Sql语句的参数</returns>
        private string FormatColumnName(string str)
        {
            // Removes every '.', e.g. "t.Name" becomes "tName"; a null argument throws here.
            str = str.Replace(".", "");
            return str;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 返回SqlParms列表
        /// </summary>
        public List<SqlParms> ListParms
        {
            get { return this.listParms; }
        }
        /// <summary>
        /// 返回参数数组
        /// </summary>
        public SqlParameter[] SqlParms
        {
            get { return this.sqlParameters; }
            set
            {
                // Assigning the array discards all conditions added so far, so GetFilterSentence
                // returns an empty string until Add is called again.
                if (this.listParms != null)
                {
                    this.listParms.Clear();
                }
                this.sqlParameters = value;
            }
        }
        #endregion 属性

        #region 方法
        /// <summary>
        /// 清空列表
        /// </summary>
        public void Clear()
        {
            if (this.listParms != null)
            {
                this.listParms.Clear();
            }
            if (this.sqlParameters != null)
            {
                // The array keeps its length; each slot is set to null rather than the array being
                // replaced.
                for (int i = 0; i < this.sqlParameters.Length; i++)
                {
                    this.sqlParameters[i] = null;
                }
            }
        }
        /// <summary>
        /// 取sql过滤句(如果有括号，左右括号与内容紧挨)
        /// </summary>
        /// <returns></returns>
        public string GetFilterSentence()
        {
            // Example: item A (Name, operator index 0, String, "O'K", And, Begin) then item B
            // (Age, operator index 1, a non-string type, 5, And, End) gives " ( Name = 'O''K' And
            // Age > 5 )"; B's logical operator is left out because B is last.
            string sqlstr = "";
            //如果有括号，左右括号与内容紧挨
            for (int i = 0; i < this.listParms.Count; i++)
            {
                // A closing item writes its condition without the space after the operator, then "
                // )", and skips the common path below via continue.
                if (this.listParms[i].Bracket == BracketPosition.End)
                {
                    sqlstr += " " + this.listParms[i].ColumnName + " "
                        + mComparOperSql[(int)this.listParms[i].ComparOper];
                    // String and DateTime values become quoted literals with each single quote
                    // doubled; any other type is written as its ToString text without quotes.
                    if (this.listParms[i].DataType == ParamDataType.String
                        || this.listParms[i].DataType == ParamDataType.DateTime)
                        sqlstr += "'" + Convert.ToString(this.listParms[i].Value).Replace("'", "''") + "'";
                    else
                        sqlstr += " " + this.listParms[i].Value;
                    sqlstr += " ";
                    sqlstr += ")";
                    // The last item never gets a trailing logical operator, so its LogicalOper
                    // setting has no effect.
                    if (i < this.listParms.Count - 1)
                        sqlstr += " "+this.listParms[i].LogicalOper.ToString()+" ";
                    continue;
                }
                else if (this.listParms[i].Bracket == BracketPosition.Begin)
                {
                    // The opening bracket is written before the condition, then the normal path
                    // continues; a Begin item never closes its own bracket.
                    sqlstr += " (";
                }
                sqlstr += " " + this.listParms[i].ColumnName + " "
                    + mComparOperSql[(int)this.listParms[i].ComparOper] + " ";
                if (this.listParms[i].DataType == ParamDataType.String
                    || this.listParms[i].DataType == ParamDataType.DateTime)
                    sqlstr += "'" + Convert.ToString(this.listParms[i].Value).Replace("'", "''") + "'";
                else
                    sqlstr += " " + this.listParms[i].Value;
                if (i < this.listParms.Count - 1)
                    sqlstr += " "+this.listParms[i].LogicalOper.ToString()+" ";
            }
            return sqlstr;
        }
        /// <summary>
        /// 返回过滤后的sql参数字符串
        /// </summary>
        /// <returns></returns>
        public string GetWhereSentence()
        {
            string sqlstr = this.GetFilterSentence();
            // An empty condition list gives an empty filter, and then no WHERE keyword is produced
            // at all.
            if (sqlstr != "" && sqlstr != null)
            {
                // The filter is built a second time rather than reusing sqlstr; both calls read
                // the same list, so the text is the same.
                sqlstr = " 1=1 and" + this.GetFilterSentence();       //加1=1防止第一个参数使用括号时出错
                // The result starts with "where" and no leading space, e.g. "where 1=1 and ( Name
                // = 'O''K' ...", so the text before it must end in a space.
                return "where" + sqlstr;
            }
            else
            {
                return "";
            }
        }
        #endregion 方法
    }
}
