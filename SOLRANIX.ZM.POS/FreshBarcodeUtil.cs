/*
 * Parses fresh-food composite barcodes of the form prefix, item number, a fixed-width numeric
 * field and an optional check digit. CheckFreshBarCode validates the prefix, the length and the
 * digits, and calls RecalcEan13Barcode to compare EAN-13 check digits. It then splits out the item
 * number and writes either a quantity or an amount through its ref parameters. Dispose holds no
 * resources.
 */
using SOLRANIX.ZM.Common;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 鲜食组合条码解析类
    /// </summary>
    public class FreshBarcodeUtil : System.IDisposable
    {
        public readonly string CLASS_NAME = "FreshBarcodeUtil"; 

        /// <summary>
        /// 重新计算国际13那的检验码
        /// </summary>
        /// <param name="aBarCode"></param>
        /// <returns></returns>
        private string RecalcEan13Barcode(string aBarCode)
        {
            // Takes only the first 12 characters, so the input must be at least 12 long; the
            // caller passes only 13-character codes.
            string lCode = aBarCode.Substring(0, 12);
            int lSum = 0;
            for (int i = 0; i < 12; i++)
            {
                // Weights alternate 1,3 from the left; for 690123456789 the even-index digits sum
                // to 26 and the odd-index digits to 34, so the sum is 26 + 34×3 = 128.
                lSum += (lCode[i] - '0') * (i % 2 == 0 ? 1 : 3);
            }
            // With 128, 10 − 8 = 2 gives check digit 2; the outer % 10 turns a sum ending in 0
            // into digit 0 instead of 10.
            return lCode + ((10 - lSum % 10) % 10).ToString();
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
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
            //格式：前缀 + 商品编码 + 重量/金额(aWeightLen位) + 校验位（重量格式没有校验位）
            int lCheckLen = aIsWgtFormat ? 0 : 1;
            // For "2812345001234" with prefix "28", a field width of 5 and one check digit, this
            // gives 13 − 2 − 5 − 1 = 5.
            int lItemLen = aInputText.Length - aPluFreshNo.Length - aWeightLen - lCheckLen;
            if (!aInputText.StartsWith(aPluFreshNo) || lItemLen <= 0)
            {
                return false;
            }
            foreach (char c in aInputText)
            {
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            // The check-digit test applies only to 13-character codes that are not in weight
            // format.
            if (aEan13Check && !aIsWgtFormat && aInputText.Length == 13 && RecalcEan13Barcode(aInputText) != aInputText)
            {
                return false;
            }
            aItemNo = aInputText.Substring(aPluFreshNo.Length, lItemLen);
            // The fixed-width field follows the item number; in the example "00123" parses to 123.
            decimal lValue = decimal.Parse(aInputText.Substring(aPluFreshNo.Length + lItemLen, aWeightLen));
            if (aIsWgtFormat)
            {
                // Weight format divides by 1000 (500 becomes 0.5) and sets only aItemQty, so
                // aItemAmt keeps its incoming value.
                aItemQty = lValue / 1000;
            }
            else
            {
                // Amount format scales by aAmtPrecision (123 × 0.01 = 1.23) and leaves aItemQty
                // unchanged.
                aItemAmt = lValue * aAmtPrecision;
            }
            return true;
        }
    }
}
