/*
 * RequestWebService ignores its URL and post data and always returns null.
 */
namespace SOLRANIX.ZM.Util
{
    public class HttpHelper
    {
        public static string RequestWebService(string strUrl, string strPostData)
        {
            return null;
        }
    }
}
