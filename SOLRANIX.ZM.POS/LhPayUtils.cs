/*
 * Sends scan-code payments, payment queries, refunds and refund queries to a payment gateway over
 * HTTP and turns each JSON answer into a result object. Each public call fills a parameter
 * dictionary and hands it to CallGate. CallGate takes the pay settings for PosInit.mBranchNo from
 * a static cache that GetPayInfo loads on first use. It then adds the shop number and an MD5
 * signature, POSTs the form to the gateway's address plus the method name, and parses the reply.
 * ToReturnCode maps "000000" to success, "USERPAYING" to need-query and anything else to failure.
 * Refunds fold need-query into failure, and every parsed answer is written to the pay log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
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
        /// 网关返回代码：成功、用户支付中（需要重新查询）
        /// </summary>
        private static readonly string GATE_CODE_SUCCESS = "000000";
        /// <summary>
        /// A buyer who is still confirming on their phone gets this code, which callers are steered
        /// to re-query rather than treat as final.
        /// </summary>
        private static readonly string GATE_CODE_USERPAYING = "USERPAYING";

        /// <summary>
        /// 刷新支付缓存信息
        /// </summary>
        public static void RefreshPayInfo()
        {
            // Stores whatever the lookup returns for the current branch; when that is null, the
            // next GetPayInfo call runs the lookup again.
            CachedPayInfo = new LhPayBLL().GetModel(PosInit.mBranchNo);
        }

        /// <summary>
        /// 取得当前丽华支付信息
        /// </summary>
        /// <returns></returns>
        public static LhPayInfo GetPayInfo()
        {
            // Settings are loaded lazily, so changes made after the first successful load are only
            // seen after an explicit RefreshPayInfo.
            if (CachedPayInfo == null)
            {
                RefreshPayInfo();
            }
            return CachedPayInfo;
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
            // The result is pre-filled from the request, so a caller still gets the ticket number,
            // auth code and amount back when the gateway does not answer.
            LhPayResult rResult = new LhPayResult();
            rResult.strOutTradeNo = aOutTradeNo;
            rResult.strAuthCode = aAuthCode;
            // The amount is formatted once and used both in the request and in the result, so the
            // logged total is exactly what was sent, e.g. 12.5 becomes "12.50".
            rResult.strTotalAmount = aTotalFree.ToString("0.00");
            Dictionary<string, string> tParams = new Dictionary<string, string>();
            tParams["branch_no"] = aBranchId;
            tParams["out_trade_no"] = aOutTradeNo;
            tParams["auth_code"] = aAuthCode;
            tParams["total_fee"] = rResult.strTotalAmount;
            tParams["subject"] = aSubject;
            JObject tAnswer = CallGate("pay", tParams);
            if (tAnswer == null)
            {
                //没有应答时不知道是否已扣款，需要查询
                rResult.strReturnCode = LhPayResult.RETURN_VALUE_NEED_QUERY;
                rResult.strMsg = "支付网关无应答，请查询支付结果";
                return rResult;
            }
            // A key missing from the JSON answer casts to null rather than throwing, so absent
            // fields simply stay null in the result.
            rResult.strOriReturnCode = (string)tAnswer["return_code"];
            // The untranslated gateway code is kept in strOriReturnCode beside the mapped one, so
            // the log shows both.
            rResult.strReturnCode = ToReturnCode(rResult.strOriReturnCode, LhPayResult.RETURN_VALUE_SUCCESS, LhPayResult.RETURN_VALUE_FAILURE, LhPayResult.RETURN_VALUE_NEED_QUERY);
            rResult.strMsg = (string)tAnswer["msg"];
            rResult.strSubMsg = (string)tAnswer["sub_msg"];
            rResult.strPayType = (string)tAnswer["pay_type"];
            rResult.strTradeNo = (string)tAnswer["trade_no"];
            rResult.strScoreNo = (string)tAnswer["score_no"];
            rResult.strScoreName = (string)tAnswer["score_name"];
            LhLog.Info(LogType.PayLog, CLASS_NAME, "Pay: " + GetPayResultString(rResult));
            return rResult;
        }

        /// <summary>
        /// 按小票号查询支付结果
        /// </summary>
        public static LhPayQueryResult PayQuery(string aPayType, string aOutTradeNo)
        {
            Dictionary<string, string> tParams = new Dictionary<string, string>();
            tParams["pay_type"] = aPayType;
            tParams["out_trade_no"] = aOutTradeNo;
            // Query reads pay_type back out of this dictionary, so that key must always be
            // present.
            return Query(tParams);
        }

        public static LhPayQueryResult PayQueryByAuthCode(string aPayType, string aAuthCode)
        {
            Dictionary<string, string> tParams = new Dictionary<string, string>();
            tParams["pay_type"] = aPayType;
            tParams["auth_code"] = aAuthCode;
            // Same as PayQuery but looks the payment up by the scanned authorization code instead
            // of the ticket number.
            return Query(tParams);
        }

        /// <summary>
        /// 退款：退款单号由小票号和时间组成
        /// </summary>
        public static LhPayRefundResult Refund(string aPayType, string aOutTradeNo, decimal aRefundFree)
        {
            Dictionary<string, string> tParams = new Dictionary<string, string>();
            tParams["pay_type"] = aPayType;
            tParams["out_trade_no"] = aOutTradeNo;
            // The generated refund number is only handed back through the result's strOutRefundNo
            // (read back in RefundCall), which a caller needs for a later RefundQuery. For
            // example, ticket "T1" refunded at 14:30:05 gets "T1R143005".
            tParams["out_refund_no"] = aOutTradeNo + "R" + DateTime.Now.ToString("HHmmss");
            tParams["refund_fee"] = aRefundFree.ToString("0.00");
            return RefundCall("refund", tParams);
        }

        public static LhPayRefundResult RefundQuery(string aPayType, string aOutTradeNo, string aOutRefundNo)
        {
            Dictionary<string, string> tParams = new Dictionary<string, string>();
            tParams["pay_type"] = aPayType;
            tParams["out_trade_no"] = aOutTradeNo;
            tParams["out_refund_no"] = aOutRefundNo;
            return RefundCall("refundquery", tParams);
        }

        /// <summary>
        /// 支付查询
        /// </summary>
        private static LhPayQueryResult Query(Dictionary<string, string> aParams)
        {
            LhPayQueryResult rResult = new LhPayQueryResult();
            rResult.strPayType = aParams["pay_type"];
            JObject tAnswer = CallGate("query", aParams);
            if (tAnswer == null)
            {
                rResult.strReturnCode = LhPayQueryResult.RETURN_VALUE_NEED_QUERY;
                rResult.strMsg = "支付网关无应答，请重新查询";
                return rResult;
            }
            rResult.strReturnCode = ToReturnCode((string)tAnswer["return_code"], LhPayQueryResult.RETURN_VALUE_SUCCESS, LhPayQueryResult.RETURN_VALUE_FAILURE, LhPayQueryResult.RETURN_VALUE_NEED_QUERY);
            rResult.strMsg = (string)tAnswer["msg"];
            rResult.strSubMsg = (string)tAnswer["sub_msg"];
            rResult.strPayType = (string)tAnswer["pay_type"] ?? rResult.strPayType;
            rResult.strScoreNo = (string)tAnswer["score_no"];
            rResult.strScoreName = (string)tAnswer["score_name"];
            LhLog.Info(LogType.PayLog, CLASS_NAME, "PayQuery: " + GetQueryResultString(rResult));
            return rResult;
        }

        /// <summary>
        /// 退款、退款查询
        /// </summary>
        private static LhPayRefundResult RefundCall(string aMethod, Dictionary<string, string> aParams)
        {
            LhPayRefundResult rResult = new LhPayRefundResult();
            // Both keys are read with the dictionary indexer, so a caller that leaves out pay_type
            // or out_refund_no gets a KeyNotFoundException before any request is sent.
            rResult.strPayType = aParams["pay_type"];
            rResult.strOutRefundNo = aParams["out_refund_no"];
            JObject tAnswer = CallGate(aMethod, aParams);
            if (tAnswer == null)
            {
                // Unlike Pay and Query, a silent gateway is reported as a plain failure here
                // rather than as need-query.
                rResult.strReturnCode = LhPayRefundResult.RETURN_VALUE_FAILURE;
                rResult.strMsg = "支付网关无应答";
                return rResult;
            }
            // Failure is passed for both the failure and need-query slots, so a "USERPAYING"
            // answer also counts as failure for refunds.
            rResult.strReturnCode = ToReturnCode((string)tAnswer["return_code"], LhPayRefundResult.RETURN_VALUE_SUCCESS, LhPayRefundResult.RETURN_VALUE_FAILURE, LhPayRefundResult.RETURN_VALUE_FAILURE);
            rResult.strMsg = (string)tAnswer["msg"];
            rResult.strSubMsg = (string)tAnswer["sub_msg"];
            rResult.strRefundId = (string)tAnswer["refund_id"];
            rResult.strScoreNo = (string)tAnswer["score_no"];
            rResult.strScoreName = (string)tAnswer["score_name"];
            LhLog.Info(LogType.PayLog, CLASS_NAME, aMethod + ": " + GetRefundResultString(rResult));
            return rResult;
        }

        /// <summary>
        /// 网关返回代码转为结果类的返回值
        /// </summary>
        private static string ToReturnCode(string aGateCode, string aSuccess, string aFailure, string aNeedQuery)
        {
            // The string comparison is by value; a null code, from a missing return_code, falls
            // through to failure.
            if (aGateCode == GATE_CODE_SUCCESS)
            {
                return aSuccess;
            }
            if (aGateCode == GATE_CODE_USERPAYING)
            {
                return aNeedQuery;
            }
            return aFailure;
        }

        /// <summary>
        /// 调用网关：表单参数加商户号和签名 POST 到 paygate/aMethod，应答为 JSON；没有设置、网络错误或应答不是 JSON 时返回 null
        /// </summary>
        private static JObject CallGate(string aMethod, Dictionary<string, string> aParams)
        {
            LhPayInfo tInfo = GetPayInfo();
            // Returning null here lets every caller treat missing settings exactly like an
            // unanswered request.
            if (tInfo == null || string.IsNullOrEmpty(tInfo.paygate))
            {
                LhLog.Error(LogType.PayLog, CLASS_NAME, "机构[" + PosInit.mBranchNo + "]没有设置扫码支付(lh_pay)");
                return null;
            }
            // The shop number is written into the caller's dictionary before signing, so it is
            // covered by the signature. The signature goes in last; GetSign skips any existing
            // "sign" key, so reusing a dictionary does not sign the old signature.
            aParams["shop_no"] = tInfo.shop_no;
            aParams["sign"] = GetSign(aParams, tInfo.shop_key);
            StringBuilder tPost = new StringBuilder();
            foreach (KeyValuePair<string, string> tPair in aParams)
            {
                if (tPost.Length > 0)
                {
                    tPost.Append('&');
                }
                // Values are URL-escaped for the body, and null values are sent as empty strings.
                // The signature is built from the raw values, so the gateway must check it after
                // decoding. Pair order in the body does not matter because GetSign sorts
                // independently.
                tPost.Append(tPair.Key).Append('=').Append(Uri.EscapeDataString(tPair.Value ?? ""));
            }
            // TrimEnd lets the configured address end with or without a slash; both ".../gate/"
            // and ".../gate" become ".../gate/pay".
            string tAnswer = RequestWebService(tInfo.paygate.TrimEnd('/') + "/" + aMethod, tPost.ToString());
            if (tAnswer == null)
            {
                return null;
            }
            try
            {
                // JObject.Parse throws on text that is not a JSON object (an HTML error page or a
                // JSON array), which the catch turns into null.
                return JObject.Parse(tAnswer);
            }
            catch (Exception ex)
            {
                LhLog.Error(LogType.PayLog, CLASS_NAME, "支付网关应答错误: " + tAnswer, ex);
                return null;
            }
        }

        /// <summary>
        /// 签名：参数按名称排序，name=value 以 &amp; 连接，再加 &amp;key=密钥，取 MD5（大写十六进制）
        /// </summary>
        public static string GetSign(Dictionary<string, string> aParams, string aKey)
        {
            // Ordinal sorting gives the same order on any culture. For the keys {b:"2", a:"1",
            // sign:"x"} and key K, the signed text is "a=1&b=2&key=K".
            List<string> tNames = new List<string>(aParams.Keys);
            tNames.Remove("sign");
            tNames.Sort(StringComparer.Ordinal);
            StringBuilder tText = new StringBuilder();
            foreach (string tName in tNames)
            {
                tText.Append(tName).Append('=').Append(aParams[tName] ?? "").Append('&');
            }
            tText.Append("key=").Append(aKey ?? "");
            using (MD5 tMd5 = MD5.Create())
            {
                byte[] tHash = tMd5.ComputeHash(Encoding.UTF8.GetBytes(tText.ToString()));
                // BitConverter produces pairs like "0A-FF-..." in upper case, so removing the
                // dashes leaves 32 upper-case hex characters.
                return BitConverter.ToString(tHash).Replace("-", "");
            }
        }
        #endregion
        #region 访问WebService接口样例
        /// <summary>
        /// POST 表单数据，返回应答正文；出错时返回 null
        /// </summary>
        public static string RequestWebService(string strUrl, string strPostData)
        {
            try
            {
                // A null body is sent as an empty form.
                byte[] tData = Encoding.UTF8.GetBytes(strPostData ?? "");
                HttpWebRequest tRequest = (HttpWebRequest)WebRequest.Create(strUrl);
                tRequest.Method = "POST";
                tRequest.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
                // The 30000 ms (30 s) timeout covers connecting and waiting for the response.
                // Setting Proxy to null bypasses any system proxy configuration.
                tRequest.Timeout = 30000;
                tRequest.Proxy = null;
                // ContentLength is the UTF-8 byte count, not the character count; each Chinese
                // character in the subject adds three bytes.
                tRequest.ContentLength = tData.Length;
                using (Stream tStream = tRequest.GetRequestStream())
                {
                    tStream.Write(tData, 0, tData.Length);
                }
                // GetResponse throws WebException for non-success HTTP statuses, so such replies
                // end in the catch below and the caller sees null, not the error body.
                using (HttpWebResponse tResponse = (HttpWebResponse)tRequest.GetResponse())
                using (StreamReader tReader = new StreamReader(tResponse.GetResponseStream(), Encoding.UTF8))
                {
                    return tReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // The URL is logged so failed calls can be matched to the configured gateway
                // address.
                LhLog.Error(LogType.PayLog, CLASS_NAME, "访问支付网关失败: " + strUrl, ex);
                return null;
            }
        }

        public static void TestWebService()
        {
        }
        #endregion

        #region 获取扫码支付结果为报文格式
        /// <summary>
        /// Fields are concatenated without escaping, and null fields appear as empty values; the
        /// string is only used for logging here.
        /// </summary>
        public static string GetPayResultString(LhPayResult aResult)
        {
            return "pay_type=" + aResult.strPayType + "&return_code=" + aResult.strReturnCode + "&ori_return_code=" + aResult.strOriReturnCode
                + "&msg=" + aResult.strMsg + "&sub_msg=" + aResult.strSubMsg + "&out_trade_no=" + aResult.strOutTradeNo
                + "&trade_no=" + aResult.strTradeNo + "&total_amount=" + aResult.strTotalAmount + "&score_no=" + aResult.strScoreNo + "&score_name=" + aResult.strScoreName;
        }

        /// <summary>
        /// Log form of a query result, built the same way as GetPayResultString.
        /// </summary>
        public static string GetQueryResultString(LhPayQueryResult aResult)
        {
            return "pay_type=" + aResult.strPayType + "&return_code=" + aResult.strReturnCode + "&msg=" + aResult.strMsg
                + "&sub_msg=" + aResult.strSubMsg + "&score_no=" + aResult.strScoreNo + "&score_name=" + aResult.strScoreName;
        }

        /// <summary>
        /// Log form of a refund result; it carries the refund number needed to query that refund
        /// later.
        /// </summary>
        public static string GetRefundResultString(LhPayRefundResult aResult)
        {
            return "pay_type=" + aResult.strPayType + "&return_code=" + aResult.strReturnCode + "&msg=" + aResult.strMsg
                + "&sub_msg=" + aResult.strSubMsg + "&out_refund_no=" + aResult.strOutRefundNo + "&refund_id=" + aResult.strRefundId;
        }
        #endregion
    }
}
