/*
 * Borderless, top-most dialog that shows the amount due and the amount paid after a checkout, then
 * closes itself after a short countdown. The constructor stores the values. The Load handler
 * writes the two amounts and the starting count onto the controls and enables the one-second
 * timer. Each tick lowers the counter and relabels the button. Pressing the button and reaching
 * zero both go through btnCancel_Click, so either way the dialog ends with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
	/// <summary>
	/// FormCheckOutSuccess 的摘要说明。
	/// </summary>
	public class FormZZCheckoutSuccess : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shows the amount due and the amount paid after a ZZ checkout; the timer ticks once a
        /// second so the dialog can close on its own.
        /// </summary>
        public readonly string CLASS_NAME = "FormCheckOutSuccess";
        /// <summary>
        /// Holds aTotalPayAmt, the amount paid; it is shown next to the amount due, not worked out
        /// from it.
        /// </summary>
        private decimal mPayAmt;        //找零
        /// <summary>
        /// Amount due, written into lblTotal with two decimals by PaintMsg.
        /// </summary>
        private decimal mTotalNum;      //应付数=与tot相同的总金额
        private string mPayWay;         //支付方式
         private string mMemo;           //备注
        /// <summary>
        /// Counts timer ticks; at the 1000 ms interval, 8 gives about eight seconds before the
        /// dialog closes by itself.
        /// </summary>
        private int mAutoCloseTimeCount = 8; //自动停留计时
        /// <summary>
        /// Owns the timer, so disposing this container in Dispose also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPayAmt;
        private System.Windows.Forms.Label lblPayAmtCaption;
        private System.Windows.Forms.Label lblTotalCaption;
        private System.Windows.Forms.Label lblTotal;
        /// <summary>
        /// Created with components as its owner; it only starts ticking once the Load handler
        /// enables it.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        /// <summary>
		/// 定义Display的类型
        /// PayWay 支付方式
        /// Memo 备注Table时返回号码
        /// 
        /// Card
        /// 1.card为true时memoLsbl为crad_name
        /// 
        /// Table
        /// 1.card为false时memoLbsl为table_name
		/// </summary>
        public FormZZCheckoutSuccess(decimal aTotalNum, decimal aTotalPayAmt, string aPayWay, string aMemo)
		{
			// The controls must be created before anything is set on them, so this call runs
			// first.
			InitializeComponent();
            //
            //查询参数，设置该类的属性
            //
            mTotalNum = aTotalNum;
            mPayAmt = aTotalPayAmt;
            mPayWay = aPayWay;
            mMemo = aMemo;
		}
	
		#region Other Events

        private void FormCheckOutSuccess_Load(object sender, System.EventArgs e)
        {
            // The labels are filled before the timer starts, so the button already shows the full
            // count a second before the first tick.
            PaintMsg();
            this.timer.Enabled = true;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The timer is stopped before closing so that no further tick can call this handler a
            // second time.
            this.timer.Enabled = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            //倒计时结束自动关闭
            mAutoCloseTimeCount--;
            // With the starting value 8, ticks one to seven leave 7 down to 1 on the button, and
            // the eighth tick reaches 0 and closes the dialog.
            if (mAutoCloseTimeCount <= 0)
            {
                // Reuses the button handler so that the automatic close takes the same path as a
                // press: timer off, result OK.
                btnCancel_Click(sender, e);
                return;
            }
            btnCancel.Text = "确定(" + mAutoCloseTimeCount + ")";
        }

		/// <summary>
		/// PaintMsg 显示结账成功信息
		/// </summary>
		private void PaintMsg()
		{
            // The "0.00" format always prints two decimals, so 12.5 is shown as 12.50.
            lblTotal.Text = mTotalNum.ToString("0.00");
            lblPayAmt.Text = mPayAmt.ToString("0.00");
            // lblPayAmt starts hidden in InitializeComponent and is shown only here, once it holds
            // the real amount.
            lblPayAmt.Visible = true;
            btnCancel.Text = "确定(" + mAutoCloseTimeCount + ")";
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
            // The timer is stopped before the container disposes it, so a pending Tick cannot run
            // against a form that is being torn down.
            this.timer.Enabled = false;
			if( disposing )
			{
				// components is null if InitializeComponent never ran, so it is checked before
				// disposing.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPayAmt = new System.Windows.Forms.Label();
            this.lblPayAmtCaption = new System.Windows.Forms.Label();
            this.lblTotalCaption = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(79)))));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.btnCancel.Location = new System.Drawing.Point(320, 250);
            this.btnCancel.Size = new System.Drawing.Size(60, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "确定(&Q)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(79)))));
            this.lblPayAmt.Font = new System.Drawing.Font("Arial", 15F);
            this.lblPayAmt.ForeColor = System.Drawing.Color.White;
            this.lblPayAmt.Location = new System.Drawing.Point(440, 186);
            this.lblPayAmt.Size = new System.Drawing.Size(195, 36);
            this.lblPayAmt.Text = "lblCardName";
            this.lblPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPayAmt.Visible = false;
            // 
            // lblPayAmtCaption
            // 
            this.lblPayAmtCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(79)))));
            this.lblPayAmtCaption.Font = new System.Drawing.Font("Arial", 15F);
            this.lblPayAmtCaption.ForeColor = System.Drawing.Color.White;
            this.lblPayAmtCaption.Location = new System.Drawing.Point(200, 186);
            this.lblPayAmtCaption.Size = new System.Drawing.Size(240, 36);
            this.lblPayAmtCaption.Text = "支付金额：";
            this.lblPayAmtCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalCaption
            // 
            this.lblTotalCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(79)))));
            this.lblTotalCaption.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular);
            this.lblTotalCaption.ForeColor = System.Drawing.Color.White;
            this.lblTotalCaption.Location = new System.Drawing.Point(200, 144);
            this.lblTotalCaption.Size = new System.Drawing.Size(240, 36);
            this.lblTotalCaption.Text = "应付金额：";
            this.lblTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(79)))));
            this.lblTotal.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular);
            this.lblTotal.ForeColor = System.Drawing.Color.White;
            this.lblTotal.Location = new System.Drawing.Point(440, 144);
            this.lblTotal.Size = new System.Drawing.Size(195, 36);
            this.lblTotal.Text = "label1";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormZZCheckoutSuccess
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 358);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPayAmt);
            this.Controls.Add(this.lblPayAmtCaption);
            this.Controls.Add(this.lblTotalCaption);
            this.Controls.Add(this.lblTotal);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormZZCheckoutSuccess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormCheckOutSuccess_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
