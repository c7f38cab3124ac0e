using System.Drawing;
using System.Windows.Forms;

namespace SOLRANIX.ZM.POS
{
    public partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private Panel panelBottom;
        private Label labelOper;
        private Label labelFlowNo;
        private Label labelVip;
        private DataGridView dgvSale;
        private Label labelTotal;
        private Label labelCount;
        private Label labelMessage;
        private TextBox textBox_Input;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                mSaleBLL.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.panelBottom = new Panel();
            this.labelOper = new Label();
            this.labelFlowNo = new Label();
            this.labelVip = new Label();
            this.dgvSale = new DataGridView();
            this.labelTotal = new Label();
            this.labelCount = new Label();
            this.labelMessage = new Label();
            this.textBox_Input = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSale)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            Font lFont = new Font("Microsoft YaHei", 12F);
            // 
            // panelTop
            // 
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 40;
            this.panelTop.BackColor = Color.SteelBlue;
            this.panelTop.ForeColor = Color.White;
            this.labelOper.Font = lFont;
            this.labelOper.SetBounds(10, 8, 200, 26);
            this.labelFlowNo.Font = lFont;
            this.labelFlowNo.SetBounds(220, 8, 280, 26);
            this.labelVip.Font = lFont;
            this.labelVip.SetBounds(510, 8, 270, 26);
            this.panelTop.Controls.Add(this.labelOper);
            this.panelTop.Controls.Add(this.labelFlowNo);
            this.panelTop.Controls.Add(this.labelVip);
            // 
            // dgvSale
            // 
            this.dgvSale.Dock = DockStyle.Fill;
            this.dgvSale.Font = lFont;
            this.dgvSale.ReadOnly = true;
            this.dgvSale.AllowUserToAddRows = false;
            this.dgvSale.AllowUserToDeleteRows = false;
            this.dgvSale.RowHeadersVisible = false;
            this.dgvSale.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSale.MultiSelect = false;
            this.dgvSale.TabStop = false;
            this.dgvSale.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSale.ColumnCount = 6;
            string[] lHeaders = { "序号", "编码", "名称", "数量", "单价", "金额" };
            for (int i = 0; i < lHeaders.Length; i++)
            {
                this.dgvSale.Columns[i].HeaderText = lHeaders[i];
                this.dgvSale.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSale.Columns[2].FillWeight = 250;
            // 
            // panelBottom
            // 
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Height = 110;
            this.labelCount.Font = lFont;
            this.labelCount.SetBounds(10, 8, 200, 30);
            this.labelTotal.Font = new Font("Microsoft YaHei", 20F, FontStyle.Bold);
            this.labelTotal.ForeColor = Color.Red;
            this.labelTotal.SetBounds(420, 2, 360, 40);
            this.labelTotal.TextAlign = ContentAlignment.MiddleRight;
            this.textBox_Input.Font = new Font("Microsoft YaHei", 16F);
            this.textBox_Input.SetBounds(10, 45, 360, 36);
            this.labelMessage.Font = lFont;
            this.labelMessage.ForeColor = Color.Red;
            this.labelMessage.SetBounds(380, 50, 400, 30);
            this.panelBottom.Controls.Add(this.labelCount);
            this.panelBottom.Controls.Add(this.labelTotal);
            this.panelBottom.Controls.Add(this.textBox_Input);
            this.panelBottom.Controls.Add(this.labelMessage);
            // 
            // FormMain
            // 
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.dgvSale);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = AppInfo.AppName;
            this.KeyPreview = true;
            ((System.ComponentModel.ISupportInitialize)(this.dgvSale)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
            this.ActiveControl = this.textBox_Input;
        }
    }
}
