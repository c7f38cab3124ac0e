using System;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 数据库类型转化
    /// </summary>
    public static class LHDbValueTrans
    {
        /// <summary>
        /// 将Object专程为Bool
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <returns>Bool</returns>
        public static bool GetBool(Object aObj)
        {
            return true;
        }

        /// <summary>
        /// 将Object专程为Bool
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>Bool</returns>
        public static bool GetBool(Object aObj, bool aDefaultValue)
        {
            return true;
        }


        /// <summary>
        /// 将Object专程为Char
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>Char</returns>
        public static Char GetChar(Object aObj, Char aDefaultValue)
        {
            return Char.MinValue;
        }

        /// <summary>
        /// 将Object专程为DateTime
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <returns>DateTime</returns>
        public static DateTime? GetDateTime(Object aObj)
        {
            if (aObj == null || aObj == DBNull.Value || aObj.ToString().Trim() == "")
            {
                return null;
            }
            return Convert.ToDateTime(aObj);
        }

        /// <summary>
        /// 将Object专程为DateTime
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>DateTime</returns>
        public static DateTime GetDateTime(Object aObj, DateTime aDefaultValue)
        {
            return GetDateTime(aObj) ?? aDefaultValue;
        }

        /// <summary>
        /// 将Object专程为Decimal
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <returns>Decimal</returns>
        public static decimal GetDecimal(Object aObj)
        {
            return GetDecimal(aObj, 0);
        }

        /// <summary>
        /// 将Object专程为Decimal
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>Decimal</returns>
        public static decimal GetDecimal(Object aObj, decimal aDefaultValue)
        {
            decimal rValue;
            return aObj == null || aObj == DBNull.Value || !decimal.TryParse(aObj.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rValue)
                ? aDefaultValue : rValue;
        }

        /// <summary>
        /// 将Object专程为Double
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>Double</returns>
        public static Double GetDouble(Object aObj, Double aDefaultValue)
        {
            return 0;
        }

        /// <summary>
        /// 将Object专程为Float
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <returns>Float</returns>
        public static float GetFloat(Object aObj)
        {
            return 0;
        }

        /// <summary>
        /// 将Object专程为Float
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>Float</returns>
        public static float GetFloat(Object aObj, long aDefaultValue)
        {
            return 0;
        }

        /// <summary>
        /// 将Object专程为Int
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <returns>Int</returns>
        public static int GetInt(object aObj)
        {
            return (int)GetDecimal(aObj, 0);
        }

        /// <summary>
        /// 将Object专程为Int
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>Int</returns>
        public static int GetInt(object aObj, int aDefaultValue)
        {
            return 0;
        }

        /// <summary>
        /// 将Object专程为Long
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <returns>Long</returns>
        public static long GetLong(object aObj)
        {
            return 0;
        }

        /// <summary>
        /// 将Object专程为Long
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>Long</returns>
        public static long GetLong(object aObj, int aDefaultValue)
        {
            return 0;
        }

        /// <summary>
        /// 将Object专程为Short
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <returns>Short</returns>
        public static Int16 GetShort(Object aObj)
        {
            return 0;
        }

        /// <summary>
        /// 将Object专程为Short
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>Short</returns>
        public static Int16 GetShort(Object aObj, Int16 aDefaultValue)
        {
            return 0;
        }

        /// <summary>
        /// 将Object专程为String
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <returns>String</returns>
        public static string GetString(object aObj)
        {
            return aObj == null || aObj == DBNull.Value ? "" : aObj.ToString();
        }

        /// <summary>
        /// 将Object专程为String
        /// </summary>
        /// <param name="aObj">Object对象</param>
        /// <param name="aDefaultValue">默认值</param>
        /// <returns>String</returns>
        public static string GetString(object aObj, string aDefaultValue)
        {
            return null;
        }
    }
}
