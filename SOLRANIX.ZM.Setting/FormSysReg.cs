/*
 * Registers the POS terminal with a remote service. The save handler collects the POS id, the
 * current and new codes and the server address, posts them as URL-encoded form data, and turns the
 * response or any exception into a StateResult. On success the code is written to the app control
 * config and UpdateUI marks success, closes the form and shows an info message. On failure the
 * form is hidden, the error is shown, and it closes with Cancel. IsSuccess lets the caller read
 * the outcome after the dialog returns.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.State;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 系统注册窗体
    /// </summary>
    public class FormSysReg : FormPopup
    {
        #region 构造函数
        /// <summary>
        /// 日志
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(FormSysReg));
        /// <summary>
        /// 是否注册成功
        /// </summary>
        private bool mIsSuccess = false;
        /// <summary>
        /// 注册码
        /// </summary>
        private string mRegCode;

        /// <summary>
        /// The parameterless form closes itself after a successful registration.
        /// </summary>
        public FormSysReg()
        {
            // InitializeComponent also wires the Save and Cancel click handlers, so every
            // constructor must call it.
            InitializeComponent();
            // 保存成功后自动关闭
            this.IsAfterSuccessThenClose = true;
        }
        //是否保存后自动退出
        public FormSysReg(Boolean isAfterSuccessThenClose)
        {
            // IsAfterSuccessThenClose is get-only, so a constructor is the only place its value
            // can be set.
            InitializeComponent();
            // 保存成功后自动关闭
            this.IsAfterSuccessThenClose = isAfterSuccessThenClose;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 是否执行保存成功后自动关闭的动作
        /// </summary>
        public bool IsAfterSuccessThenClose { get; }
        /// <summary>
        /// 是否是注册成功
        /// </summary>
        public bool IsSuccess { get { return this.mIsSuccess; } }
        #endregion

        #region 组建的事件

        /// <summary>
        /// Sets Cancel before Close so a modal caller sees Cancel; mIsSuccess is left untouched.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            log.Debug("Do Reged Click");
            // Disabled for the duration of the request so a second click cannot send another
            // registration; re-enabled only on failure.
            this.btn_Save.Enabled = false;
            // The trimmed code is kept in mRegCode and used both for the request and for the saved
            // key and secret.
            this.mRegCode = this.txt_Code.Text.Trim();
            string code = this.mRegCode;
            string codeNew = this.txt_CodeNew.Text.Trim();
            StateResult sr = null;
            try
            {
                Dictionary<string, string> dicParms = new Dictionary<string, string>();
                // pos_id comes from Config.POS_ID; the read-only txt_PosId box is not read here.
                dicParms["pos_id"] = Config.POS_ID;
                dicParms["posReg"] = code;
                dicParms["posReg_New"] = codeNew;
                dicParms["address_server"] = ParameterInfo.Address_Server;
                log.Debug("doReg=baseurl=" + ParameterInfo.Address_POSService);
                // Whether the body is encrypted depends on form designs being loaded.
                var reqParms = WebRequestUtil.BuildHttpPostData(dicParms,PosLib.FormDesignMap.Count > 0);
                // Posts to the service root "/" as URL-encoded form data, passing
                // reqParms.noEncryptkey along with the body.
                var resp = PosLib.WebRequest.GET_POST_RESPONSE(ParameterInfo.Address_POSService, "", "/", RESTRequestMethod.POST.ToString(), WebRequestUtil.CONTENT_TYPE_URL, null, reqParms.data
                    , reqParms.noEncryptkey
                    , null);
                // Transport result "OK" means the server status code decides success; otherwise
                // the transport result itself is the status.
                if ("OK".Equals(resp.result))
                {
                    sr = new StateResult(resp.statusCode, resp.data, resp.statusMessage);
                }
                else
                {
                    sr = new StateResult(resp.result, resp.data, resp.statusMessage);
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                log.Debug("注册时发生异常" + ex.StackTrace);
                // Any exception becomes a fixed error result naming the service address, so sr is
                // never null below.
                sr = PosLib.ErrObj.ErrCode001(null, "Address_POSService=" + ParameterInfo.Address_POSService);                
            }
            // On failure this text, the response data or the error object's text, is what the user
            // sees.
            string resstr = sr.getData();
            // Only StateResult.STATUS_OK counts as success; transport failures and every other
            // server status take the failure branch.
            if (sr.Result == StateResult.STATUS_OK)
            {
                Dictionary<string, string> dicParms = new Dictionary<string, string>();
                dicParms["pos_id"] = Config.POS_ID;
                dicParms["appKey"] = code;
                // The same registration code is stored as both key and secret.
                dicParms["appSecret"] = code;
                // The file is named by ParameterInfo.APP_CONTROL_CONFIG. The save button stays
                // disabled on this path because the form is about to close.
                Config.saveRentConfigXML(dicParms, ParameterInfo.APP_CONTROL_CONFIG);


                //通过线程执行操作
                System.Windows.Forms.MethodInvoker mi = new System.Windows.Forms.MethodInvoker(UpdateUI);
                // Invoke is called from the click handler, so this already runs on the UI thread.
                this.Invoke(mi);                
            }
            else
            {
                // The button is re-enabled but the form still closes with Cancel, so a retry means
                // opening the dialog again.
                this.btn_Save.Enabled = true;
                this.mIsSuccess = false;
                this.Hide();
                // Hidden first so the error box is not shown over the dialog.
                UiMessageBox.ShowErrorMessage(resstr);                
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
        }
        #endregion

        #region 私有方法
        /// <summary>   
        /// 更新注册状态
        /// </summary>
        private void UpdateUI()
        {

            // Set before Close, so IsSuccess already reads true while the closing events run.
            this.mIsSuccess = true;
            // Close comes before DialogResult, so callers see OK only once the info box below has
            // been dismissed.
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            UiMessageBox.ShowInfoMessage(Resources.Sys_Reg_Success);
        }
        #endregion

        #region 资源清理
        /// <summary>
        /// 资源清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private SOLRANIX.ZM.GarviLio.LHButton btn_Save;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Title;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_PosId;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Code;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_CodeNew;
        private SOLRANIX.ZM.GarviLio.LHTextBox txt_PosId;
        private SOLRANIX.ZM.GarviLio.LHTextBox txt_Code;
        private SOLRANIX.ZM.GarviLio.LHTextBox txt_CodeNew;
        private SOLRANIX.ZM.GarviLio.LHButton btn_Cancel;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Note;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Title = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_PosId = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.txt_PosId = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.lbl_Code = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.txt_Code = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.lbl_CodeNew = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.txt_CodeNew = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.lbl_Note = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.btn_Save = new SOLRANIX.ZM.GarviLio.LHButton();
            this.btn_Cancel = new SOLRANIX.ZM.GarviLio.LHButton();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.Location = new System.Drawing.Point(20, 15);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Text = "系统注册";
            // 
            // lbl_PosId
            // 
            this.lbl_PosId.AutoSize = true;
            this.lbl_PosId.Location = new System.Drawing.Point(20, 55);
            this.lbl_PosId.Name = "lbl_PosId";
            this.lbl_PosId.Text = "POS编号";
            // 
            // txt_PosId
            // 
            this.txt_PosId.Location = new System.Drawing.Point(110, 50);
            this.txt_PosId.Name = "txt_PosId";
            this.txt_PosId.ReadOnly = true;
            this.txt_PosId.Size = new System.Drawing.Size(240, 24);
            // 
            // lbl_Code
            // 
            this.lbl_Code.AutoSize = true;
            this.lbl_Code.Location = new System.Drawing.Point(20, 90);
            this.lbl_Code.Name = "lbl_Code";
            this.lbl_Code.Text = "注册码";
            // 
            // txt_Code
            // 
            this.txt_Code.Location = new System.Drawing.Point(110, 85);
            this.txt_Code.Name = "txt_Code";
            this.txt_Code.Size = new System.Drawing.Size(240, 24);
            // 
            // lbl_CodeNew
            // 
            this.lbl_CodeNew.AutoSize = true;
            this.lbl_CodeNew.Location = new System.Drawing.Point(20, 125);
            this.lbl_CodeNew.Name = "lbl_CodeNew";
            this.lbl_CodeNew.Text = "新注册码";
            // 
            // txt_CodeNew
            // 
            this.txt_CodeNew.Location = new System.Drawing.Point(110, 120);
            this.txt_CodeNew.Name = "txt_CodeNew";
            this.txt_CodeNew.Size = new System.Drawing.Size(240, 24);
            // 
            // lbl_Note
            // 
            this.lbl_Note.AutoSize = true;
            this.lbl_Note.Location = new System.Drawing.Point(20, 160);
            this.lbl_Note.Name = "lbl_Note";
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(150, 195);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(90, 32);
            this.btn_Save.Text = "注册";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(260, 195);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(90, 32);
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // FormSysReg
            // 
            this.ClientSize = new System.Drawing.Size(380, 245);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.lbl_Note);
            this.Controls.Add(this.txt_CodeNew);
            this.Controls.Add(this.lbl_CodeNew);
            this.Controls.Add(this.txt_Code);
            this.Controls.Add(this.lbl_Code);
            this.Controls.Add(this.txt_PosId);
            this.Controls.Add(this.lbl_PosId);
            this.Controls.Add(this.lbl_Title);
            this.Name = "FormSysReg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
