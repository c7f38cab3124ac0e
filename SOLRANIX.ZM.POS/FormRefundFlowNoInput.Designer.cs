namespace SOLRANIX.ZM.POS
{
    partial class FormRefundFlowNoInput
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labFlowNo;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtFlowNo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label labMessage;
        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labFlowNo = new System.Windows.Forms.Label();
            this.txtFlowNo = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTitle.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Bold);
            this.labTitle.Height = 40;
            this.labTitle.Name = "labTitle";
            this.labTitle.Text = "退货";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labFlowNo
            // 
            this.labFlowNo.Location = new System.Drawing.Point(20, 58);
            this.labFlowNo.Name = "labFlowNo";
            this.labFlowNo.Size = new System.Drawing.Size(90, 24);
            this.labFlowNo.Text = "原流水号：";
            this.labFlowNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtFlowNo.Location = new System.Drawing.Point(115, 52);
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.Size = new System.Drawing.Size(200, 32);
            this.txtFlowNo.TabIndex = 0;
            this.txtFlowNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFlowNoKeyDown);
            // 
            // labMessage
            // 
            this.labMessage.ForeColor = System.Drawing.Color.Red;
            this.labMessage.Location = new System.Drawing.Point(20, 90);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(310, 24);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += (sender, e) => this.TxtFlowNoKeyDown(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormRefundFlowNoInput
            // 
            this.ClientSize = new System.Drawing.Size(350, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtFlowNo);
            this.Controls.Add(this.labFlowNo);
            this.Controls.Add(this.labTitle);
            this.Name = "FormRefundFlowNoInput";
            this.Text = "退货";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
