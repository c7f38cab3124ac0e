namespace SOLRANIX.ZM.POS
{
    partial class FormGetDepositSheetNo
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labSheetNo;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtSheetNo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label returnLabel;
        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labSheetNo = new System.Windows.Forms.Label();
            this.txtSheetNo = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.returnLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTitle.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Bold);
            this.labTitle.Height = 40;
            this.labTitle.Name = "labTitle";
            this.labTitle.Text = "订金单";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labSheetNo
            // 
            this.labSheetNo.Location = new System.Drawing.Point(20, 58);
            this.labSheetNo.Name = "labSheetNo";
            this.labSheetNo.Size = new System.Drawing.Size(90, 24);
            this.labSheetNo.Text = "订金单号：";
            this.labSheetNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtSheetNo.Location = new System.Drawing.Point(115, 52);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(200, 32);
            this.txtSheetNo.TabIndex = 0;
            this.txtSheetNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SheetNoKeyDown);
            // 
            // returnLabel
            // 
            this.returnLabel.ForeColor = System.Drawing.Color.Red;
            this.returnLabel.Location = new System.Drawing.Point(20, 90);
            this.returnLabel.Name = "returnLabel";
            this.returnLabel.Size = new System.Drawing.Size(310, 24);
            this.returnLabel.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += (sender, e) => this.SheetNoKeyDown(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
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
            // FormGetDepositSheetNo
            // 
            this.ClientSize = new System.Drawing.Size(350, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.returnLabel);
            this.Controls.Add(this.txtSheetNo);
            this.Controls.Add(this.labSheetNo);
            this.Controls.Add(this.labTitle);
            this.Name = "FormGetDepositSheetNo";
            this.Text = "订金单";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
