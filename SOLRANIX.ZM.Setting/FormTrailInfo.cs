/*
 * Shows a trial notice with two buttons. Each button records YES or NO in mReturnValue and then
 * goes through the overridden close, which hides the form and picks the DialogResult by checking
 * whether mReturnValue still holds the default. The constructor attaches the two click handlers
 * and Dispose removes them again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// <para>试用窗体</para>
    /// </summary>
    public class FormTrailInfo : FormPopup
    {
        #region 构造函数
        /// <summary>
        /// Public fields read by the caller after the dialog closes.
        /// </summary>
        public int mTrailDays = 1;
        /// <summary>
        /// Stays at the default unless a button was pressed, which maps to Cancel in
        /// btn_Close_Click.
        /// </summary>
        public int mReturnValue = Config.COMMON_RESULT_INT_DEFAULT;

        public FormTrailInfo()
        {
            // The designer code attaches no Click handlers, so both are wired here after the
            // buttons exist.
            InitializeComponent();
            //注册确定绑定事件
            btn_Confirm.Click += new EventHandler(this.btn_Confirm_Click);
            //注册登录绑定事件
            btn_Login.Click += new EventHandler(this.btn_Login_Click);
        }

        #endregion

        #region 事件
        /// <summary>
        /// 确定
        /// </summary>
        private void btn_Confirm_Click(Object sender, EventArgs e)
        {
            // Confirm and register both count as OK; the caller tells them apart by mReturnValue.
            mReturnValue = ZmConstant.COMMON_RESULT_INT_YES;
            // Reuses the close path so that hiding the form and setting DialogResult happen in one
            // place.
            btn_Close_Click(sender, e);
        }

        /// <summary>
        /// 注册(更新序列号管理)
        /// </summary>
        private void btn_Login_Click(Object sender, EventArgs e)
        {
            // Register records NO; the caller reads it from mReturnValue to go on to registration.
            mReturnValue = ZmConstant.COMMON_RESULT_INT_NO;
            btn_Close_Click(sender, e);
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btn_Close_Click(object sender, EventArgs e)
        {
            // Hidden rather than closed, so the instance and its public fields stay readable once
            // ShowDialog returns.
            this.Hide();
            // Closing by any other route keeps the default and returns Cancel.
            if (mReturnValue == Config.COMMON_RESULT_INT_DEFAULT)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        #endregion

        #region 释放资源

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
            // Removes the same two handlers the constructor attached, so Dispose mirrors the
            // constructor.
            btn_Confirm.Click -= new EventHandler(this.btn_Confirm_Click);
            btn_Login.Click -= new EventHandler(this.btn_Login_Click);
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private SOLRANIX.ZM.GarviLio.LHButton btn_Confirm;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Title;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_TrailInfo;
        private SOLRANIX.ZM.GarviLio.LHButton btn_Login;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Title = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_TrailInfo = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.btn_Confirm = new SOLRANIX.ZM.GarviLio.LHButton();
            this.btn_Login = new SOLRANIX.ZM.GarviLio.LHButton();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.Location = new System.Drawing.Point(20, 20);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Text = "试用信息";
            // 
            // lbl_TrailInfo
            // 
            this.lbl_TrailInfo.Location = new System.Drawing.Point(20, 55);
            this.lbl_TrailInfo.Name = "lbl_TrailInfo";
            this.lbl_TrailInfo.Size = new System.Drawing.Size(340, 60);
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Location = new System.Drawing.Point(150, 130);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(90, 32);
            this.btn_Confirm.Text = "确定";
            // 
            // btn_Login
            // 
            this.btn_Login.Location = new System.Drawing.Point(260, 130);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new System.Drawing.Size(90, 32);
            this.btn_Login.Text = "注册";
            // 
            // FormTrailInfo
            // 
            this.ClientSize = new System.Drawing.Size(380, 180);
            this.Controls.Add(this.btn_Login);
            this.Controls.Add(this.btn_Confirm);
            this.Controls.Add(this.lbl_TrailInfo);
            this.Controls.Add(this.lbl_Title);
            this.Name = "FormTrailInfo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
