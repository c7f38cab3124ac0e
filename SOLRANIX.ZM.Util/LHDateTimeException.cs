using System;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    ///     扩展日期类型
    /// </summary>
    public class LHDateTimeException : Exception
    {
    }
}
