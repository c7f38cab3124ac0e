using System.Drawing;
using System.Windows.Forms;

using SOLRANIX.ZM.GarviLio;

namespace SOLRANIX.ZM.POS
{
    public partial class FormLogin
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelTitle = new Label();
            this.panelMain = new LHPanel();
            this.labelOper = new Label();
            this.tBoxOper = new TextBox();
            this.labelPassword = new Label();
            this.tBoxPassword = new TextBox();
            this.labelMessage = new Label();
            Button[] lKeys = new Button[16];
            string[] lTexts = { "7", "8", "9", "退格", "4", "5", "6", "清除", "1", "2", "3", "取消", "0", "00", ".", "确定" };
            this.buttonKey7 = lKeys[0] = new Button();
            this.buttonKey8 = lKeys[1] = new Button();
            this.buttonKey9 = lKeys[2] = new Button();
            this.buttonBackspace = lKeys[3] = new Button();
            this.buttonKey4 = lKeys[4] = new Button();
            this.buttonKey5 = lKeys[5] = new Button();
            this.buttonKey6 = lKeys[6] = new Button();
            this.buttonClear = lKeys[7] = new Button();
            this.buttonKey1 = lKeys[8] = new Button();
            this.buttonKey2 = lKeys[9] = new Button();
            this.buttonKey3 = lKeys[10] = new Button();
            this.buttonCancel = lKeys[11] = new Button();
            this.buttonKey0 = lKeys[12] = new Button();
            this.buttonKey00 = lKeys[13] = new Button();
            this.buttonDot = lKeys[14] = new Button();
            this.buttonOK = lKeys[15] = new Button();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            Font lFont = new Font("Microsoft YaHei", 12F);
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new Font("Microsoft YaHei", 16F, FontStyle.Bold);
            this.labelTitle.Height = 50;
            this.labelTitle.Text = "收银员登录";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelMain
            // 
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Controls.Add(this.labelOper);
            this.panelMain.Controls.Add(this.tBoxOper);
            this.panelMain.Controls.Add(this.labelPassword);
            this.panelMain.Controls.Add(this.tBoxPassword);
            this.panelMain.Controls.Add(this.labelMessage);
            this.labelOper.Font = lFont;
            this.labelOper.SetBounds(20, 15, 90, 30);
            this.labelOper.Text = "收银员:";
            this.tBoxOper.Font = lFont;
            this.tBoxOper.SetBounds(110, 12, 220, 30);
            this.tBoxOper.Enter += new System.EventHandler(this.TextBox_Enter);
            this.labelPassword.Font = lFont;
            this.labelPassword.SetBounds(20, 55, 90, 30);
            this.labelPassword.Text = "密  码:";
            this.tBoxPassword.Font = lFont;
            this.tBoxPassword.SetBounds(110, 52, 220, 30);
            this.tBoxPassword.PasswordChar = '*';
            this.tBoxPassword.Enter += new System.EventHandler(this.TextBox_Enter);
            this.labelMessage.ForeColor = Color.Red;
            this.labelMessage.Font = lFont;
            this.labelMessage.SetBounds(20, 90, 310, 28);
            for (int i = 0; i < lKeys.Length; i++)
            {
                lKeys[i].Text = lTexts[i];
                lKeys[i].Font = lFont;
                lKeys[i].TabStop = false;
                lKeys[i].SetBounds(20 + (i % 4) * 78, 125 + (i / 4) * 50, 74, 46);
                lKeys[i].Click += new System.EventHandler(this.KeyButton_Click);
                this.panelMain.Controls.Add(lKeys[i]);
            }
            // 
            // FormLogin
            // 
            this.ClientSize = new Size(350, 380);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = AppInfo.AppName;
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.ActiveControl = this.tBoxOper;
        }
    }
}
