using System.Drawing;
using System.Windows.Forms;

using SOLRANIX.ZM.GarviLio;

namespace SOLRANIX.ZM.POS
{
    public partial class FormCheckOut
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.dataGridView_OrderSale = new DataGridView();
            this.lhLabel1 = new LHLabel();
            this.lhLabel2 = new LHLabel();
            this.lhLabel3 = new LHLabel();
            this.lhLabel4 = new LHLabel();
            this.lhLabel5 = new LHLabel();
            this.textBox_Input = new TextBox();
            this.lhPanelTableLayout1 = new LHPanelTableLayout();
            this.lhPanelTableLayout2 = new LHPanelTableLayout();
            LHButtonPlus[] lButtons = new LHButtonPlus[28];
            for (int i = 0; i < lButtons.Length; i++)
            {
                lButtons[i] = new LHButtonPlus();
            }
            this.lhButtonPlus1 = lButtons[0]; this.lhButtonPlus2 = lButtons[1]; this.lhButtonPlus3 = lButtons[2];
            this.lhButtonPlus4 = lButtons[3]; this.lhButtonPlus5 = lButtons[4]; this.lhButtonPlus6 = lButtons[5];
            this.lhButtonPlus7 = lButtons[6]; this.lhButtonPlus8 = lButtons[7]; this.lhButtonPlus9 = lButtons[8];
            this.lhButtonPlus10 = lButtons[9]; this.lhButtonPlus11 = lButtons[10]; this.lhButtonPlus12 = lButtons[11];
            this.lhButtonPlus13 = lButtons[12]; this.lhButtonPlus14 = lButtons[13]; this.lhButtonPlus15 = lButtons[14];
            this.lhButtonPlus16 = lButtons[15]; this.lhButtonPlus17 = lButtons[16]; this.lhButtonPlus18 = lButtons[17];
            this.lhButtonPlus19 = lButtons[18]; this.lhButtonPlus20 = lButtons[19]; this.lhButtonPlus21 = lButtons[20];
            this.lhButtonPlus22 = lButtons[21]; this.lhButtonPlus23 = lButtons[22]; this.lhButtonPlus24 = lButtons[23];
            this.lhButtonPlus25 = lButtons[24]; this.lhButtonPlus26 = lButtons[25]; this.lhButtonPlus27 = lButtons[26];
            this.lhButtonPlus28 = lButtons[27];
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_OrderSale)).BeginInit();
            this.SuspendLayout();
            Font lBigFont = new Font("Microsoft YaHei", 16F, FontStyle.Bold);
            // 
            // groupBox1: 金额
            // 
            this.groupBox1.Text = "金额";
            this.groupBox1.SetBounds(10, 10, 380, 210);
            LHLabel[] lLabels = { this.lhLabel1, this.lhLabel2, this.lhLabel3, this.lhLabel4 };
            for (int i = 0; i < lLabels.Length; i++)
            {
                lLabels[i].Font = lBigFont;
                lLabels[i].SetBounds(15, 25 + i * 44, 350, 40);
                this.groupBox1.Controls.Add(lLabels[i]);
            }
            this.lhLabel3.ForeColor = Color.Red;
            this.lhLabel4.ForeColor = Color.Blue;
            // 
            // groupBox2: 付款明细
            // 
            this.groupBox2.Text = "付款明细";
            this.groupBox2.SetBounds(10, 225, 380, 230);
            this.dataGridView_OrderSale.Dock = DockStyle.Fill;
            this.dataGridView_OrderSale.ReadOnly = true;
            this.dataGridView_OrderSale.AllowUserToAddRows = false;
            this.dataGridView_OrderSale.RowHeadersVisible = false;
            this.dataGridView_OrderSale.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_OrderSale.ColumnCount = 3;
            this.dataGridView_OrderSale.Columns[0].HeaderText = "付款方式";
            this.dataGridView_OrderSale.Columns[1].HeaderText = "金额";
            this.dataGridView_OrderSale.Columns[2].HeaderText = "找零";
            this.groupBox2.Controls.Add(this.dataGridView_OrderSale);
            // 
            // textBox_Input, lhLabel5
            // 
            this.textBox_Input.Font = lBigFont;
            this.textBox_Input.SetBounds(400, 15, 380, 40);
            this.lhLabel5.ForeColor = Color.Red;
            this.lhLabel5.SetBounds(400, 60, 380, 26);
            // 
            // lhPanelTableLayout1: 小键盘
            // 
            this.lhPanelTableLayout1.SetBounds(400, 90, 380, 230);
            this.lhPanelTableLayout1.ColumnCount = 4;
            this.lhPanelTableLayout1.RowCount = 4;
            string[] lKeys = { "7", "8", "9", "退格", "4", "5", "6", "清除", "1", "2", "3", "取消", "0", "00", ".", "现金" };
            for (int i = 0; i < 4; i++)
            {
                this.lhPanelTableLayout1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                this.lhPanelTableLayout1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            }
            for (int i = 0; i < 16; i++)
            {
                lButtons[i].MyText = lKeys[i];
                lButtons[i].Dock = DockStyle.Fill;
                lButtons[i].Click += new System.EventHandler(this.KeyButton_Click);
                this.lhPanelTableLayout1.Controls.Add(lButtons[i], i % 4, i / 4);
            }
            // 
            // lhPanelTableLayout2: 付款方式
            // 
            this.lhPanelTableLayout2.SetBounds(400, 325, 380, 130);
            this.lhPanelTableLayout2.ColumnCount = 4;
            this.lhPanelTableLayout2.RowCount = 3;
            for (int i = 0; i < 4; i++)
            {
                this.lhPanelTableLayout2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            }
            for (int i = 0; i < 3; i++)
            {
                this.lhPanelTableLayout2.RowStyles.Add(new RowStyle(SizeType.Percent, 33F));
            }
            for (int i = 16; i < 27; i++)
            {
                lButtons[i].Dock = DockStyle.Fill;
                lButtons[i].Click += new System.EventHandler(this.PayWayButton_Click);
                this.lhPanelTableLayout2.Controls.Add(lButtons[i], (i - 16) % 4, (i - 16) / 4);
            }
            this.lhButtonPlus28.MyText = "其他";
            this.lhButtonPlus28.Dock = DockStyle.Fill;
            this.lhButtonPlus28.Click += new System.EventHandler(this.OtherPayWay_Click);
            this.lhPanelTableLayout2.Controls.Add(this.lhButtonPlus28, 3, 2);
            // 
            // FormCheckOut
            // 
            this.ClientSize = new Size(790, 465);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.textBox_Input);
            this.Controls.Add(this.lhLabel5);
            this.Controls.Add(this.lhPanelTableLayout1);
            this.Controls.Add(this.lhPanelTableLayout2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "结算";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_OrderSale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            this.ActiveControl = this.textBox_Input;
        }
    }
}
