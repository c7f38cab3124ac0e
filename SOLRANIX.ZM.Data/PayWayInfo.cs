/*
 * Holds one payment method's settings as a serializable, cloneable record: string flags for
 * account control, points and display, a name and code, card and member details, a default amount,
 * a rate and a balance. Each property only reads or writes its backing field with no checks, so
 * any value, null included, is stored as given. Copies come from Clone, which duplicates every
 * field at once.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    [Serializable]
    public class PayWayInfo : ICloneable
    {
        #region 方法

        /// <summary>
        /// Returns a shallow copy made by MemberwiseClone, typed as object, so callers cast it back
        /// to PayWayInfo. Every field is a string or a decimal, so setting a field on the copy
        /// leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            object o = null;
            try
            {
                o = this.MemberwiseClone();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return o;
        }

        #endregion

        #region 属性变量
        /// <summary>
        /// The flag fields are plain strings, and the class puts no limit on their values; any
        /// meaning of a given flag value lies with the code that reads it.
        /// </summary>
        private string _acc_flag;
        /// <summary>
        /// Decimal fields start at zero and string fields at null until a caller sets them; nothing
        /// here fills in a default amount or a rate.
        /// </summary>
        private decimal _default_amt;
        private string _jf_flag;
        private string _pay_flag;
        private string _pay_memo;
        private string _pay_name;
        private string _pay_way;
        private string _PayCardName;
        private string _PayCardNo;
        private string _PayMemo;
        private decimal _rate;
        /// <summary>
        /// This field is public, unlike the others, so the balance can be written directly here or
        /// through remain_amt; both reach the same storage, and serialization keeps it with the
        /// rest.
        /// </summary>
        public decimal _remain_amt;
        private string _VipName;
        private string _is_display;
        #endregion
        #region 属性
        /// <summary>
        /// 是否需要收付款控制
        /// </summary>
        public string acc_flag
        {
            get { return _acc_flag; }
            set { _acc_flag = value; }
        }
        /// <summary>
        /// 默认金额
        /// </summary>
        public decimal default_amt
        {
            get { return _default_amt; }
            set { _default_amt = value; }
        }
        /// <summary>
        /// 是否可积分
        /// </summary>
        public string jf_flag
        {
            get { return _jf_flag; }
            set { _jf_flag = value; }
        }
        /// <summary>
        /// 支付方式状态
        /// </summary>
        public string pay_flag
        {
            get { return _pay_flag; }
            set { _pay_flag = value; }
        }
        /// <summary>
        /// 支付方式备注
        /// </summary>
        public string pay_memo
        {
            get { return _pay_memo; }
            set { _pay_memo = value; }
        }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string pay_name
        {
            get { return _pay_name; }
            set { _pay_name = value; }
        }
        /// <summary>
        /// 支付编号
        /// </summary>
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        /// <summary>
        /// 卡名称
        /// </summary>
        public string PayCardName
        {
            get { return _PayCardName; }
            set { _PayCardName = value; }
        }
        /// <summary>
        /// 卡号码
        /// </summary>
        public string PayCardNo
        {
            get { return _PayCardNo; }
            set { _PayCardNo = value; }
        }
        /// <summary>
        /// 备注内容
        /// </summary>
        public string PayMemo
        {
            get { return _PayMemo; }
            set { _PayMemo = value; }
        }
        /// <summary>
        /// 汇率
        /// </summary>
        public decimal rate
        {
            get { return _rate; }
            set { _rate = value; }
        }
        /// <summary>
        /// 余额
        /// </summary>
        public decimal remain_amt
        {
            get { return _remain_amt; }
            set { _remain_amt = value; }
        }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string VipName
        {
            get { return _VipName; }
            set { _VipName = value; }
        }
        /// <summary>
        /// 是否显示
        /// </summary>
        public string is_display
        {
            get { return _is_display; }
            set { _is_display = value; }
        }
        #endregion
    }
}
