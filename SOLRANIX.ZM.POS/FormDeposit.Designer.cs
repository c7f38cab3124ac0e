namespace SOLRANIX.ZM.POS
{
    partial class FormDeposit
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labCustName;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtCustName;
        private System.Windows.Forms.Label labCustTel;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtCustTel;
        private System.Windows.Forms.Label labCustAddr;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtCustAddr;
        private System.Windows.Forms.Label labSaleAmt;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtSaleAmt;
        private System.Windows.Forms.Label labPayAmt;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtPayAmt;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labCustName = new System.Windows.Forms.Label();
            this.txtCustName = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labCustTel = new System.Windows.Forms.Label();
            this.txtCustTel = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labCustAddr = new System.Windows.Forms.Label();
            this.txtCustAddr = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labSaleAmt = new System.Windows.Forms.Label();
            this.txtSaleAmt = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labPayAmt = new System.Windows.Forms.Label();
            this.txtPayAmt = new SOLRANIX.ZM.GarviLio.LHTextBox();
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
            this.labTitle.Text = "订金单";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labCustName
            // 
            this.labCustName.Location = new System.Drawing.Point(20, 58);
            this.labCustName.Name = "labCustName";
            this.labCustName.Size = new System.Drawing.Size(100, 24);
            this.labCustName.Text = "客户名称：";
            this.labCustName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCustName
            // 
            this.txtCustName.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.txtCustName.Location = new System.Drawing.Point(125, 52);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.Size = new System.Drawing.Size(230, 29);
            this.txtCustName.TabIndex = 0;
            // 
            // labCustTel
            // 
            this.labCustTel.Location = new System.Drawing.Point(20, 96);
            this.labCustTel.Name = "labCustTel";
            this.labCustTel.Size = new System.Drawing.Size(100, 24);
            this.labCustTel.Text = "电话：";
            this.labCustTel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCustTel
            // 
            this.txtCustTel.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.txtCustTel.Location = new System.Drawing.Point(125, 90);
            this.txtCustTel.Name = "txtCustTel";
            this.txtCustTel.Size = new System.Drawing.Size(230, 29);
            this.txtCustTel.TabIndex = 1;
            // 
            // labCustAddr
            // 
            this.labCustAddr.Location = new System.Drawing.Point(20, 134);
            this.labCustAddr.Name = "labCustAddr";
            this.labCustAddr.Size = new System.Drawing.Size(100, 24);
            this.labCustAddr.Text = "地址：";
            this.labCustAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCustAddr
            // 
            this.txtCustAddr.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.txtCustAddr.Location = new System.Drawing.Point(125, 128);
            this.txtCustAddr.Name = "txtCustAddr";
            this.txtCustAddr.Size = new System.Drawing.Size(230, 29);
            this.txtCustAddr.TabIndex = 2;
            // 
            // labSaleAmt
            // 
            this.labSaleAmt.Location = new System.Drawing.Point(20, 172);
            this.labSaleAmt.Name = "labSaleAmt";
            this.labSaleAmt.Size = new System.Drawing.Size(100, 24);
            this.labSaleAmt.Text = "订单金额：";
            this.labSaleAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSaleAmt
            // 
            this.txtSaleAmt.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.txtSaleAmt.Location = new System.Drawing.Point(125, 166);
            this.txtSaleAmt.Name = "txtSaleAmt";
            this.txtSaleAmt.Size = new System.Drawing.Size(230, 29);
            this.txtSaleAmt.TabIndex = 3;
            this.txtSaleAmt.TextType = 2;
            // 
            // labPayAmt
            // 
            this.labPayAmt.Location = new System.Drawing.Point(20, 210);
            this.labPayAmt.Name = "labPayAmt";
            this.labPayAmt.Size = new System.Drawing.Size(100, 24);
            this.labPayAmt.Text = "订金：";
            this.labPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPayAmt
            // 
            this.txtPayAmt.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.txtPayAmt.Location = new System.Drawing.Point(125, 204);
            this.txtPayAmt.Name = "txtPayAmt";
            this.txtPayAmt.Size = new System.Drawing.Size(230, 29);
            this.txtPayAmt.TabIndex = 4;
            this.txtPayAmt.TextType = 2;
            // 
            // labMessage
            // 
            this.labMessage.ForeColor = System.Drawing.Color.Red;
            this.labMessage.Location = new System.Drawing.Point(20, 242);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(340, 24);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(165, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(265, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormDeposit
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(380, 322);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtPayAmt);
            this.Controls.Add(this.labPayAmt);
            this.Controls.Add(this.txtSaleAmt);
            this.Controls.Add(this.labSaleAmt);
            this.Controls.Add(this.txtCustAddr);
            this.Controls.Add(this.labCustAddr);
            this.Controls.Add(this.txtCustTel);
            this.Controls.Add(this.labCustTel);
            this.Controls.Add(this.txtCustName);
            this.Controls.Add(this.labCustName);
            this.Controls.Add(this.labTitle);
            this.Name = "FormDeposit";
            this.Text = "订金单";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
