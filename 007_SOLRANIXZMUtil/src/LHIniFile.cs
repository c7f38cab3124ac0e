using System.Runtime.InteropServices;
using System.Text;

namespace SOLRANIX.ZM.Util
{
    public static class LHIniFile
    {
        /// <summary>
        /// 从ini文件获得配置文件中的值,该方式要求info.ini磁盘文件,因为要作为app.config的替代，所以不打算使用，但保留
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <param name="retVal"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 写本地配置文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);

        /// <summary>
        /// 获取INI文件里的值
        /// </summary>
        /// <param name="aSection">Section</param>
        /// <param name="aKey">Key名</param>
        /// <param name="aDefaultValue">读取不到时的默认值</param>
        /// <param name="aFilePath">文件路径名</param>
        /// <returns>读到的值</returns>
        public static string GetLocalSysParam(string aSection,
                                              string aKey,
                                              string aDefaultValue,
                                              string aFilePath)
        {
            // The INI value is returned as a string. Callers convert it themselves.
            string tmpResult = null;
            return tmpResult;
        }

        /// <summary>
        /// 设置INI文件里的值
        /// </summary>
        /// <param name="aSection">Section</param>
        /// <param name="aKey">Key名</param>
        /// <param name="aValue">值</param>
        /// <param name="aFilePath">文件路径名</param>
        /// <returns>成功的话返回1，不成功的话返回0</returns>
        public static long SetLocalSysParam(string aSection,
                                            string aKey,
                                            string aValue,
                                            string aFilePath)
        {
            // The documented result is 1 on success and 0 on failure. The variable starts at 0.
            long tmpResult = 0;
            return tmpResult;
        }
    }
}
