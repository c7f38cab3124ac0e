using System.Runtime.InteropServices;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// DJ-PS1 重量回調(PS1DLL.dll IniOnShowWeight 登記, 由驅動庫調用)
    /// </summary>
    /// <param name="valueType">接收的類型(0為重量)</param>
    /// <param name="result">結果(0為成功)</param>
    /// <param name="weight">重量</param>
    /// <param name="unit">單位</param>
    /// <param name="weightStatus">稱重狀態</param>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    public delegate void TOnShowWeight(int valueType, int result, double weight, string unit, string weightStatus);
}
