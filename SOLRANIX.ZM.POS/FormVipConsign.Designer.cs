namespace SOLRANIX.ZM.POS
{
	partial class FormVipConsign
	{
		private System.Windows.Forms.Label labLocateGd;
		private System.Windows.Forms.TextBox txLocateGd;
		private System.Windows.Forms.DataGridView dgySale;
		private System.Windows.Forms.DataGridView dgyStock;
		private System.Windows.Forms.ListView lvPrompt;

		/// <summary>
		/// 设计器支持所需的方法
		/// </summary>
		private void InitializeComponent()
		{
			this.labLocateGd = new System.Windows.Forms.Label();
			this.txLocateGd = new System.Windows.Forms.TextBox();
			this.dgySale = new System.Windows.Forms.DataGridView();
			this.dgyStock = new System.Windows.Forms.DataGridView();
			this.lvPrompt = new System.Windows.Forms.ListView();
			((System.ComponentModel.ISupportInitialize)(this.dgySale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgyStock)).BeginInit();
			this.SuspendLayout();
			// 
			// labLocateGd
			// 
			this.labLocateGd.Location = new System.Drawing.Point(10, 14);
			this.labLocateGd.Name = "labLocateGd";
			this.labLocateGd.Size = new System.Drawing.Size(80, 24);
			this.labLocateGd.Text = "商品条码：";
			// 
			// txLocateGd
			// 
			this.txLocateGd.Location = new System.Drawing.Point(95, 10);
			this.txLocateGd.Name = "txLocateGd";
			this.txLocateGd.Size = new System.Drawing.Size(200, 29);
			this.txLocateGd.TextChanged += new System.EventHandler(this.txLocateGd_TextChanged);
			// 
			// dgySale
			// 
			this.dgySale.AllowUserToAddRows = false;
			this.dgySale.Location = new System.Drawing.Point(10, 48);
			this.dgySale.Name = "dgySale";
			this.dgySale.Size = new System.Drawing.Size(480, 250);
			this.dgySale.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgySale_CellValueChanged);
			// 
			// dgyStock
			// 
			this.dgyStock.AllowUserToAddRows = false;
			this.dgyStock.Location = new System.Drawing.Point(10, 306);
			this.dgyStock.Name = "dgyStock";
			this.dgyStock.ReadOnly = true;
			this.dgyStock.Size = new System.Drawing.Size(480, 150);
			this.dgyStock.SelectionChanged += new System.EventHandler(this.dgyStock_SelectionChanged);
			// 
			// lvPrompt
			// 
			this.lvPrompt.Location = new System.Drawing.Point(500, 48);
			this.lvPrompt.Name = "lvPrompt";
			this.lvPrompt.Size = new System.Drawing.Size(200, 408);
			this.lvPrompt.View = System.Windows.Forms.View.List;
			this.lvPrompt.SelectedIndexChanged += new System.EventHandler(this.lvPrompt_SelectedIndexChanged);
			this.lvPrompt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvPrompt_KeyDown);
			// 
			// FormVipConsign
			// 
			this.ClientSize = new System.Drawing.Size(710, 466);
			this.Controls.Add(this.lvPrompt);
			this.Controls.Add(this.dgyStock);
			this.Controls.Add(this.dgySale);
			this.Controls.Add(this.txLocateGd);
			this.Controls.Add(this.labLocateGd);
			this.Name = "FormVipConsign";
			this.Text = "会员寄存";
			((System.ComponentModel.ISupportInitialize)(this.dgySale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgyStock)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
