using SOLRANIX.ZM.Common;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 鲜食组合条码解析类
    /// </summary>
    public class FreshBarcodeUtil
    {
        /// <summary>
        /// Instance field, unlike the static class name fields in the other helpers.
        /// </summary>
        public readonly string CLASS_NAME = "FreshBarcodeUtil"; 

        /// <summary>
        /// 重新计算国际13那的检验码
        /// </summary>
        /// <param name="aBarCode"></param>
        /// <returns></returns>
        private string ReReadEan13Barcode(string aBarCode)
        {
            // Always returns null here, for any barcode passed in.
            return null;
        }

        /// <summary>
        /// 检查鲜食组合条码
        /// </summary>
        /// <param name="aInputText"></param>
        /// <param name="aPluFreshNo"></param>
        /// <param name="aEan13Check"></param>
        /// <param name="aIsWgtFormat">条码格式是否同时时WEIGHT合格式，不需要校验位</param>
        /// <param name="aWeightLen">重量，金额或者数量的长度</param>
        /// <param name="aAmtPrecision"></param>
        /// <param name="aItemNo"></param>
        /// <param name="aItemQty"></param>
        /// <param name="aItemAmt"></param>
        /// <returns></returns>
        public bool CheckFreshBarCode(string aInputText, string aPluFreshNo, bool aEan13Check, bool aIsWgtFormat, int aWeightLen, decimal aAmtPrecision , ref string aItemNo, ref decimal aItemQty, ref decimal aItemAmt)
        {
            // Always returns true and leaves the item number, quantity and amount unchanged.
            return true;
        }
    }
}
