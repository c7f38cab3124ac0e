/*
 * Classifies a scanned payment code by its length and first two digits, returning one of the two
 * type strings, or an empty string when the input is not a recognised payment code.
 */
namespace SOLRANIX.ZM.Device.BarCode
{
    /// <summary>
    /// 付款碼(扫码枪读入的微信/支付宝付款码)
    /// </summary>
    public static class PayBarCode
    {
        /// <summary>
        /// 微信
        /// </summary>
        public static readonly string PAY_TYPE_WEIXIN = "WEIXIN";

        /// <summary>
        /// 支付宝
        /// </summary>
        public static readonly string PAY_TYPE_ALIPAY = "ALIPAY";

        /// <summary>
        /// 取得付款碼類型: 微信為10~15開頭的18位數字, 支付宝為25~30開頭的16~24位數字
        /// </summary>
        /// <param name="aPayCode">付款碼</param>
        /// <returns>WEIXIN/ALIPAY, 不是付款碼時返回""</returns>
        public static string GetPayType(string aPayCode)
        {
            int tHead;

            // Null or shorter than 16 characters is rejected up front, which also keeps the
            // two-character Substring below in range.
            if ((null == aPayCode) || (aPayCode.Length < 16))
            {
                return "";
            }
            // Any non-digit rejects the code, so int.Parse on the first two characters cannot
            // fail.
            foreach (char tChar in aPayCode)
            {
                if ((tChar < '0') || (tChar > '9'))
                {
                    return "";
                }
            }

            tHead = int.Parse(aPayCode.Substring(0, 2));
            if ((aPayCode.Length == 18) && (tHead >= 10) && (tHead <= 15))
            {
                return PAY_TYPE_WEIXIN;
            }
            // Example: a 20-digit code starting with 28 passes here, while an 18-digit code
            // starting with 13 has already returned WEIXIN above.
            if ((aPayCode.Length <= 24) && (tHead >= 25) && (tHead <= 30))
            {
                return PAY_TYPE_ALIPAY;
            }

            return "";
        }
    }
}
