namespace SOLRANIX.ZM.POS
{
    partial class FormCashierInput
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labSaleMan;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtSaleMan;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labSaleMan = new System.Windows.Forms.Label();
            this.txtSaleMan = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labMessage = new System.Windows.Forms.Label();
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
            this.labTitle.Text = "营业员";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labSaleMan
            // 
            this.labSaleMan.Location = new System.Drawing.Point(20, 58);
            this.labSaleMan.Name = "labSaleMan";
            this.labSaleMan.Size = new System.Drawing.Size(90, 24);
            this.labSaleMan.Text = "营业员编号：";
            this.labSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtSaleMan.Location = new System.Drawing.Point(115, 52);
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new System.Drawing.Size(200, 32);
            this.txtSaleMan.TabIndex = 0;
            this.txtSaleMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtKeyDown);
            this.txtSaleMan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberKeyPress);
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
            this.btnOK.Click += (sender, e) => this.TxtKeyDown(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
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
            // FormCashierInput
            // 
            this.ClientSize = new System.Drawing.Size(350, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtSaleMan);
            this.Controls.Add(this.labSaleMan);
            this.Controls.Add(this.labTitle);
            this.Name = "FormCashierInput";
            this.Text = "营业员";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
