namespace SOLRANIX.ZM.POS
{
    partial class FormHungOrder
    {
        private System.Windows.Forms.Label labTitle;
        private SOLRANIX.ZM.JXC.SaleFlowGridView dgvSaleFlow;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.dgvSaleFlow = new SOLRANIX.ZM.JXC.SaleFlowGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleFlow)).BeginInit();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTitle.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Bold);
            this.labTitle.Height = 40;
            this.labTitle.Name = "labTitle";
            this.labTitle.Text = "挂单";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvSaleFlow
            // 
            this.dgvSaleFlow.Location = new System.Drawing.Point(10, 48);
            this.dgvSaleFlow.Name = "dgvSaleFlow";
            this.dgvSaleFlow.Size = new System.Drawing.Size(680, 300);
            this.dgvSaleFlow.TabIndex = 0;
            this.dgvSaleFlow.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvSaleFlowCellDoubleClick);
            this.dgvSaleFlow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DgvSaleFlowKeyDown);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(400, 360);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "取单";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(500, 360);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 32);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(600, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormHungOrder
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(700, 405);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvSaleFlow);
            this.Controls.Add(this.labTitle);
            this.Name = "FormHungOrder";
            this.Text = "挂单";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleFlow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
