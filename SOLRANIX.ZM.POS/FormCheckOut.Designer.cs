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
            this.groupBox_Amount = new GroupBox();
            this.groupBox_PayFlow = new GroupBox();
            this.dataGridView_PayFlow = new DataGridView();
            this.lhLabel_Total = new LHLabel();
            this.lhLabel_Payed = new LHLabel();
            this.lhLabel_UnPay = new LHLabel();
            this.lhLabel_Change = new LHLabel();
            this.lhLabel_Message = new LHLabel();
            this.textBox_Input = new TextBox();
            this.lhPanelTableLayout_Keys = new LHPanelTableLayout();
            this.lhPanelTableLayout_PayWay = new LHPanelTableLayout();
            LHButtonPlus[] lButtons = new LHButtonPlus[28];
            for (int i = 0; i < lButtons.Length; i++)
            {
                lButtons[i] = new LHButtonPlus();
            }
            this.lhButtonPlus_Key7 = lButtons[0]; this.lhButtonPlus_Key8 = lButtons[1]; this.lhButtonPlus_Key9 = lButtons[2];
            this.lhButtonPlus_Backspace = lButtons[3]; this.lhButtonPlus_Key4 = lButtons[4]; this.lhButtonPlus_Key5 = lButtons[5];
            this.lhButtonPlus_Key6 = lButtons[6]; this.lhButtonPlus_Clear = lButtons[7]; this.lhButtonPlus_Key1 = lButtons[8];
            this.lhButtonPlus_Key2 = lButtons[9]; this.lhButtonPlus_Key3 = lButtons[10]; this.lhButtonPlus_Cancel = lButtons[11];
            this.lhButtonPlus_Key0 = lButtons[12]; this.lhButtonPlus_Key00 = lButtons[13]; this.lhButtonPlus_Dot = lButtons[14];
            this.lhButtonPlus_Cash = lButtons[15]; this.lhButtonPlus_PayWay1 = lButtons[16]; this.lhButtonPlus_PayWay2 = lButtons[17];
            this.lhButtonPlus_PayWay3 = lButtons[18]; this.lhButtonPlus_PayWay4 = lButtons[19]; this.lhButtonPlus_PayWay5 = lButtons[20];
            this.lhButtonPlus_PayWay6 = lButtons[21]; this.lhButtonPlus_PayWay7 = lButtons[22]; this.lhButtonPlus_PayWay8 = lButtons[23];
            this.lhButtonPlus_PayWay9 = lButtons[24]; this.lhButtonPlus_PayWay10 = lButtons[25]; this.lhButtonPlus_PayWay11 = lButtons[26];
            this.lhButtonPlus_OtherPayWay = lButtons[27];
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PayFlow)).BeginInit();
            this.SuspendLayout();
            Font lBigFont = new Font("Microsoft YaHei", 16F, FontStyle.Bold);
            // 
            // groupBox_Amount: 金额
            // 
            this.groupBox_Amount.Text = "金额";
            this.groupBox_Amount.SetBounds(10, 10, 380, 210);
            LHLabel[] lLabels = { this.lhLabel_Total, this.lhLabel_Payed, this.lhLabel_UnPay, this.lhLabel_Change };
            for (int i = 0; i < lLabels.Length; i++)
            {
                lLabels[i].Font = lBigFont;
                lLabels[i].SetBounds(15, 25 + i * 44, 350, 40);
                this.groupBox_Amount.Controls.Add(lLabels[i]);
            }
            this.lhLabel_UnPay.ForeColor = Color.Red;
            this.lhLabel_Change.ForeColor = Color.Blue;
            // 
            // groupBox_PayFlow: 付款明细
            // 
            this.groupBox_PayFlow.Text = "付款明细";
            this.groupBox_PayFlow.SetBounds(10, 225, 380, 230);
            this.dataGridView_PayFlow.Dock = DockStyle.Fill;
            this.dataGridView_PayFlow.ReadOnly = true;
            this.dataGridView_PayFlow.AllowUserToAddRows = false;
            this.dataGridView_PayFlow.RowHeadersVisible = false;
            this.dataGridView_PayFlow.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_PayFlow.ColumnCount = 3;
            this.dataGridView_PayFlow.Columns[0].HeaderText = "付款方式";
            this.dataGridView_PayFlow.Columns[1].HeaderText = "金额";
            this.dataGridView_PayFlow.Columns[2].HeaderText = "找零";
            this.groupBox_PayFlow.Controls.Add(this.dataGridView_PayFlow);
            // 
            // textBox_Input, lhLabel_Message
            // 
            this.textBox_Input.Font = lBigFont;
            this.textBox_Input.SetBounds(400, 15, 380, 40);
            this.lhLabel_Message.ForeColor = Color.Red;
            this.lhLabel_Message.SetBounds(400, 60, 380, 26);
            // 
            // lhPanelTableLayout_Keys: 小键盘
            // 
            this.lhPanelTableLayout_Keys.SetBounds(400, 90, 380, 230);
            this.lhPanelTableLayout_Keys.ColumnCount = 4;
            this.lhPanelTableLayout_Keys.RowCount = 4;
            string[] lKeys = { "7", "8", "9", "退格", "4", "5", "6", "清除", "1", "2", "3", "取消", "0", "00", ".", "现金" };
            for (int i = 0; i < 4; i++)
            {
                this.lhPanelTableLayout_Keys.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
                this.lhPanelTableLayout_Keys.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            }
            for (int i = 0; i < 16; i++)
            {
                lButtons[i].MyText = lKeys[i];
                lButtons[i].Dock = DockStyle.Fill;
                lButtons[i].Click += new System.EventHandler(this.KeyButton_Click);
                this.lhPanelTableLayout_Keys.Controls.Add(lButtons[i], i % 4, i / 4);
            }
            // 
            // lhPanelTableLayout_PayWay: 付款方式
            // 
            this.lhPanelTableLayout_PayWay.SetBounds(400, 325, 380, 130);
            this.lhPanelTableLayout_PayWay.ColumnCount = 4;
            this.lhPanelTableLayout_PayWay.RowCount = 3;
            for (int i = 0; i < 4; i++)
            {
                this.lhPanelTableLayout_PayWay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            }
            for (int i = 0; i < 3; i++)
            {
                this.lhPanelTableLayout_PayWay.RowStyles.Add(new RowStyle(SizeType.Percent, 33F));
            }
            for (int i = 16; i < 27; i++)
            {
                lButtons[i].Dock = DockStyle.Fill;
                lButtons[i].Click += new System.EventHandler(this.PayWayButton_Click);
                this.lhPanelTableLayout_PayWay.Controls.Add(lButtons[i], (i - 16) % 4, (i - 16) / 4);
            }
            this.lhButtonPlus_OtherPayWay.MyText = "其他";
            this.lhButtonPlus_OtherPayWay.Dock = DockStyle.Fill;
            this.lhButtonPlus_OtherPayWay.Click += new System.EventHandler(this.OtherPayWay_Click);
            this.lhPanelTableLayout_PayWay.Controls.Add(this.lhButtonPlus_OtherPayWay, 3, 2);
            // 
            // FormCheckOut
            // 
            this.ClientSize = new Size(790, 465);
            this.Controls.Add(this.groupBox_Amount);
            this.Controls.Add(this.groupBox_PayFlow);
            this.Controls.Add(this.textBox_Input);
            this.Controls.Add(this.lhLabel_Message);
            this.Controls.Add(this.lhPanelTableLayout_Keys);
            this.Controls.Add(this.lhPanelTableLayout_PayWay);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "结算";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_PayFlow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            this.ActiveControl = this.textBox_Input;
        }
    }
}
