namespace SOLRANIX.ZM.POS
{
    partial class FormModifyPwd
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labOldPwd;
        private System.Windows.Forms.TextBox txtOldPwd;
        private System.Windows.Forms.Label labNewPwd;
        private System.Windows.Forms.TextBox txtNewPwd;
        private System.Windows.Forms.Label labConfirmPwd;
        private System.Windows.Forms.TextBox txtConfirmPwd;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labOldPwd = new System.Windows.Forms.Label();
            this.txtOldPwd = new System.Windows.Forms.TextBox();
            this.labNewPwd = new System.Windows.Forms.Label();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.labConfirmPwd = new System.Windows.Forms.Label();
            this.txtConfirmPwd = new System.Windows.Forms.TextBox();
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
            this.labTitle.Text = "修改密码";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labOldPwd
            // 
            this.labOldPwd.Location = new System.Drawing.Point(20, 58);
            this.labOldPwd.Name = "labOldPwd";
            this.labOldPwd.Size = new System.Drawing.Size(90, 24);
            this.labOldPwd.Text = "原密码：";
            this.labOldPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOldPwd
            // 
            this.txtOldPwd.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtOldPwd.Location = new System.Drawing.Point(115, 52);
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.PasswordChar = '*';
            this.txtOldPwd.Size = new System.Drawing.Size(200, 32);
            this.txtOldPwd.TabIndex = 0;
            this.txtOldPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtKeyDown);
            // 
            // labNewPwd
            // 
            this.labNewPwd.Location = new System.Drawing.Point(20, 98);
            this.labNewPwd.Name = "labNewPwd";
            this.labNewPwd.Size = new System.Drawing.Size(90, 24);
            this.labNewPwd.Text = "新密码：";
            this.labNewPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtNewPwd.Location = new System.Drawing.Point(115, 92);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '*';
            this.txtNewPwd.Size = new System.Drawing.Size(200, 32);
            this.txtNewPwd.TabIndex = 1;
            this.txtNewPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtKeyDown);
            // 
            // labConfirmPwd
            // 
            this.labConfirmPwd.Location = new System.Drawing.Point(20, 138);
            this.labConfirmPwd.Name = "labConfirmPwd";
            this.labConfirmPwd.Size = new System.Drawing.Size(90, 24);
            this.labConfirmPwd.Text = "确认新密码：";
            this.labConfirmPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtConfirmPwd
            // 
            this.txtConfirmPwd.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtConfirmPwd.Location = new System.Drawing.Point(115, 132);
            this.txtConfirmPwd.Name = "txtConfirmPwd";
            this.txtConfirmPwd.PasswordChar = '*';
            this.txtConfirmPwd.Size = new System.Drawing.Size(200, 32);
            this.txtConfirmPwd.TabIndex = 2;
            this.txtConfirmPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtKeyDown);
            // 
            // labMessage
            // 
            this.labMessage.ForeColor = System.Drawing.Color.Red;
            this.labMessage.Location = new System.Drawing.Point(20, 170);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(310, 24);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += (sender, e) => this.TxtKeyDown(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormModifyPwd
            // 
            this.ClientSize = new System.Drawing.Size(350, 250);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtConfirmPwd);
            this.Controls.Add(this.labConfirmPwd);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.labNewPwd);
            this.Controls.Add(this.txtOldPwd);
            this.Controls.Add(this.labOldPwd);
            this.Controls.Add(this.labTitle);
            this.Name = "FormModifyPwd";
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
