namespace SOLRANIX.ZM.POS
{
    partial class FormPriceInput
    {
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labPrice;
        private SOLRANIX.ZM.GarviLio.LHTextBox txtPrice;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.labPrice = new System.Windows.Forms.Label();
            this.txtPrice = new SOLRANIX.ZM.GarviLio.LHTextBox();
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
            this.labTitle.Text = "商品价格";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labPrice
            // 
            this.labPrice.Location = new System.Drawing.Point(20, 58);
            this.labPrice.Name = "labPrice";
            this.labPrice.Size = new System.Drawing.Size(90, 24);
            this.labPrice.Text = "单价：";
            this.labPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPrice
            // 
            this.txtPrice.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.txtPrice.Location = new System.Drawing.Point(115, 52);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(200, 32);
            this.txtPrice.TabIndex = 0;
            this.txtPrice.TextType = 2;
            this.txtPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtPriceKeyDown);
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormPriceInput
            // 
            this.ClientSize = new System.Drawing.Size(350, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.labPrice);
            this.Controls.Add(this.labTitle);
            this.Name = "FormPriceInput";
            this.Text = "商品价格";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
