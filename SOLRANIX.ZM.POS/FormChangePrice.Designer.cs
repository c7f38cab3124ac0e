namespace SOLRANIX.ZM.POS
{
    partial class FormChangePrice
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.RadioButton rbType0;
        private System.Windows.Forms.RadioButton rbType1;
        private System.Windows.Forms.Label labValue;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtValue;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.rbType0 = new System.Windows.Forms.RadioButton();
            this.rbType1 = new System.Windows.Forms.RadioButton();
            this.labValue = new System.Windows.Forms.Label();
            this.txtValue = new SOLRANIX.ZM.GarviLio.LHTextBox();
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
            this.labTitle.Text = "调价";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbType0
            // 
            this.rbType0.Checked = true;
            this.rbType0.Location = new System.Drawing.Point(60, 48);
            this.rbType0.Name = "rbType0";
            this.rbType0.Size = new System.Drawing.Size(110, 26);
            this.rbType0.TabStop = false;
            this.rbType0.Text = "新单价";
            // 
            // rbType1
            // 
            this.rbType1.Location = new System.Drawing.Point(190, 48);
            this.rbType1.Name = "rbType1";
            this.rbType1.Size = new System.Drawing.Size(110, 26);
            this.rbType1.TabStop = false;
            this.rbType1.Text = "新金额";
            // 
            // labValue
            // 
            this.labValue.Location = new System.Drawing.Point(20, 88);
            this.labValue.Name = "labValue";
            this.labValue.Size = new System.Drawing.Size(90, 24);
            this.labValue.Text = "价格：";
            this.labValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtValue.Location = new System.Drawing.Point(115, 82);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(200, 32);
            this.txtValue.TabIndex = 0;
            this.txtValue.TextType = 2;
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtValueKeyDown);
            // 
            // labMessage
            // 
            this.labMessage.ForeColor = System.Drawing.Color.Red;
            this.labMessage.Location = new System.Drawing.Point(20, 120);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(310, 24);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += (sender, e) => this.TxtValueKeyDown(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormChangePrice
            // 
            this.ClientSize = new System.Drawing.Size(350, 200);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.labValue);
            this.Controls.Add(this.rbType1);
            this.Controls.Add(this.rbType0);
            this.Controls.Add(this.labTitle);
            this.Name = "FormChangePrice";
            this.Text = "调价";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
