/*
 * Static helpers for host lookup, lenient string-to-number conversion, regex checks of numeric and
 * phone-like text, and null-tolerant row counts for grids and data sets. No method keeps state.
 * The conversion, check and count helpers report bad input as 0, -1 or false instead of throwing.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
namespace BA_Update
{
    public  class UpdateUtils
    {
        public static readonly String RETURN_SUCCESS = "SUCCESS";

        #region 基础函数
        public static String GetHostName()
        {
            return Dns.GetHostName();
        }

        public static String GetHostIp()
        {
            // Uses the first entry in this host's address list, rebuilt from its Address value; an
            // empty list makes the index throw.
            return (new IPAddress(Dns.GetHostByName(Dns.GetHostName()).AddressList[0].Address).ToString());
        }

        /// <summary>
        /// 字符串转整数
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static int StringToInt(String strValue)
        {
            int iRtn = 0;
            if (String.IsNullOrEmpty(strValue))
            {
                return 0;
            }
            // Text that is not a whole number, or is outside int range, yields 0, the same as
            // empty input; for example "12.5" and "3000000000" both give 0.
            try
            {
                iRtn = int.Parse(strValue);
            }
            catch (Exception)
            {
                return 0;
            }
            return iRtn;
        }

        /// <summary>
        /// 字符串转decimal
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static decimal StringToDecimal(String strValue)
        {
            decimal decimalRtn = decimal.Zero;
            if (String.IsNullOrEmpty(strValue))
            {
                return decimal.Zero;
            }
            try
            {
                // Parses with the current culture, and any failure, such as "abc", gives 0.
                decimalRtn = decimal.Parse(strValue);
            }
            catch (Exception)
            {
                return 0;
            }
            return decimalRtn;
        }


        /// <summary>
        /// 是否为数字
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns></returns>
        public static bool IsNumeric(string value)
        {
            if (value == null || value == "")
            {
                return false;
            }

            // Accepts an optional sign, then either digits with an optional point and fraction, or
            // a point followed by digits. "+3.", "-.5" and "42" match; "." and "1e3" do not.
            return Regex.IsMatch(value, "^[+-]?(\\d+[.]?\\d*|[.]\\d+)$");
        }
        /// <summary>
        /// 是否为整数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsInt(string value)
        {
            if (value == null || value == "")
            {
                return false;
            }

            return Regex.IsMatch(value, "^[+-]?\\d+$");
        }
        /// <summary>
        /// 是否为数字，返回true为大于等于0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsUnsign(string value)
        {
            if (value == null || value == "")
            {
                return false;
            }

            // Same shape as IsNumeric but with no sign allowed, so "-1" is rejected while "0"
            // passes.
            return Regex.IsMatch(value, @"^(\d+[.]?\d*|[.]\d+)$");
        }

        /// <summary>
        /// 检查字符串是否是电话
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool isTel(string value)
        {
            if (value == null || value == "")
            {
                return false;
            }

            // The pattern is unanchored, so any text that contains, for example, 123-12345678
            // matches.
            return Regex.IsMatch(value, @"\d{3}-\d{8}|\d{4}-\d{7}");
        }
        #endregion
        #region 常用函数
        #region DataGridView
        public static int GetDataGridViewCurrentValidRow(DataGridView aDGV)
        {
            if (aDGV == null)
            {
                return -1;
            }
            if (aDGV.CurrentRow == null)
            {
                return -1;
            }
            int iCurrent = aDGV.CurrentRow.Index;
            // Returns -1 when the current row index is past the grid's last row, and also when the
            // grid has no rows.
            if (aDGV.Rows.Count < 1
                || iCurrent > aDGV.RowCount - 1)
            {
                return -1;
            }
            return iCurrent;
        }
        #endregion

        #region DataSet
        public static int GetRowCountOfGataSet(DataSet aDS)
        {
            if (aDS==null)
            {
                return 0 ;
            }
            // Only the first table is counted; any other tables are ignored.
            if (aDS.Tables.Count == 0 || aDS.Tables[0] == null)
            {
                return 0;
            }
            return aDS.Tables[0].Rows.Count;
        }

        public static int GetRowCountOfTable(DataTable aTable)
        {
            if(aTable==null)
            {
                return 0;
            }
            return aTable.Rows.Count;
        }

        #endregion
        #endregion
    }
}
