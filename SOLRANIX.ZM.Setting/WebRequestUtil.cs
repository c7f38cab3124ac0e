/*
 * Builds form-encoded request bodies and sends one HTTP request, turning every outcome into a
 * Response. BuildHttpPostData joins escaped key=value pairs and optionally passes the whole string
 * through LHEncrypt. Its noEncryptkey flag has the same sense as GET_POST_RESPONSE's aNoEncrypt,
 * which sets the encrypt header. GET_POST_RESPONSE writes the body for POST, waits up to ten
 * seconds and reads the answer as text, error statuses included. Only failures with no answer at
 * all report the WebException status instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// HTTP 请求方法
    /// </summary>
    public enum RESTRequestMethod
    {
        /// <summary>
        /// The member names double as method text: RESTRequestMethod.POST.ToString() is compared
        /// with aMethod to decide whether a body is written.
        /// </summary>
        GET,
        POST,
    }

    /// <summary>
    /// HTTP 请求工具：组织表单数据、发送请求
    /// </summary>
    public class WebRequestUtil
    {
        /// <summary>类名称</summary>
        public static readonly string CLASS_NAME = "SOLRANIX.ZM.Setting.WebRequestUtil";

        /// <summary>表单内容类型</summary>
        public const string CONTENT_TYPE_URL = "application/x-www-form-urlencoded";

        #region 请求数据
        /// <summary>
        /// 请求数据
        /// </summary>
        public class PostData
        {
            /// <summary>表单数据</summary>
            public string data;
            /// <summary>数据未加密</summary>
            public bool noEncryptkey;
        }

        /// <summary>
        /// 请求结果
        /// </summary>
        public class Response
        {
            /// <summary>传输结果，收到服务端应答时为 OK</summary>
            public string result;
            /// <summary>服务端状态码</summary>
            public string statusCode;
            /// <summary>服务端返回的数据</summary>
            public string data;
            /// <summary>状态说明</summary>
            public string statusMessage;
        }

        /// <summary>
        /// 组织表单数据(key=value&amp;...)，需要时加密
        /// </summary>
        /// <param name="aParms">参数</param>
        /// <param name="aEncrypt">是否加密</param>
        public static PostData BuildHttpPostData(Dictionary<string, string> aParms, bool aEncrypt)
        {
            StringBuilder tData = new StringBuilder();
            foreach (KeyValuePair<string, string> tParm in aParms)
            {
                // The separator goes before every pair except the first.
                if (tData.Length > 0)
                {
                    tData.Append('&');
                }
                // Example: {"a":"x y","b":null} gives "a=x%20y&b=", with a null value becoming
                // empty. Pairs follow the dictionary's enumeration order.
                tData.Append(Uri.EscapeDataString(tParm.Key)).Append('=').Append(Uri.EscapeDataString(tParm.Value ?? ""));
            }
            PostData rPostData = new PostData();
            // Encryption covers the whole joined string, not each value.
            rPostData.data = aEncrypt ? LHEncrypt.Encrypt(tData.ToString()) : tData.ToString();
            // The flag is the inverse of aEncrypt, so it can be handed straight to aNoEncrypt.
            rPostData.noEncryptkey = !aEncrypt;
            return rPostData;
        }
        #endregion

        #region 发送请求
        /// <summary>
        /// 发送请求并取得应答
        /// </summary>
        /// <param name="aBaseUrl">服务地址</param>
        /// <param name="aToken">令牌(空时不发送)</param>
        /// <param name="aPath">路径</param>
        /// <param name="aMethod">方法</param>
        /// <param name="aContentType">内容类型</param>
        /// <param name="aHeaders">附加请求头</param>
        /// <param name="aData">数据</param>
        /// <param name="aNoEncrypt">数据未加密</param>
        /// <param name="aEncoding">编码(空时UTF8)</param>
        public Response GET_POST_RESPONSE(string aBaseUrl, string aToken, string aPath, string aMethod, string aContentType,
            Dictionary<string, string> aHeaders, string aData, bool aNoEncrypt, Encoding aEncoding)
        {
            // The same encoding turns the body into bytes and decodes the reply.
            Encoding tEncoding = aEncoding ?? Encoding.UTF8;
            Response rResp = new Response();
            HttpWebRequest tRequest = (HttpWebRequest)System.Net.WebRequest.Create(aBaseUrl.TrimEnd('/') + aPath);
            tRequest.Method = aMethod;
            tRequest.ContentType = aContentType;
            // Timeout is in milliseconds, so 10000 allows ten seconds for the request stream and
            // the response.
            tRequest.Timeout = 10000;
            if (!string.IsNullOrEmpty(aToken))
            {
                // A null or empty token leaves the header out entirely.
                tRequest.Headers["token"] = aToken;
            }
            // Always sent, as Y or N, even for a GET with no body.
            tRequest.Headers["encrypt"] = aNoEncrypt ? "N" : "Y";
            if (aHeaders != null)
            {
                foreach (KeyValuePair<string, string> tHeader in aHeaders)
                {
                    // Extra headers are applied last, so one named token or encrypt replaces the
                    // value set above.
                    tRequest.Headers[tHeader.Key] = tHeader.Value;
                }
            }
            HttpWebResponse tResponse = null;
            // Only WebException is caught; any other exception from writing or reading reaches the
            // caller.
            try
            {
                // A body is written only for POST with non-null data; a GET, or a POST with null
                // data, sends none.
                if (aMethod == RESTRequestMethod.POST.ToString() && aData != null)
                {
                    byte[] tBytes = tEncoding.GetBytes(aData);
                    // ContentLength is the byte count in tEncoding, not the character count; one
                    // CJK character takes three bytes in UTF-8.
                    tRequest.ContentLength = tBytes.Length;
                    using (Stream tStream = tRequest.GetRequestStream())
                    {
                        tStream.Write(tBytes, 0, tBytes.Length);
                    }
                }
                // HttpWebRequest raises WebException for error statuses such as 404 or 500. Those
                // still carry a response and are handled below.
                tResponse = (HttpWebResponse)tRequest.GetResponse();
            }
            catch (WebException ex)
            {
                // When the server did answer, its response is read the same way as a success, so
                // callers see result "OK" with statusCode "500" rather than an exception.
                tResponse = ex.Response as HttpWebResponse;
                if (tResponse == null)
                {
                    // 没有收到应答(连不上、超时)
                    LhLog.Info(LogType.CommonLog, CLASS_NAME, aBaseUrl + " " + ex.Message);
                    // result holds the WebExceptionStatus name, such as "Timeout" or
                    // "ConnectFailure", never "OK". statusCode and data stay null.
                    rResp.result = ex.Status.ToString();
                    rResp.statusMessage = ex.Message;
                    return rResp;
                }
            }
            using (tResponse)
            using (StreamReader tReader = new StreamReader(tResponse.GetResponseStream(), tEncoding))
            {
                rResp.result = "OK";
                // The numeric status as text, so 200 becomes "200", the same form as
                // StateResult.STATUS_OK.
                rResp.statusCode = ((int)tResponse.StatusCode).ToString();
                rResp.statusMessage = tResponse.StatusDescription;
                // The whole body is read as one string; nothing here checks its size.
                rResp.data = tReader.ReadToEnd();
            }
            return rResp;
        }
        #endregion
    }
}
