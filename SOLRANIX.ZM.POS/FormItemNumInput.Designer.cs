namespace SOLRANIX.ZM.POS
{
    partial class FormItemNumInput
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labNum;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtNum;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labNum = new System.Windows.Forms.Label();
            this.txtNum = new SOLRANIX.ZM.GarviLio.LHTextBox();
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
            this.labTitle.Text = "商品数量";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labNum
            // 
            this.labNum.Location = new System.Drawing.Point(20, 58);
            this.labNum.Name = "labNum";
            this.labNum.Size = new System.Drawing.Size(90, 24);
            this.labNum.Text = "数量：";
            this.labNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNum
            // 
            this.txtNum.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtNum.Location = new System.Drawing.Point(115, 52);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(200, 32);
            this.txtNum.TabIndex = 0;
            this.txtNum.TextType = 2;
            this.txtNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtNumKeyDown);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // FormItemNumInput
            // 
            this.ClientSize = new System.Drawing.Size(350, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtNum);
            this.Controls.Add(this.labNum);
            this.Controls.Add(this.labTitle);
            this.Name = "FormItemNumInput";
            this.Text = "商品数量";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
