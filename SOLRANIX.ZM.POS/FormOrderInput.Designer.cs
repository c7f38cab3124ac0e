namespace SOLRANIX.ZM.POS
{
    partial class FormOrderInput
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labCustName;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtCustName;
        private System.Windows.Forms.Label labCustTel;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtCustTel;
        private System.Windows.Forms.Label labCustAddr;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtCustAddr;
        private System.Windows.Forms.Label labOutDate;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtOutDate;
        private System.Windows.Forms.Label labOrderAmt;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtOrderAmt;
        private System.Windows.Forms.Label labMemo;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtMemo;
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
            this.labOutDate = new System.Windows.Forms.Label();
            this.txtOutDate = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labOrderAmt = new System.Windows.Forms.Label();
            this.txtOrderAmt = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labMemo = new System.Windows.Forms.Label();
            this.txtMemo = new SOLRANIX.ZM.GarviLio.LHTextBox();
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
            this.labTitle.Text = "订单销售";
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
            this.labCustAddr.Text = "送货地址：";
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
            // labOutDate
            // 
            this.labOutDate.Location = new System.Drawing.Point(20, 172);
            this.labOutDate.Name = "labOutDate";
            this.labOutDate.Size = new System.Drawing.Size(100, 24);
            this.labOutDate.Text = "送货日期：";
            this.labOutDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOutDate
            // 
            this.txtOutDate.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.txtOutDate.Location = new System.Drawing.Point(125, 166);
            this.txtOutDate.Name = "txtOutDate";
            this.txtOutDate.Size = new System.Drawing.Size(230, 29);
            this.txtOutDate.TabIndex = 3;
            // 
            // labOrderAmt
            // 
            this.labOrderAmt.Location = new System.Drawing.Point(20, 210);
            this.labOrderAmt.Name = "labOrderAmt";
            this.labOrderAmt.Size = new System.Drawing.Size(100, 24);
            this.labOrderAmt.Text = "订单金额：";
            this.labOrderAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOrderAmt
            // 
            this.txtOrderAmt.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.txtOrderAmt.Location = new System.Drawing.Point(125, 204);
            this.txtOrderAmt.Name = "txtOrderAmt";
            this.txtOrderAmt.Size = new System.Drawing.Size(230, 29);
            this.txtOrderAmt.TabIndex = 4;
            this.txtOrderAmt.ReadOnly = true;
            // 
            // labMemo
            // 
            this.labMemo.Location = new System.Drawing.Point(20, 248);
            this.labMemo.Name = "labMemo";
            this.labMemo.Size = new System.Drawing.Size(100, 24);
            this.labMemo.Text = "备注：";
            this.labMemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMemo
            // 
            this.txtMemo.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.txtMemo.Location = new System.Drawing.Point(125, 242);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(230, 29);
            this.txtMemo.TabIndex = 5;
            // 
            // labMessage
            // 
            this.labMessage.ForeColor = System.Drawing.Color.Red;
            this.labMessage.Location = new System.Drawing.Point(20, 280);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(340, 24);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(165, 310);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(265, 310);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormOrderInput
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(380, 360);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.labMemo);
            this.Controls.Add(this.txtOrderAmt);
            this.Controls.Add(this.labOrderAmt);
            this.Controls.Add(this.txtOutDate);
            this.Controls.Add(this.labOutDate);
            this.Controls.Add(this.txtCustAddr);
            this.Controls.Add(this.labCustAddr);
            this.Controls.Add(this.txtCustTel);
            this.Controls.Add(this.labCustTel);
            this.Controls.Add(this.txtCustName);
            this.Controls.Add(this.labCustName);
            this.Controls.Add(this.labTitle);
            this.Name = "FormOrderInput";
            this.Text = "订单销售";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
