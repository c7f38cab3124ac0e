namespace SOLRANIX.ZM.POS
{
    partial class FormPayByVipScore
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labVipInfo;
        private System.Windows.Forms.Label labScore;
        private System.Windows.Forms.Label labNeedPay;
        private System.Windows.Forms.Label labValueDesc;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtScore;
        private System.Windows.Forms.Label labMoney;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labVipInfo = new System.Windows.Forms.Label();
            this.labScore = new System.Windows.Forms.Label();
            this.labNeedPay = new System.Windows.Forms.Label();
            this.labValueDesc = new System.Windows.Forms.Label();
            this.txtScore = new SOLRANIX.ZM.GarviLio.LHTextBox();
            this.labMoney = new System.Windows.Forms.Label();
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
            this.labTitle.Text = "积分支付";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labVipInfo
            // 
            this.labVipInfo.Location = new System.Drawing.Point(20, 48);
            this.labVipInfo.Name = "labVipInfo";
            this.labVipInfo.Size = new System.Drawing.Size(310, 24);
            // 
            // labScore
            // 
            this.labScore.Location = new System.Drawing.Point(20, 74);
            this.labScore.Name = "labScore";
            this.labScore.Size = new System.Drawing.Size(310, 24);
            // 
            // labNeedPay
            // 
            this.labNeedPay.Location = new System.Drawing.Point(20, 100);
            this.labNeedPay.Name = "labNeedPay";
            this.labNeedPay.Size = new System.Drawing.Size(310, 24);
            // 
            // labValueDesc
            // 
            this.labValueDesc.Location = new System.Drawing.Point(20, 126);
            this.labValueDesc.Name = "labValueDesc";
            this.labValueDesc.Size = new System.Drawing.Size(310, 24);
            this.labValueDesc.Text = " RMB=100分";
            // 
            // txtScore
            // 
            this.txtScore.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtScore.Location = new System.Drawing.Point(20, 154);
            this.txtScore.Name = "txtScore";
            this.txtScore.Size = new System.Drawing.Size(310, 32);
            this.txtScore.TabIndex = 0;
            this.txtScore.TextType = 2;
            this.txtScore.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtScoreKeyDown);
            // 
            // labMoney
            // 
            this.labMoney.Location = new System.Drawing.Point(20, 192);
            this.labMoney.Name = "labMoney";
            this.labMoney.Size = new System.Drawing.Size(310, 24);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(140, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += (sender, e) => this.TxtScoreKeyDown(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(240, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormPayByVipScore
            // 
            this.ClientSize = new System.Drawing.Size(350, 275);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labMoney);
            this.Controls.Add(this.txtScore);
            this.Controls.Add(this.labValueDesc);
            this.Controls.Add(this.labNeedPay);
            this.Controls.Add(this.labScore);
            this.Controls.Add(this.labVipInfo);
            this.Controls.Add(this.labTitle);
            this.Name = "FormPayByVipScore";
            this.Text = "积分支付";
            this.Load += new System.EventHandler(this.FormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
