namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 数据字段检查
    /// </summary>
    public class SqlChecker
    {
        /// <summary>
        /// 判断输入的字符串是不是关键字
        /// </summary>
        /// <param name="aWord"></param>
        /// <returns></returns>
        public static bool CheckKeyWord(string aWord)
        {
            return true;
        }
    }
}
