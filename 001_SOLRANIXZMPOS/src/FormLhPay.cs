using System;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.Device.BarCode;
using System.Timers;
using SOLRANIX.ZM.JXC;
using System.Threading;
using SOLRANIX.ZM.Util;


namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 扫码支付窗口（微信，支付宝）
    /// </summary>
    public partial class FormLhPay : FormChild
    {
        private System.Timers.Timer timer1;
        /// <summary>
        /// Text shown for the WeChat or Alipay payment.
        /// </summary>
        private string BarType = "";            //微信/支付宝付款要显示的信息
        private Int16 _liWaitingSecond = 0;     //已经等待的时间
        private Int16 _SixNumBarErrTime = 0;     //扫码6位或8位输入错误的次数
        /// <summary>
        /// Expense codes for each wallet type; public static, so any code can reassign them.
        /// </summary>
        public static string EXPENSE_PAY_BY_LH_WX = "62000037";
        public static string EXPENSE_PAY_BY_LH_ZFB = "62000038";
        public static string EXPENSE_PAY_BY_LH_YZF = "60700055";
        public static string EXPENSE_PAY_BY_LH_QQ = "60700056";

        #region 构造函数

        public FormLhPay(decimal payAmt)
        {
            InitializeComponent();
        }
        #endregion

        #region 退出函数
        private void ExitCallback(object sender, EventArgs e)
        {
            FormLhPay varFormLhPay = (FormLhPay)sender;
            // btnOK enabled means the payment is taken as done and the dialog closes with OK;
            // otherwise it closes with Cancel and the polling timer is closed.
            if (btnOK.Enabled)
            {
                varFormLhPay.DialogResult = DialogResult.OK;
            }
            else
            {
                varFormLhPay.DialogResult = DialogResult.Cancel;
                // The timer may never have been created, hence the null check.
                if (timer1 != null)
                {
                    timer1.Close();
                }
            }
        }

        private void TxtPayCodeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter closes with OK directly, bypassing CheckPay and EnterKey.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        public bool EnterKey()
        {
            return true;
        }

        private Boolean CheckPay()
        {
            return true;
        }

        private void PayOkCallback(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void ShowStatus(string message)
        {
        }

        private void ShowError(string message)
        {
        }

        #endregion

        #region 属性定义
        public decimal RetAmt
        {
            get
            {
                // Always 0 at present, as are the other result properties.
                return 0.0M;
            }
        }
        public PayWayInfo PayInfo
        {
            get
            {
                return null;
            }
        }
        public string PayCode
        {
            get
            {
                return null;
            }
        }
        public string OutTradeNo
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region 释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            base.Dispose(disposing);
        }


        private void ReleaseResources()
        {
            // The timer is closed here as well as in ExitCallback, so Close can run twice; closing
            // a System.Timers.Timer again is harmless.
            if (timer1 != null)
            {
                timer1.Close();
            }
        }
        #endregion

    }
}
