/*
 * Reads and writes key=value settings in a UTF-8 INI-style text file by scanning its lines. Both
 * methods track the current section from the last "[name]" header seen and compare section and key
 * names case-insensitively. GetLocalSysParam falls back to the caller's default when nothing
 * matches. SetLocalSysParam rewrites the whole file, and on any failure it logs through LhLog and
 * returns 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
            string tmpResult = aDefaultValue;
            // A missing file returns the default; other read errors are not caught here and reach
            // the caller.
            if (!File.Exists(aFilePath))
            {
                return tmpResult;
            }
            // Lines before the first header belong to the empty section name, so aSection "" finds
            // keys at the top of the file.
            string tSection = "";
            foreach (string tLine in File.ReadAllLines(aFilePath, Encoding.UTF8))
            {
                string tTrimmed = tLine.Trim();
                if (tTrimmed.StartsWith("[") && tTrimmed.EndsWith("]"))
                {
                    // A header such as "[ Net ]" becomes section "Net", and it holds until the
                    // next header.
                    tSection = tTrimmed.Substring(1, tTrimmed.Length - 2).Trim();
                }
                else if (string.Equals(tSection, aSection, StringComparison.OrdinalIgnoreCase) && tTrimmed.Contains("=") && !tTrimmed.StartsWith(";"))
                {
                    // Only the first '=' splits the line, so "Url=a=b" gives key "Url" and value
                    // "a=b". Lines starting with ';' were skipped as comments.
                    int tPos = tTrimmed.IndexOf('=');
                    if (string.Equals(tTrimmed.Substring(0, tPos).Trim(), aKey, StringComparison.OrdinalIgnoreCase))
                    {
                        tmpResult = tTrimmed.Substring(tPos + 1).Trim();
                        // The first matching line wins, and later duplicates are ignored.
                        break;
                    }
                }
            }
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
            try
            {
                // The whole file is loaded, edited in memory and written back. A missing file
                // starts as an empty list.
                List<string> tLines = File.Exists(aFilePath) ? new List<string>(File.ReadAllLines(aFilePath, Encoding.UTF8)) : new List<string>();
                string tSection = "";
                // tSectionEnd holds the outcome: -1 means no header named aSection was seen, -2
                // means the key was replaced in place, and 0 or more is the index of the section's
                // last non-blank line, header included.
                int tSectionEnd = -1;
                for (int i = 0; i < tLines.Count; i++)
                {
                    string tTrimmed = tLines[i].Trim();
                    if (tTrimmed.StartsWith("[") && tTrimmed.EndsWith("]"))
                    {
                        tSection = tTrimmed.Substring(1, tTrimmed.Length - 2).Trim();
                    }
                    else if (string.Equals(tSection, aSection, StringComparison.OrdinalIgnoreCase) && tTrimmed.Contains("=")
                        && string.Equals(tTrimmed.Substring(0, tTrimmed.IndexOf('=')).Trim(), aKey, StringComparison.OrdinalIgnoreCase))
                    {
                        // The new line uses the caller's spelling of the key and drops any spacing
                        // around '='.
                        tLines[i] = aKey + "=" + aValue;
                        tSectionEnd = -2;
                        break;
                    }
                    // This also runs on the header line itself, so a section with no keys still
                    // records its header index.
                    if (string.Equals(tSection, aSection, StringComparison.OrdinalIgnoreCase) && tTrimmed.Length > 0)
                    {
                        tSectionEnd = i;
                    }
                }
                // When no matching section exists, a new header and the key are appended at the
                // end.
                if (tSectionEnd == -1)
                {
                    tLines.Add("[" + aSection + "]");
                    tLines.Add(aKey + "=" + aValue);
                }
                else if (tSectionEnd >= 0)
                {
                    // With the lines "[A]", "x=1", "", "[B]" and key y in A, tSectionEnd ends at
                    // 1, so "y=v" goes in at index 2, ahead of the blank line.
                    tLines.Insert(tSectionEnd + 1, aKey + "=" + aValue);
                }
                string tDir = Path.GetDirectoryName(Path.GetFullPath(aFilePath));
                // The parent folder is created first so the write works even when the folder does
                // not exist yet.
                Directory.CreateDirectory(tDir);
                File.WriteAllLines(aFilePath, tLines.ToArray(), Encoding.UTF8);
                tmpResult = 1;
            }
            catch (Exception ex)
            {
                // Any failure, a bad path included, is logged to the common log and leaves the
                // result at 0.
                LhLog.Error(LogType.CommonLog, "LHIniFile", "SetLocalSysParam", ex);
            }
            return tmpResult;
        }
    }
}
