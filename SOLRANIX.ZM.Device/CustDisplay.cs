using System.Collections.Generic;
using System.Globalization;

namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// 客顯(LED 客顯屏指令: ESC s n 選指示燈, ESC Q A 數字 CR 顯示, FF 清屏)
    /// </summary>
    public class CustDisplay
    {
        /// <summary>
        /// 類名
        /// </summary>
        public readonly string CLASS_NAME = "SOLRANIX.ZM.Device.CustDisplay";

        /// <summary>
        /// 指示燈: 單價
        /// </summary>
        public const int PRICE = 1;

        /// <summary>
        /// 指示燈: 總計
        /// </summary>
        public const int TOTAL = 2;

        /// <summary>
        /// 指示燈: 收款
        /// </summary>
        public const int PAY = 3;

        /// <summary>
        /// 指示燈: 找零
        /// </summary>
        public const int CHANGE = 4;

        /// <summary>
        /// 客顯端口
        /// </summary>
        private string mPort = "";

        /// <summary>
        /// 設置客顯端口
        /// </summary>
        /// <param name="aPort">客顯端口</param>
        public void Init(string aPort)
        {
            this.mPort = aPort;
        }

        /// <summary>
        /// 顯示金額
        /// </summary>
        /// <param name="aType">指示燈(PRICE/TOTAL/PAY/CHANGE)</param>
        /// <param name="aAmt">金額</param>
        /// <returns>是否成功</returns>
        public bool Display(int aType, decimal aAmt)
        {
            List<byte> tData = new List<byte>();

            tData.AddRange(new byte[] { 27, (byte)'s', (byte)('0' + aType) });
            tData.AddRange(new byte[] { 27, (byte)'Q', (byte)'A' });
            tData.AddRange(DevicePort.GB2312.GetBytes(aAmt.ToString("0.00", CultureInfo.InvariantCulture)));
            tData.Add(13);

            return DevicePort.Write(this.mPort, tData.ToArray(), CLASS_NAME);
        }

        /// <summary>
        /// 清屏
        /// </summary>
        /// <returns>是否成功</returns>
        public bool Clear()
        {
            return DevicePort.Write(this.mPort, new byte[] { 12 }, CLASS_NAME);
        }
    }
}
