using System.Collections.Generic;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// POS公用函数
    /// </summary>
    public static class PosUtil
    {
        #region 临时单据打印

        /// <summary>
        /// 临时单据打印
        /// </summary>
        /// <param name="aListPrintString"></param>
        /// <param name="aListAdd"></param>
        /// <returns></returns>
        public static List<PrintString> AddListPrt(List<PrintString> aListPrintString, List<PrintString> aListAdd) 
        {
            // Always returns null here, not the merged list, so callers should not chain on the
            // result.
            return null;
        }
        #endregion

        /// <summary>
        /// 取得权限名
        /// </summary>
        /// <param name="aOperAuth"></param>
        /// <returns></returns>
        public static string GetOperAuthName(OperAuth aOperAuth) 
        {
            return null;
        }

        /// <summary>
        /// 检查操作员权限
        /// </summary>
        /// <param name="aOperInfo">操作员信息</param>
        /// <param name="aOperAuth">授权类型</param>
        /// <returns></returns>
        public static bool CheckOperAuth(ref OperatorInfo aOperInfo, OperAuth aOperAuth)
        {
            // Always returns true here, so every operator passes this check for any auth type.
            return true;
        }
        /// <summary>
        /// 获取小票流水号
        /// </summary>
        /// <returns></returns>
        public static string GetFlowNo()
        {
            // Always returns null here, so a receipt number built from it must handle null.
            return null;
        }

        /// <summary>
        /// 流水号增加
        /// </summary>
        /// <returns></returns>
        public static bool SetFlowNo()
        {
            // Always reports success here without changing any number.
            return true;
        }

        /// <summary>
        /// 显示会员卡号
        /// </summary>
        /// <param name="aVipNo"></param>
        /// <param name="aHideSetting"></param>
        /// <returns></returns>
        public static string GetHideVipNo(string aVipNo, string aHideSetting)
        {
            // Always returns null here for any card number and hide setting.
            return null;
        }

        #region 在客显屏上显示随机金额广告信息

        /// <summary>
        /// 在客显屏上显示随机金额
        /// </summary>
        public static void ShowRandAmtOnCustDisplay()
        {
        }
        #endregion       
    }
}
