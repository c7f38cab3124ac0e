/*
 * Shows an error popup that puts a message, the form info, a method name and a target into fixed
 * controls on one panel. The constructor fills them right after the layout is built, and the form
 * attaches no handlers of its own beyond what FormPopup provides. The six tip labels and the
 * picture box are laid out but get no text or image in this class.
 */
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
    /// 异常处理弹出窗体
    /// </summary>
    public class FormError : FormPopup
    {
        #region 构造函数
        /// <summary>
        /// Only displays the four strings; it performs no logging.
        /// </summary>
        public FormError(string errorMess, string frmInfo, string method, string errorTarget)
        {
            // Must run first: the label and text box fields are null until InitializeComponent
            // creates them.
            InitializeComponent();
            // The message goes into the read-only, vertically scrolling 440×150 box, so long
            // multi-line text stays readable; the other three values go into auto-sized labels.
            txt_ErrorMess.Text = errorMess;
            lbl_ErrorTarget.Text = errorTarget;
            lbl_FrmInfo.Text = frmInfo;
            // Empty or null arguments simply leave the labels blank.
            lbl_Method.Text = method;
        }
        #endregion

        #region 窗体

        /// <summary>
        /// 资源清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the child controls are disposed by the
            // base Control.Dispose through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_ErrorTarget;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_FrmInfo;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Method;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_ErrorTargetCaption;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_FrmInfoCaption;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_MethodCaption;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_ErrorMessCaption;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Title;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Tip1;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Tip2;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Tip3;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Tip4;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Tip5;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Tip6;
        private SOLRANIX.ZM.GarviLio.LHPanel pan_Main;
        private System.Windows.Forms.PictureBox pic_Error;
        /// <summary>
        /// The only control set as multiline and read-only, which is why it holds the error message
        /// rather than a label.
        /// </summary>
        private SOLRANIX.ZM.GarviLio.LHTextBox txt_ErrorMess;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.pan_Main = new SOLRANIX.ZM.GarviLio.LHPanel();
            this.pic_Error = new System.Windows.Forms.PictureBox();
            this.lbl_Title = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_FrmInfoCaption = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_FrmInfo = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_MethodCaption = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_Method = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_ErrorTargetCaption = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_ErrorTarget = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_ErrorMessCaption = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.txt_ErrorMess = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.lbl_Tip1 = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_Tip2 = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_Tip3 = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_Tip4 = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_Tip5 = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.lbl_Tip6 = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.pan_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Error)).BeginInit();
            this.SuspendLayout();
            // 
            // pan_Main
            // 
            this.pan_Main.Controls.Add(this.lbl_Tip6);
            this.pan_Main.Controls.Add(this.lbl_Tip5);
            this.pan_Main.Controls.Add(this.lbl_Tip4);
            this.pan_Main.Controls.Add(this.lbl_Tip3);
            this.pan_Main.Controls.Add(this.lbl_Tip2);
            this.pan_Main.Controls.Add(this.lbl_Tip1);
            this.pan_Main.Controls.Add(this.txt_ErrorMess);
            this.pan_Main.Controls.Add(this.lbl_ErrorMessCaption);
            this.pan_Main.Controls.Add(this.lbl_ErrorTarget);
            this.pan_Main.Controls.Add(this.lbl_ErrorTargetCaption);
            this.pan_Main.Controls.Add(this.lbl_Method);
            this.pan_Main.Controls.Add(this.lbl_MethodCaption);
            this.pan_Main.Controls.Add(this.lbl_FrmInfo);
            this.pan_Main.Controls.Add(this.lbl_FrmInfoCaption);
            this.pan_Main.Controls.Add(this.lbl_Title);
            this.pan_Main.Controls.Add(this.pic_Error);
            this.pan_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan_Main.Name = "pan_Main";
            // 
            // pic_Error
            // 
            this.pic_Error.Location = new System.Drawing.Point(20, 20);
            this.pic_Error.Name = "pic_Error";
            this.pic_Error.Size = new System.Drawing.Size(48, 48);
            this.pic_Error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lbl_Title
            // 
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.Location = new System.Drawing.Point(80, 30);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Text = "系统异常";
            // 
            // lbl_FrmInfoCaption
            // 
            this.lbl_FrmInfoCaption.AutoSize = true;
            this.lbl_FrmInfoCaption.Location = new System.Drawing.Point(20, 85);
            this.lbl_FrmInfoCaption.Name = "lbl_FrmInfoCaption";
            this.lbl_FrmInfoCaption.Text = "窗体";
            // 
            // lbl_FrmInfo
            // 
            this.lbl_FrmInfo.AutoSize = true;
            this.lbl_FrmInfo.Location = new System.Drawing.Point(100, 85);
            this.lbl_FrmInfo.Name = "lbl_FrmInfo";
            // 
            // lbl_MethodCaption
            // 
            this.lbl_MethodCaption.AutoSize = true;
            this.lbl_MethodCaption.Location = new System.Drawing.Point(20, 110);
            this.lbl_MethodCaption.Name = "lbl_MethodCaption";
            this.lbl_MethodCaption.Text = "方法";
            // 
            // lbl_Method
            // 
            this.lbl_Method.AutoSize = true;
            this.lbl_Method.Location = new System.Drawing.Point(100, 110);
            this.lbl_Method.Name = "lbl_Method";
            // 
            // lbl_ErrorTargetCaption
            // 
            this.lbl_ErrorTargetCaption.AutoSize = true;
            this.lbl_ErrorTargetCaption.Location = new System.Drawing.Point(20, 135);
            this.lbl_ErrorTargetCaption.Name = "lbl_ErrorTargetCaption";
            this.lbl_ErrorTargetCaption.Text = "对象";
            // 
            // lbl_ErrorTarget
            // 
            this.lbl_ErrorTarget.AutoSize = true;
            this.lbl_ErrorTarget.Location = new System.Drawing.Point(100, 135);
            this.lbl_ErrorTarget.Name = "lbl_ErrorTarget";
            // 
            // lbl_ErrorMessCaption
            // 
            this.lbl_ErrorMessCaption.AutoSize = true;
            this.lbl_ErrorMessCaption.Location = new System.Drawing.Point(20, 160);
            this.lbl_ErrorMessCaption.Name = "lbl_ErrorMessCaption";
            this.lbl_ErrorMessCaption.Text = "异常信息";
            // 
            // txt_ErrorMess
            // 
            this.txt_ErrorMess.Location = new System.Drawing.Point(20, 185);
            this.txt_ErrorMess.Multiline = true;
            this.txt_ErrorMess.Name = "txt_ErrorMess";
            this.txt_ErrorMess.ReadOnly = true;
            this.txt_ErrorMess.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_ErrorMess.Size = new System.Drawing.Size(440, 150);
            // 
            // lbl_Tip1
            // 
            this.lbl_Tip1.AutoSize = true;
            this.lbl_Tip1.Location = new System.Drawing.Point(20, 345);
            this.lbl_Tip1.Name = "lbl_Tip1";
            // 
            // lbl_Tip2
            // 
            this.lbl_Tip2.AutoSize = true;
            this.lbl_Tip2.Location = new System.Drawing.Point(20, 365);
            this.lbl_Tip2.Name = "lbl_Tip2";
            // 
            // lbl_Tip3
            // 
            this.lbl_Tip3.AutoSize = true;
            this.lbl_Tip3.Location = new System.Drawing.Point(20, 385);
            this.lbl_Tip3.Name = "lbl_Tip3";
            // 
            // lbl_Tip4
            // 
            this.lbl_Tip4.AutoSize = true;
            this.lbl_Tip4.Location = new System.Drawing.Point(240, 345);
            this.lbl_Tip4.Name = "lbl_Tip4";
            // 
            // lbl_Tip5
            // 
            this.lbl_Tip5.AutoSize = true;
            this.lbl_Tip5.Location = new System.Drawing.Point(240, 365);
            this.lbl_Tip5.Name = "lbl_Tip5";
            // 
            // lbl_Tip6
            // 
            this.lbl_Tip6.AutoSize = true;
            this.lbl_Tip6.Location = new System.Drawing.Point(240, 385);
            this.lbl_Tip6.Name = "lbl_Tip6";
            // 
            // FormError
            // 
            this.ClientSize = new System.Drawing.Size(480, 420);
            this.Controls.Add(this.pan_Main);
            this.Name = "FormError";
            this.pan_Main.ResumeLayout(false);
            this.pan_Main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Error)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
