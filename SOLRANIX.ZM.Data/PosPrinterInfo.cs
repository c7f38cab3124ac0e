/*
 * Serializable record of one receipt printer from the local t_pos_printer table. It holds the
 * serial port settings (baud rate, data bits, stop bits, parity, DTR and RTS flags) plus the
 * printer type, the delay and the command strings. Clone returns a shallow copy that shares no
 * mutable state, since every field is a value type or a string.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 小票打印机（本地 t_pos_printer 的一行）
    /// </summary>
    [Serializable]
    public class PosPrinterInfo : ICloneable
    {
        public string branch_no { get; set; }
        public string dev_name { get; set; }
        public int dev_std { get; set; }
        public string port_type { get; set; }
        public decimal baudrate { get; set; }
        public int databit { get; set; }
        public int stopbit { get; set; }
        public string parity { get; set; }
        public int flag_dtr { get; set; }
        public int flag_rts { get; set; }
        public int printer_type { get; set; }
        public int printer_delay { get; set; }
        public string printer_init { get; set; }
        public string printer_cut { get; set; }
        public string printer_big { get; set; }
        public string printer_hz { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
