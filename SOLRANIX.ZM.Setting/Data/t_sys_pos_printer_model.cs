/*
 * Holds one printer configuration record as a serializable data object. It covers serial settings
 * such as baud rate, data bits, stop bits, parity and the DTR/RTS flags, plus the port type,
 * device, branch number, a print delay, a printer type and printer command strings. It adds no
 * logic beyond storage: each property reads and writes its own backing field without checks. Clone
 * returns a shallow member-wise copy. IsNew is a plain flag that nothing in this class sets.
 */
using System;

namespace SOLRANIX.ZM.Setting.Data
{
    /// <summary>
    /// 表 t_sys_pos_printer_model 的实体类，对应数据库中相应的数据表.
    /// </summary>
    [Serializable]
    public class t_sys_pos_printer_model : BaseEntity , ICloneable
    {
        #region 数据字段
        /// <summary>
        /// Nullable fields stay null until set, so a record can tell an unset value from zero;
        /// baudrate is the only decimal field.
        /// </summary>
        private Nullable<decimal> _baudrate;
        private string _branch_no ;
        private Nullable<int> _databit;
        private string _dev_name ;
        /// <summary>
        /// dev_std and flowid are plain ints, so a new instance holds 0 for them rather than null.
        /// </summary>
        private int _dev_std;
        private Nullable<int> _flag_dtr;
        private Nullable<int> _flag_rts;
        private int _flowid;
        /// <summary>
        /// Starts as false in a new instance; nothing in this class changes it.
        /// </summary>
        private bool _isNew;
        private string _parity ;
        private string _port_type ;
        private string _printer_big ;
        private string _printer_cut ;
        private Nullable<int> _printer_delay;
        private string _printer_hz ;
        private string _printer_init ;
        /// <summary>
        /// The explicit null is the same as the default a Nullable&lt;int&gt; already has.
        /// </summary>
        private Nullable<System.Int32> _printer_type= null;
        private Nullable<int> _stopbit;
        #endregion DataFields
        #region clone
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies every field of the object, including those declared in
            // BaseEntity. The strings are shared with the original, but because strings are
            // immutable, setting a property on the copy leaves the original unchanged. Any
            // reference-type fields in BaseEntity would be shared as well.
            return this.MemberwiseClone();
        }
        #endregion clone
        #region construct method
        /// <summary>
        /// 构造方法
        /// </summary>
        public t_sys_pos_printer_model():base()
        {
        }
        #endregion construct method

        #region 数据属性
        /// <summary>
        /// 波特率
        /// </summary>
        public  Nullable<decimal> baudrate
        {
            get { return this._baudrate; }
            set { this._baudrate = value; }
        }
        /// <summary>
        /// 分店编号
        /// </summary>
        public  string branch_no
        {
            get { return this._branch_no ; }
            set { this._branch_no  = value; }
        }
        /// <summary>
        /// 数据位
        /// </summary>
        public  Nullable<int> databit
        {
            get { return this._databit; }
            set { this._databit = value; }
        }
        /// <summary>
        /// 设备名称
        /// </summary>
        public  string dev_name
        {
            get { return this._dev_name ; }
            set { this._dev_name  = value; }
        }
        /// <summary>
        /// 串口型号
        /// </summary>
        public  int dev_std
        {
            get { return this._dev_std; }
            set { this._dev_std = value; }
        }
        /// <summary>
        /// 通讯方式
        /// </summary>
        public  Nullable<int> flag_dtr
        {
            get { return this._flag_dtr; }
            set { this._flag_dtr = value; }
        }
        /// <summary>
        /// 设置方式
        /// </summary>
        public  Nullable<int> flag_rts
        {
            get { return this._flag_rts; }
            set { this._flag_rts = value; }
        }
        /// <summary>
        /// 流控制器类型
        /// </summary>
        public  int flowid
        {
            get { return this._flowid; }
            set { this._flowid = value; }
        }
        /// <summary>
        /// 是否新
        /// </summary>
        public  Boolean IsNew
        {
            get { return this._isNew; }
            set { this._isNew = value; }
        }
        /// <summary>
        /// 奇偶校验位
        /// </summary>
        public  string parity
        {
            get { return this._parity ; }
            set { this._parity  = value; }
        }
        /// <summary>
        /// 端口类型
        /// </summary>
        public  string port_type
        {
            get { return this._port_type ; }
            set { this._port_type  = value; }
        }
        /// <summary>
        /// 大字体
        /// </summary>
        public  string printer_big
        {
            get { return this._printer_big ; }
            set { this._printer_big  = value; }
        }
        /// <summary>
        /// 切纸命令
        /// </summary>
        public  string printer_cut
        {
            get { return this._printer_cut ; }
            set { this._printer_cut  = value; }
        }
        /// <summary>
        /// 打印延时
        /// </summary>
        public  Nullable<int> printer_delay
        {
            get { return this._printer_delay; }
            set { this._printer_delay = value; }
        }
        /// <summary>
        /// 汉字字体切换
        /// </summary>
        public  string printer_hz
        {
            get { return this._printer_hz ; }
            set { this._printer_hz  = value; }
        }
        /// <summary>
        /// 初始化命令
        /// </summary>
        public  string printer_init
        {
            get { return this._printer_init; }
            set { this._printer_init = value; }
        }
        /// <summary>
        /// 打印机类型
        /// </summary>
        public  Nullable<int> printer_type
        {
            get { return this._printer_type; }
            set { this._printer_type = value; }
        }
        /// <summary>
        /// 停止位
        /// </summary>
        public  Nullable<int> stopbit
        {
            get { return this._stopbit; }
            set { this._stopbit = value; }
        }
        #endregion DataProperty
    }
}
