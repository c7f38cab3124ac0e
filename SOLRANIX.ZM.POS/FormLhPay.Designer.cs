namespace SOLRANIX.ZM.POS
{
    partial class FormLhPay
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labAmtTitle;
        private System.Windows.Forms.Label labAmt;
        private System.Windows.Forms.Label labPayCode;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtPayCode;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labAmtTitle = new System.Windows.Forms.Label();
            this.labAmt = new System.Windows.Forms.Label();
            this.labPayCode = new System.Windows.Forms.Label();
            this.txtPayCode = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labStatus = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTitle.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Bold);
            this.labTitle.Height = 40;
            this.labTitle.Name = "labTitle";
            this.labTitle.Text = "扫码支付";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labAmtTitle
            // 
            this.labAmtTitle.Location = new System.Drawing.Point(20, 58);
            this.labAmtTitle.Name = "labAmtTitle";
            this.labAmtTitle.Size = new System.Drawing.Size(90, 24);
            this.labAmtTitle.Text = "支付金额：";
            this.labAmtTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labAmt
            // 
            this.labAmt.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Bold);
            this.labAmt.Location = new System.Drawing.Point(115, 52);
            this.labAmt.Name = "labAmt";
            this.labAmt.Size = new System.Drawing.Size(200, 32);
            this.labAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labPayCode
            // 
            this.labPayCode.Location = new System.Drawing.Point(20, 98);
            this.labPayCode.Name = "labPayCode";
            this.labPayCode.Size = new System.Drawing.Size(90, 24);
            this.labPayCode.Text = "付款码：";
            this.labPayCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPayCode
            // 
            this.txtPayCode.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtPayCode.Location = new System.Drawing.Point(115, 92);
            this.txtPayCode.Name = "txtPayCode";
            this.txtPayCode.Size = new System.Drawing.Size(250, 32);
            this.txtPayCode.TabIndex = 0;
            this.txtPayCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtPayCodeKeyDown);
            // 
            // labStatus
            // 
            this.labStatus.ForeColor = System.Drawing.Color.Blue;
            this.labStatus.Location = new System.Drawing.Point(20, 132);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(345, 48);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(165, 188);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.PayOkCallback);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(275, 188);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // FormLhPay
            // 
            this.ClientSize = new System.Drawing.Size(390, 240);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.txtPayCode);
            this.Controls.Add(this.labPayCode);
            this.Controls.Add(this.labAmt);
            this.Controls.Add(this.labAmtTitle);
            this.Controls.Add(this.labTitle);
            this.Name = "FormLhPay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "扫码支付";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExitCallback);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
