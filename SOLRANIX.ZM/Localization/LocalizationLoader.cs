namespace SOLRANIX.ZM.Localization
{
    /// <summary>
    /// 界面文字的多语言读取。本程序没有另外的语言资源，按编号取不到时用调用处给的默认文字
    /// </summary>
    public class LocalizationLoader
    {
        /// <summary>
        /// 唯一实例
        /// </summary>
        public static readonly LocalizationLoader Instance = new LocalizationLoader();

        private LocalizationLoader()
        {
        }

        /// <summary>
        /// 按编号取界面文字
        /// </summary>
        /// <param name="aKey">文字编号</param>
        /// <param name="aDefaultText">默认文字</param>
        /// <returns>界面文字</returns>
        public string GetString(string aKey, string aDefaultText)
        {
            return aDefaultText;
        }
    }
}
