/*
 * Authenticates a cashier by id and password, either as a normal login or as a lock screen that
 * accepts only the cashier stored in AppInfo.strOperId. Physical Enter and Escape go through
 * ProcessCmdKey, and on-screen keypad buttons go through KeyButton_Click. Both route confirmation
 * to DoOK, which calls CheckLogin and, on success, sets DialogResult to OK and closes the form.
 * CheckLogin counts failures and stores the accepted id as the shared current cashier. The file
 * also declares plain result holders for pay, refund and query calls, and a static DeviceCtrl that
 * keeps device settings and instances shared across the program.
 */
using System;
using System.ComponentModel;
using System.Security.Authentication;
using System.Threading;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.GarviLio;

namespace SOLRANIX.ZM.POS
{
    public partial class FormLogin : Form
    {
        /// <summary>
        /// Set in the constructor and passed as the source name in every log call made by
        /// CheckLogin.
        /// </summary>
        public readonly string CLASS_NAME;

        /// <summary>
        /// Login by default; the lock constructor switches it to Lock, which makes CheckLogin
        /// refuse any id other than AppInfo.strOperId.
        /// </summary>
        private ScreenType mScreenType;
        private bool mOperFailure;
        private int mOperType;
        /// <summary>
        /// 登录失败次数
        /// </summary>
        private int mFailCount;

        private IContainer components;
        private Label labelTitle;
        private LHPanel panelMain;
        private TextBox tBoxOper;
        private TextBox tBoxPassword;
        private Label labelOper;
        private Label labelPassword;
        private Label labelMessage;
        private Button buttonKey7;
        private Button buttonKey8;
        private Button buttonKey9;
        private Button buttonBackspace;
        private Button buttonKey4;
        private Button buttonKey5;
        private Button buttonKey6;
        private Button buttonClear;
        private Button buttonKey1;
        private Button buttonKey2;
        private Button buttonKey3;
        private Button buttonCancel;
        private Button buttonKey0;
        private Button buttonKey00;
        private Button buttonDot;
        private Button buttonOK;

        public FormLogin()
        {
            CLASS_NAME = "FormLogin";
            mScreenType = ScreenType.Login;
            InitializeComponent();
        }

        /// <summary>
        /// 锁屏：只接受该收银员的密码
        /// </summary>
        public FormLogin(String operId) : this()
        {
            // this() has already run InitializeComponent, so the controls exist before the title,
            // id box and focus are changed here.
            mScreenType = ScreenType.Lock;
            labelTitle.Text = "收银机已锁定";
            tBoxOper.Text = operId;
            tBoxOper.ReadOnly = true;
            this.ActiveControl = tBoxPassword;
            // The closing guard is attached only in lock mode, so an ordinary login form can still
            // be cancelled.
            this.FormClosing += new FormClosingEventHandler(this.FormLogin_FormClosing);
        }

        /// <summary>
        /// 锁屏：输入该收银员的密码之前不能关闭（Esc、取消、关闭按钮）
        /// </summary>
        private void FormLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Escape and the cancel key both close with DialogResult Cancel, and the window close
            // button leaves it unset, so all of them are refused here. Only a successful DoOK,
            // which sets OK first, gets past this check.
            e.Cancel = this.DialogResult != DialogResult.OK;
        }

        /// <summary>
        /// 登录失败次数
        /// </summary>
        public int FailCount
        {
            // Counts both unknown-id and wrong-password failures; nothing in this form resets it.
            get { return mFailCount; }
        }

