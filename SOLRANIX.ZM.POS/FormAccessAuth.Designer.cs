namespace SOLRANIX.ZM.POS
{
    partial class FormAccessAuth
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labOper;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtOperId;
        private System.Windows.Forms.Label labPassword;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtPassword;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labOper = new System.Windows.Forms.Label();
            this.txtOperId = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtPassword = new SOLRANIX.ZM.GarviLio.LHTextBox();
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
            this.labTitle.Text = "权限不足，请授权";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labOper
            // 
            this.labOper.Location = new System.Drawing.Point(20, 58);
            this.labOper.Name = "labOper";
            this.labOper.Size = new System.Drawing.Size(90, 24);
            this.labOper.Text = "授权人员：";
            this.labOper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOperId
            // 
            this.txtOperId.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtOperId.Location = new System.Drawing.Point(115, 52);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.Size = new System.Drawing.Size(200, 32);
            this.txtOperId.TabIndex = 0;
            this.txtOperId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtPasswordKeyDown);
            // 
            // labPassword
            // 
            this.labPassword.Location = new System.Drawing.Point(20, 98);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new System.Drawing.Size(90, 24);
            this.labPassword.Text = "密码：";
            this.labPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtPassword.Location = new System.Drawing.Point(115, 92);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 32);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtPasswordKeyDown);
            // 
            // labMessage
            // 
            this.labMessage.ForeColor = System.Drawing.Color.Red;
            this.labMessage.Location = new System.Drawing.Point(20, 130);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(310, 24);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += (sender, e) => this.TxtPasswordKeyDown(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormAccessAuth
            // 
            this.ClientSize = new System.Drawing.Size(350, 210);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.labPassword);
            this.Controls.Add(this.txtOperId);
            this.Controls.Add(this.labOper);
            this.Controls.Add(this.labTitle);
            this.Name = "FormAccessAuth";
            this.Text = "授权";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
