using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 丽华扫码对接接口类
    /// </summary>
    public class LhPayUtils
    {
        /// <summary>
        /// Class name string passed as the source tag when this class writes log entries.
        /// </summary>
        public static readonly string CLASS_NAME = "LhPayUtils";     
       
        /// <summary>
        /// Starts as null and is shared by every caller in the process, since it is static.
        /// </summary>
        private static LhPayInfo CachedPayInfo = null; //缓存当前丽华支付信息

        /// <summary>
        /// 刷新支付缓存信息
        /// </summary>
        public static void RefreshPayInfo()
        {
        }

        /// <summary>
        /// 取得当前丽华支付信息
        /// </summary>
        /// <returns></returns>
        public static LhPayInfo GetPayInfo()
        {
            // Always returns null here, so callers must handle a missing pay info object.
            return null;
        }

        #region 组合调用丽华支付的各个类别接口
        /// <param name="aTotalFree">付款总金额（小写）</param>
        /// <param name="aAuthCode">条码支付授权码</param>
        /// <param name="aSubject">付款说明</param>
        /// <param name="aOutTradeNo">小票号</param>
        /// <param name="aBranchId">网点编号</param>
        /// <returns></returns>
        public static LhPayResult Pay(decimal aTotalFree, string aAuthCode, string aSubject, string aOutTradeNo, string aBranchId)
        {
            // Always returns null here; callers must treat a null result as no payment result
            // rather than dereference it.
            return null;
        }

        /// <summary>
        /// Always returns null here; a null query result must not be read as a paid state.
        /// </summary>
        public static LhPayQueryResult PayQuery(string aPayType, string aOutTradeNo)
        {
            return null;
        }

        public static LhPayQueryResult PayQueryByAuthCode(string aPayType, string aAuthCode)
        {
            return null;
        }

        /// <summary>
        /// Always returns null here, so a refund call gives no result object to check.
        /// </summary>
        public static LhPayRefundResult Refund(string aPayType, string aOutTradeNo, decimal aRefundFree)
        {
            return null;
        }

        public static LhPayRefundResult RefundQuery(string aPayType, string aOutTradeNo, string aOutRefundNo)
        {
            return null;
        }
        #endregion
        #region 访问WebService接口样例
        /// <summary>
        /// Always returns null here, so callers cannot rely on a response body.
        /// </summary>
        public static string RequestWebService(string strUrl, string strPostData)
        {
            return null;
        }

        public static void TestWebService()
        {
        }
        #endregion

        #region 获取扫码支付结果为报文格式
        /// <summary>
        /// Always returns null here, whatever result object is passed in.
        /// </summary>
        public static string GetPayResultString(LhPayResult aResult)
        {
            return null;
        }

        public static string GetQueryResultString(LhPayQueryResult aResult)
        {
            return null;
        }

        public static string GetRefundResultString(LhPayRefundResult aResult)
        {
            return null;
        }
        #endregion
    }
}