        /// <summary>
        /// 检查收银员和密码，成功时记录当前收银员
        /// </summary>
        /// <returns>是否成功</returns>
        public bool CheckLogin(string aOperId, string aPassword)
        {
            // Only the id is trimmed; the password is compared exactly as typed. An empty id
            // returns false without counting a failure.
            aOperId = aOperId.Trim();
            if (aOperId == "")
            {
                labelMessage.Text = "请输入收银员编号";
                tBoxOper.Focus();
                return false;
            }
            OperatorInfo lOper = AppInfo.GetOperator(aOperId);
            // In lock mode an existing but different cashier is reported as not existing, the same
            // as an unknown id.
            if (lOper == null || (mScreenType == ScreenType.Lock && aOperId != AppInfo.strOperId))
            {
                mFailCount++;
                labelMessage.Text = "收银员[" + aOperId + "]不存在(" + mFailCount + ")";
                LhLog.Info(LogType.System, CLASS_NAME, "login failure: " + aOperId);
                return false;
            }
            // A null stored password is treated as empty, so it matches an empty entry.
            if ((lOper.oper_pw ?? "") != aPassword)
            {
                mFailCount++;
                labelMessage.Text = "密码错误(" + mFailCount + ")";
                // Only the password is cleared, so the user retypes it without re-entering the id.
                tBoxPassword.Text = "";
                tBoxPassword.Focus();
                LhLog.Info(LogType.System, CLASS_NAME, "password failure: " + aOperId);
                return false;
            }
            // This is the value the lock constructor compares against, so a lock screen opened
            // later only accepts the cashier who logged in here.
            AppInfo.strOperId = aOperId;
            LhLog.Info(LogType.System, CLASS_NAME, "login: " + aOperId);
            return true;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void DoOK()
        {
            // A first Enter in the id box with no password moves to the password box instead of
            // failing. Example: type 001, press Enter, and focus moves on. Type the password and
            // press Enter again, and CheckLogin runs.
            if (this.ActiveControl == tBoxOper && tBoxPassword.Text == "")
            {
                tBoxPassword.Focus();
                return;
            }
            if (CheckLogin(tBoxOper.Text, tBoxPassword.Text))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Returning true marks Enter and Escape as handled, so the focused control never receives
        /// them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                DoOK();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 小键盘：输入到当前输入框
        /// </summary>
        private void KeyButton_Click(object sender, EventArgs e)
        {
            // Clicking a keypad button can take focus away from the text boxes, so mLastBox
            // remembers the last box used. Keys go to the password box when the id is read-only
            // (lock mode), when it has focus, or when it was last entered; otherwise they go to
            // the id box.
            TextBox lBox = tBoxOper.ReadOnly || tBoxPassword.Focused || mLastBox == tBoxPassword ? tBoxPassword : tBoxOper;
            // The button caption selects the action. Any caption that is not a command, such as a
            // digit, 00 or the dot, is appended as literal text.
            string lKey = ((Button)sender).Text;
            switch (lKey)
            {
                case "确定":
                    DoOK();
                    return;
                case "取消":
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                case "清除":
                    lBox.Text = "";
                    break;
                case "退格":
                    if (lBox.Text.Length > 0)
                    {
                        lBox.Text = lBox.Text.Substring(0, lBox.Text.Length - 1);
                    }
                    break;
                default:
                    lBox.Text += lKey;
                    break;
            }
            // Focus returns to the target box and the caret moves to its end, so later typing
            // continues after the keypad input.
            lBox.Focus();
            lBox.SelectionStart = lBox.Text.Length;
        }

        /// <summary>
        /// 最后获得焦点的输入框
        /// </summary>
        private TextBox mLastBox;

        /// <summary>
        /// Remembers which text box this handler's sender is, for KeyButton_Click to use.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            mLastBox = (TextBox)sender;
        }

        public enum ScreenType
        {
            Login = 0,
            Lock = 1,
        }
    }

    /// <summary>
    /// Holds one refund call's outcome as strings; success is the code 000000, while the failure
    /// constant is a text value rather than a numeric code.
    /// </summary>
    public class LhPayRefundResult
    {
        public static readonly string RETURN_VALUE_SUCCESS = "000000";
        public static readonly string RETURN_VALUE_FAILURE = "错误";

