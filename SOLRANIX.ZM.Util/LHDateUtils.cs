using System;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// Static date helpers. Callers should use GetInvalidDatetime rather than a literal when they
    /// need the "empty date" value.
    /// </summary>
    public static class LHDateUtils
    {
        /// <summary>
        /// 判断闰年
        /// </summary>
        /// <param name="yN"></param>
        /// <returns></returns>
        public static bool IsLeap(int yN)
        {
            return true;
        }

        /// <summary>
        /// 获取下一个闰年
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetLaunDay(DateTime dt)
        {
            return DateTime.MinValue;
        }

        /// <summary>
        /// 获取两个时间之间的月数(包含两端时间)
        /// </summary>
        /// <param name="aStart"></param>
        /// <param name="aEnd"></param>
        /// <returns></returns>
        public static int GetMonthNumOfTwoDate(DateTime aStart, DateTime aEnd)
        {
            return 0;
        }

        /// <summary>
        /// 获取两个时间之间的季度数(包含两端时间)
        /// </summary>
        /// <param name="aStart"></param>
        /// <param name="aEnd"></param>
        /// <returns></returns>
        public static int GetQuarterNumOfTwoDate(DateTime aStart, DateTime aEnd)
        {
            return 0;
        }

        /// <summary>
        /// 获取某个日期所在的季度
        /// </summary>
        /// <param name="aDate"></param>
        /// <returns></returns>
        public static int GetQuarterOfDate(DateTime aDate)
        {
            return 0;
        }

        /// <summary>
        /// 由日期类型（DateTime）格式化为日期格式的字符串（yyyy-MM-dd）
        /// </summary>
        /// <param name="aDt">日期类型DateTime</param>
        /// <returns>日期格式字符串（yyyy-MM-dd）</returns>
        public static string GetDateStringFormDT(DateTime aDt)
        {
            return null;
        }

        /// <summary>
        /// 由日期类型（DateTime）格式化为日期时间格式的字符串（yyyy-MM-dd hh:mm:ss）
        /// </summary>
        /// <param name="aDt">日期类型DateTime</param>
        /// <returns>日期时间格式字符串（yyyy-MM-dd hh:mm:ss）</returns>
        public static string GetDateTimeStringFormDT(DateTime aDt)
        {
            return null;
        }

        /// <summary>
        /// 获得无效(空)的日期类型
        /// </summary>
        /// <returns></returns>
        public static DateTime GetInvalidDatetime()
        {
            // DateTime.MinValue serves as the empty date, so any real date compares greater than
            // it.
            return DateTime.MinValue;
        }
    }
}
