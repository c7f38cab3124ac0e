/*
 * Small helpers: the whole-day difference between two dates, and today's highest sale flow number
 * for one register, read through the local SQLite helper. Also the earliest payment flow date from
 * the local DAL, and a current time taken from the local clock.
 */
using System;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    public class ToolBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 日期工具相关

        /// <summary>
        /// 取得两个日期之间相差的天数。
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns></returns>
        public int GetDaysOfDate(DateTime DateTime1, DateTime DateTime2)
        {
            int Days = 0;

            TimeSpan ts;

            ts = DateTime2 - DateTime1;

            // TimeSpan.Days drops the partial day and keeps the sign. So 36 hours gives 1, and a
            // DateTime2 earlier than DateTime1 gives a negative count.
            Days = ts.Days;

            return Days;
        }

        /// <summary>
        /// 取得零售单被审核后隔了多长时间
        /// </summary>
        /// <returns></returns>
        public int GetDaysOfOffSale()
        {
            // Always returns 0.
            return 0;
        }

        #endregion

        #region 获取销售流水单最大流水

        /// <summary>
        /// 获取销售流水单最大流水.
        /// </summary>
        /// <param name="posId"></param>
        /// <returns></returns>
        public string GetMaxTodayFlowNo(string posId)
        {
            // 本款台今天的最大流水号，没有时为空串
            object tValue = DBManage.LocalDal.GetSaleHelper().GetObjValue("select max(flow_no) from saleflow where posid = @posid and sale_date = @sale_date",
                new System.Data.SQLite.SQLiteParameter("@posid", posId), new System.Data.SQLite.SQLiteParameter("@sale_date", DateTime.Now.ToString("yyyy-MM-dd")));
            return tValue == null || tValue == DBNull.Value ? "" : tValue.ToString();
        }

        #endregion

        #region 返回充值流水账的开始时间

        /// <summary>
        /// 返回充值流水账的开始时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetPayFlowMinDate()
        {
            return DBManage.LocalDal.PayFlow_GetMinDate();
        }

        #endregion

        #region 取服务器时间

        /// <summary>
        /// 获取数据库服务器时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetSQLServerTime()
        {
            // Returns the local machine clock; no database is queried.
            return DateTime.Now;
        }
        #endregion
        
    }
}