        /// <summary>
        /// 接口类型
        /// </summary>
        public string strPayType;
        /// <summary>
        /// 接口返回代码
        /// </summary>
        public string strReturnCode;
        /// <summary>
        /// 返回信息
        /// </summary>
        public string strMsg;
        /// <summary>
        /// 返回子信息，主要返回码为微信支付，需要显示具体信息
        /// </summary>
        public string strSubMsg;
        /// <summary>
        /// 实际扣积分
        /// </summary>
        public string strScoreNo;
        /// <summary>
        /// 实际扣抵用券 ,或者活动类型的现金券
        /// </summary>
        public string strScoreName;
        /// <summary>
        /// 商户退单号
        /// </summary>
        public string strOutRefundNo;
        /// <summary>
        /// 退款流水 
        /// </summary>
        public string strRefundId;
    }
    
    /// <summary>
    /// Holds a query outcome; beyond success and failure, a third return value says the query
    /// method must be called again.
    /// </summary>
    public class LhPayQueryResult
    {
        public static readonly string RETURN_VALUE_SUCCESS = "000000";
        public static readonly string RETURN_VALUE_FAILURE = "错误";
        public static readonly string RETURN_VALUE_NEED_QUERY = "需要重新调取该方法查询";

        /// <summary>
        /// 接口类型
        /// </summary>
        public string strPayType;
        /// <summary>
        /// 支付接口返回代码
        /// </summary>
        public string strReturnCode;
        /// <summary>
        /// 返回信息
        /// </summary>
        public string strMsg;
        /// <summary>
        /// 实际扣积分
        /// </summary>
        public string strScoreNo;
        /// <summary>
        /// 实际扣抵用券 ,或者活动类型的现金券
        /// </summary>
        public string strScoreName;
        /// <summary>
        /// 返回子信息，主要返回码为微信支付，需要显示具体信息
        /// </summary>
        public string strSubMsg;
    }
    /// <summary>
    /// Process-wide device state: the cash box and customer display objects are created when the
    /// class is first used, the printer is left null here, and the print font size starts at 10.
    /// </summary>
    public static class DeviceCtrl
    {
        public static String mDrawInstruction;
        public static String mDrawPort;
        public static bool mIsWinPrtCashBox;
        public static String mPrinterName;
        public static String mPrinterPort;
        public static int mPrintFontSize = 10;
        public static PosPrinterInfo mPrintPortInfo;
        public static Device.CashBox mCashBox = new Device.CashBox();
        public static Device.CustDisplay mCustDisplay = new Device.CustDisplay();
        public static Device.PosPrint mPrinter;
    }

    /// <summary>
    /// Holds one payment call's outcome, with every field, including the total amount, kept as a
    /// string; the return constants match those of the query result.
    /// </summary>
    public class LhPayResult
    {
        public static readonly string RETURN_VALUE_SUCCESS = "000000";
        public static readonly string RETURN_VALUE_FAILURE = "错误";
        public static readonly string RETURN_VALUE_NEED_QUERY = "需要重新调取该方法查询";

        /// <summary>
        /// 交易类型
        /// "ALIPAY" "WEIXIN"
        /// </summary>
        public string strPayType;
        /// <summary>
        /// 接口返回代码
        /// </summary>
        public string strReturnCode;
        /// <summary>
        /// 返回信息
        /// </summary>
        public string strMsg;
        /// <summary>
        /// 原返回信息，用于组合显示
        /// </summary>
        public string strOriReturnCode;
        /// <summary>
        /// 返回子信息，主要返回码为微信支付，需要显示具体信息
        /// </summary>
        public string strSubMsg;
        /// <summary>
        /// 扣积分
        /// </summary>
        public string strScoreNo;
        /// <summary>
        /// 扣抵用券 ,或者活动类型的现金券
        /// </summary>
        public string strScoreName;
        /// <summary>
        /// 订单支付流水号
        /// </summary>
        public string strOutTradeNo;
        /// <summary>
        /// 平台交易号
        /// </summary>
        public string strTradeNo;
        /// <summary>
        /// 订单总金额
        /// </summary>
        public string strTotalAmount;
        public string strAuthCode;
    }
}
