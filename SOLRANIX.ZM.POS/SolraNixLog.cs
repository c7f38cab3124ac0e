using System.Collections.Generic;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Device;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// POS本地写日志函数
    /// </summary>
    public static class SolraNixLog
    {
        /// <summary>
        /// All local log switches start off until they are set elsewhere.
        /// </summary>
        public static bool pos_local_print_log = false;
        public static bool pos_local_flow_log = false;
        public static bool pos_local_log = false;
        /// <summary>
        /// Stays null until it is assigned.
        /// </summary>
        public static string pos_day_record;

        /// <summary>
        /// 记载本地错误日志
        /// </summary>
        /// <param name="aLog"></param>
        /// <returns></returns>
        public static bool WriteErrorLog(string aLog)
        {
            // Always reports success here.
            return true;
        }

        /// <summary>
        /// 记录操作日志
        /// </summary>
        /// <param name="aLog"></param>
        /// <returns></returns>
        public static bool WriteLocalOperLog(string aLog)
        {
            return true;
        }

        /// <summary>
        /// 记录操作流水
        /// </summary>
        /// <param name="aOperType"></param>
        /// <param name="aIsGenFlowNo"></param>
        /// <param name="aItemNo"></param>
        /// <param name="aMoney"></param>
        /// <param name="aPrice"></param>
        /// <param name="aVipId"></param>
        /// <param name="aCardNo"></param>
        /// <param name="aMemo"></param>
        /// <param name="aAwardGrant"></param>
        public static void WritePosOperLog(string aOperType, bool aIsGenFlowNo, string aItemNo, decimal aMoney, 
                                           decimal aPrice, string aVipId,string aCardNo,string aMemo,string aAwardGrant)
        {
            
        }

        /// <summary>
        /// 记录打印信息
        /// </summary>
        /// <param name="aListPrtStr"></param>
        /// <returns></returns>
        public static bool WritePrintInfo(List<PrintString> aListPrtStr)
        {
            //本地打印日志开关打开时记录小票内容
            if (pos_local_print_log && aListPrtStr != null)
            {
                System.Text.StringBuilder lText = new System.Text.StringBuilder();
                foreach (PrintString lLine in aListPrtStr)
                {
                    lText.AppendLine(lLine.StrOut);
                }
                SOLRANIX.ZM.Util.LhLog.Info(SOLRANIX.ZM.Util.LogType.CheckoutLog, "SolraNixLog", lText.ToString());
            }
            return true;
        }
    }
}
