/*
 * Carries the outcome of a request as a result code, a message and optional data, set only by the
 * constructor and unchanged afterwards.
 */
namespace SOLRANIX.ZM.State
{
    /// <summary>
    /// 请求处理结果：结果码、返回数据、结果说明
    /// </summary>
    public class StateResult
    {
        #region 常量
        /// <summary>
        /// 成功的结果码(服务端HTTP 200)
        /// </summary>
        public const string STATUS_OK = "200";
        #endregion

        #region 变量
        /// <summary>返回数据</summary>
        private string mData;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造处理结果
        /// </summary>
        /// <param name="aResult">结果码</param>
        /// <param name="aData">返回数据</param>
        /// <param name="aMessage">结果说明</param>
        public StateResult(string aResult, string aData, string aMessage)
        {
            this.Result = aResult;
            this.mData = aData;
            this.Message = aMessage;
        }
        #endregion

        #region 属性
        /// <summary>结果码</summary>
        public string Result { get; private set; }

        /// <summary>结果说明</summary>
        public string Message { get; private set; }
        #endregion

        #region 公共方法
        /// <summary>
        /// 取得返回数据，没有数据时返回结果说明
        /// </summary>
        public string getData()
        {
            // Empty or null data falls back to the message, so new StateResult("E001", "",
            // "x").getData() returns "x". getData alone cannot tell the caller which of the two it
            // got.
            return string.IsNullOrEmpty(this.mData) ? this.Message : this.mData;
        }
        #endregion
    }
}
