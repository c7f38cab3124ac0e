namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 稱重設備通知類型(EventNofity 的 aType)
    /// </summary>
    public static class OSType
    {
        /// <summary>
        /// 無重量(重量為0)
        /// </summary>
        public const int NONE = 0;

        /// <summary>
        /// 稱重中(帶重量)
        /// </summary>
        public const int WEIGHING = 1;

        /// <summary>
        /// 工作中(去皮/清零完成)
        /// </summary>
        public const int WORKING = 2;

        /// <summary>
        /// 連接中
        /// </summary>
        public const int CONN = 3;

        /// <summary>
        /// 連接失敗
        /// </summary>
        public const int FAIL = 4;
    }
}
