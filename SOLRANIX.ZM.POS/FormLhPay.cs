/*
 * Dialog that takes one scan-to-pay payment for the amount given to the constructor. Enter in the
 * code box runs EnterKey. EnterKey classifies the code with PayBarCode.GetPayType, builds an
 * out-trade number and calls LhPayUtils.Pay. A success goes straight to PaySuccess. A pending
 * result starts a one-shot timer whose QueryTimerElapsed calls CheckPay and re-arms itself until
 * success, failure or the wait limit. PaySuccess stores the pay way, sets mIsPayed and closes with
 * OK. The caller then reads RetAmt, PayInfo, PayCode and OutTradeNo.
 */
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
        public readonly string CLASS_NAME = "FormLhPay";
        /// <summary>
        /// Created on the first pending result and reused after that; null until then.
        /// </summary>
        private System.Timers.Timer mQueryTimer;
        /// <summary>
        /// Text shown for the WeChat or Alipay payment.
        /// </summary>
        private string BarType = "";            //微信/支付宝付款要显示的信息
        /// <summary>
        /// Counts seconds of a pending payment in QUERY_INTERVAL steps and is reset to 0 on each
        /// new pending result.
        /// </summary>
        private Int16 _liWaitingSecond = 0;     //已经等待的时间
        private Int16 _SixNumBarErrTime = 0;     //扫码6位或8位输入错误的次数
        /// <summary>
        /// Expense codes for each wallet type; public static, so any code can reassign them.
        /// </summary>
        public static string EXPENSE_PAY_BY_LH_WX = "62000037";
        public static string EXPENSE_PAY_BY_LH_ZFB = "62000038";
        public static string EXPENSE_PAY_BY_LH_YZF = "60700055";
        public static string EXPENSE_PAY_BY_LH_QQ = "60700056";
        /// <summary>
        /// 查询间隔（毫秒）和最长等待时间（秒）
        /// </summary>
        private const int QUERY_INTERVAL = 2000;
        /// <summary>
        /// Each tick adds 2 seconds, so the 60th query that is still pending reaches 120 and ends
        /// the wait.
        /// </summary>
        private const int MAX_WAITING_SECOND = 120;

        private decimal mPayAmt;
        private string mPayCode;
        private string mPayType;
        private string mOutTradeNo;
        private PayWayInfo mPayInfo;
        private bool mIsPayed;

        #region 构造函数

        public FormLhPay(decimal payAmt)
        {
            InitializeComponent();
            mPayAmt = payAmt;
            labAmt.Text = payAmt.ToString("0.00");
            // Runs once per dialog, before any code is scanned.
            LhPayUtils.RefreshPayInfo();
            ShowStatus("请扫描顾客的微信/支付宝付款码");
        }

        /// <summary>
        /// 付款方式是否为扫码支付
        /// </summary>
        public static bool IsLhPayWay(string aPayWay)
        {
            // Only the four static codes match; any other pay way gives false.
            return aPayWay == EXPENSE_PAY_BY_LH_WX || aPayWay == EXPENSE_PAY_BY_LH_ZFB
                || aPayWay == EXPENSE_PAY_BY_LH_YZF || aPayWay == EXPENSE_PAY_BY_LH_QQ;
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
                // btnOK is enabled only by PaySuccess, so OK here means the payment went through.
                varFormLhPay.DialogResult = DialogResult.OK;
            }
            else
            {
                varFormLhPay.DialogResult = DialogResult.Cancel;
                // The timer may never have been created, hence the null check.
                if (mQueryTimer != null)
                {
                    mQueryTimer.Close();
                }
            }
        }

        private void TxtPayCodeKeyDown(object sender, KeyEventArgs e)
        {
            // EnterKey returns true only after PaySuccess has already set OK, so this assignment
            // repeats it.
            if (e.KeyData == Keys.Enter && EnterKey())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 扫码回车：校验付款码，向网关付款；用户支付中时由定时器查询结果
        /// </summary>
        /// <returns>是否已付款成功</returns>
        public bool EnterKey()
        {
            // A second Enter while already paid, or while polling, makes no new Pay call; it only
            // reports the current state.
            if (mIsPayed || (mQueryTimer != null && mQueryTimer.Enabled))
            {
                return mIsPayed;
            }
            string tPayCode = txtPayCode.Text.Trim();
            string tPayType = PayBarCode.GetPayType(tPayCode);
            // An empty type means the code wasn't recognised. The counter goes up and the box
            // stays enabled for another scan.
            if (tPayType == "")
            {
                _SixNumBarErrTime++;
                ShowError("付款码[" + tPayCode + "]错误，请重新扫码");
                txtPayCode.SelectAll();
                return false;
            }
            mPayCode = tPayCode;
            mPayType = tPayType;
            // Any type other than the WeChat constant is labelled Alipay here.
            BarType = tPayType == PayBarCode.PAY_TYPE_WEIXIN ? "微信" : "支付宝";
            // The flow number plus the time as HHmmss; at 14:05:09 the suffix is "140509".
            // CheckPay later queries with this same number.
            mOutTradeNo = PosUtil.GetFlowNo() + DateTime.Now.ToString("HHmmss");
            // The box stays disabled while the gateway is asked and is enabled again only after a
            // failure.
            txtPayCode.Enabled = false;
            ShowStatus(BarType + "付款中...");
            LhPayResult tResult = LhPayUtils.Pay(mPayAmt, mPayCode, "POS消费", mOutTradeNo, PosInit.mBranchNo);
            if (tResult.strReturnCode == LhPayResult.RETURN_VALUE_SUCCESS)
            {
                PaySuccess();
                return true;
            }
            if (tResult.strReturnCode == LhPayResult.RETURN_VALUE_NEED_QUERY)
            {
                ShowStatus(BarType + ": " + tResult.strMsg + " " + tResult.strSubMsg);
                // Each new pending result starts the wait limit from zero.
                _liWaitingSecond = 0;
                if (mQueryTimer == null)
                {
                    // AutoReset is false, so each tick fires once and QueryTimerElapsed re-arms
                    // the timer. SynchronizingObject makes Elapsed run on this form's UI thread,
                    // which the label and text box updates need.
                    mQueryTimer = new System.Timers.Timer(QUERY_INTERVAL);
                    mQueryTimer.SynchronizingObject = this;
                    mQueryTimer.AutoReset = false;
                    mQueryTimer.Elapsed += QueryTimerElapsed;
                }
                mQueryTimer.Start();
                return false;
            }
            ShowError(BarType + "付款失败: " + tResult.strMsg + " " + tResult.strSubMsg);
            txtPayCode.Enabled = true;
            txtPayCode.SelectAll();
            return false;
        }

        /// <summary>
        /// 定时查询支付结果，等待超时后停止
        /// </summary>
        private void QueryTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // CheckPay runs first. A null mPayCode after it means the query reported a failure, so
            // polling stops without re-arming.
            if (CheckPay() || mPayCode == null)
            {
                return;
            }
            _liWaitingSecond += QUERY_INTERVAL / 1000;
            // On timeout the timer is not restarted, and the message keeps the last status text.
            if (_liWaitingSecond >= MAX_WAITING_SECOND)
            {
                ShowError(BarType + "等待付款超时，" + labStatus.Text);
                return;
            }
            mQueryTimer.Start();
        }

        /// <summary>
        /// 查询一次支付结果
        /// </summary>
        /// <returns>是否已付款成功</returns>
        private Boolean CheckPay()
        {
            // The query uses the type and trade number saved by EnterKey.
            LhPayQueryResult tResult = LhPayUtils.PayQuery(mPayType, mOutTradeNo);
            if (tResult.strReturnCode == LhPayQueryResult.RETURN_VALUE_SUCCESS)
            {
                PaySuccess();
                return true;
            }
            if (tResult.strReturnCode == LhPayQueryResult.RETURN_VALUE_NEED_QUERY)
            {
                ShowStatus(BarType + ": " + tResult.strMsg + " " + tResult.strSubMsg + " (" + _liWaitingSecond + "s)");
                return false;
            }
            ShowError(BarType + "付款失败: " + tResult.strMsg + " " + tResult.strSubMsg);
            // Clearing mPayCode is the signal QueryTimerElapsed uses to stop polling.
            mPayCode = null;
            txtPayCode.Enabled = true;
            return false;
        }

        /// <summary>
        /// 付款成功：付款方式按付款码类型（没有设置时为选中的扫码付款方式），以 OK 关闭
        /// </summary>
        private void PaySuccess()
        {
            // Stops the timer in case the success came through polling.
            if (mQueryTimer != null)
            {
                mQueryTimer.Stop();
            }
            mIsPayed = true;
            // WeChat codes map to the WX pay way and every other code to the ZFB one. The YZF and
            // QQ codes are not chosen here.
            mPayInfo = new PayWayBLL().GetModelByPayWay(mPayType == PayBarCode.PAY_TYPE_WEIXIN ? EXPENSE_PAY_BY_LH_WX : EXPENSE_PAY_BY_LH_ZFB);
            // btnOK being enabled is what ExitCallback reads as a finished payment.
            btnOK.Enabled = true;
            ShowStatus(BarType + "付款成功");
            PayOkCallback(this, EventArgs.Empty);
        }

        private void PayOkCallback(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void ShowStatus(string message)
        {
            labStatus.ForeColor = System.Drawing.Color.Blue;
            labStatus.Text = message;
        }

        private void ShowError(string message)
        {
            // Errors are also written to the pay log; status messages from ShowStatus are not.
            LhLog.Warning(LogType.PayLog, CLASS_NAME, message);
            labStatus.ForeColor = System.Drawing.Color.Red;
            labStatus.Text = message;
        }

        #endregion

        #region 属性定义
        public decimal RetAmt
        {
            get
            {
                // The amount is reported only after a successful payment; otherwise the caller
                // gets 0.
                return mIsPayed ? mPayAmt : 0.0M;
            }
        }
        public PayWayInfo PayInfo
        {
            get
            {
                return mPayInfo;
            }
        }
        public string PayCode
        {
            get
            {
                return mPayCode;
            }
        }
        public string OutTradeNo
        {
            get
            {
                return mOutTradeNo;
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
            if (mQueryTimer != null)
            {
                mQueryTimer.Close();
            }
        }
        #endregion

    }
}
