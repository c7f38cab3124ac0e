namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// 字符串操作类
    /// </summary>
    public static class LHString
    {

        //天呐，这个函数竟然没有......
        /// <summary>
        /// 被除数/除数=商...余数
        /// </summary>
        /// <param name="a">被除数</param>
        /// <param name="b">除数</param>
        /// <returns>余数</returns>
        public static int DivRem(int a, int b)
        {
            return 0;
        }

        /// <summary>
        /// 取源字符串的左字符串len 左补齐以上操作如果大于字符串长则补空格保证长度
        /// 一个汉字等于两个字符
        /// </summary>
        /// <param name="aSource">源字符串</param>
        /// <param name="aLen">需要的长度</param>
        /// <returns>处理后的字符串</returns>
        public static string GetString(string aSource, int aLen)
        {
            return null;
        }

        /// <summary>
        /// 将数组拼成字符串，并且每次只取数组的aLen长度
        /// 一个汉字等于两个字符
        /// </summary>
        /// <param name="aArray">字符数组</param>
        /// <param name="aLen">需要的长度</param>
        /// <returns>拼后的字符串</returns>
        public static string GetString(string[] aArray, int aLen)
        {
            return null;
        }

        /// <summary>
        /// trim掉字符串两边的空格
        /// </summary>
        /// <param name="aObj">被trim的字符串</param>
        /// <param name="aDefaultValue">如果被trim的字符串为null,需要返回的默认值</param>
        /// <returns>被trim后的字符串</returns>
        public static string TryString(object aObj, string aDefaultValue)
        {
            return null;
        }

        /// <summary>
        /// 将对象转化为字符串，如果为Null则返回空字符串,这个函数的处理与ObjectToString相同
        /// </summary>
        /// <param name="aObj">转换的对象</param>
        /// <returns>被转换后的字符串</returns>
        public static string TryString(object aObj)
        {
            return null;
        }

        /// <summary>
        /// 判断两个对象是否相同
        /// </summary>
        /// <param name="aObj1">第一个参与判断后的字符串</param>
        /// <param name="aObj2">第二个参与判断后的字符串</param>
        /// <returns>判断结果</returns>
        public static bool IsEqual(object aObj1, object aObj2)
        {
            return true;
        }

        /// <summary>
        /// 如果字符串以特定的字符作为后缀，则替换掉
        /// </summary>
        /// <param name="aSource">需要被检查的字符串</param>
        /// <param name="aReplace">特定的字符</param>
        /// <returns>检查后的字符串</returns>
        public static string ReplaceEndChar(string aSource, string aReplace)
        {
            return null;
        }

        /// <summary>
        /// 将字符串分解成字符串数组，每个数组为一个字符的字符串形式
        /// 这个函数可以用来修改显示的数量，单价等
        /// </summary>
        /// <param name="aSource">以分隔符为“|”的字符串</param>
        /// <returns>分割后的字符串数组</returns>
        public static string[] toStringArray(string aSource)
        {
            return null;
        }
    }
}
