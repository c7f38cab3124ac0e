using System.Windows.Forms;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    /// KeyCode类
    /// </summary>
    public static class LHSKeyCode
    {
        /// <summary>
        /// 解析一下来自PoleDisplay返回的keyCode是数字、拆线键还是字符键
        /// </summary>
        /// <param name="aShift"></param>
        /// <param name="aKeyCode"></param>
        /// <returns></returns>
        public static string ParseKeyCode(bool aShift, Keys aKeyCode)
        {
            return null;
        }
    }
}
