namespace SOLRANIX.ZM.POS
{
    partial class FormOtherPayWay
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.ListBox lstPayWay;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.lstPayWay = new System.Windows.Forms.ListBox();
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
            this.labTitle.Text = "其他付款方式";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstPayWay
            // 
            this.lstPayWay.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.lstPayWay.IntegralHeight = false;
            this.lstPayWay.Location = new System.Drawing.Point(20, 48);
            this.lstPayWay.Name = "lstPayWay";
            this.lstPayWay.Size = new System.Drawing.Size(310, 220);
            this.lstPayWay.TabIndex = 0;
            this.lstPayWay.DoubleClick += new System.EventHandler(this.PayWayDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(140, 280);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(240, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormOtherPayWay
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(350, 330);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lstPayWay);
            this.Controls.Add(this.labTitle);
            this.Name = "FormOtherPayWay";
            this.Text = "其他付款方式";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
