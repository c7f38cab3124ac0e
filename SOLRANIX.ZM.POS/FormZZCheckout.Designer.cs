namespace SOLRANIX.ZM.POS
{
    partial class FormZZCheckout
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.Label labelPayed;
        private System.Windows.Forms.Label labelUnPay;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.TextBox textBox_Input;
        private System.Windows.Forms.FlowLayoutPanel flpKey;
        private System.Windows.Forms.FlowLayoutPanel flpPayWay;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.labelTotal = new System.Windows.Forms.Label();
            this.labelPayed = new System.Windows.Forms.Label();
            this.labelUnPay = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.textBox_Input = new System.Windows.Forms.TextBox();
            this.flpKey = new System.Windows.Forms.FlowLayoutPanel();
            this.flpPayWay = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // labelTotal
            // 
            this.labelTotal.Font = new System.Drawing.Font("Microsoft YaHei", 18F, System.Drawing.FontStyle.Bold);
            this.labelTotal.ForeColor = System.Drawing.Color.FromArgb(0, 150, 79);
            this.labelTotal.Location = new System.Drawing.Point(20, 16);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(320, 40);
            // 
            // labelPayed
            // 
            this.labelPayed.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.labelPayed.Location = new System.Drawing.Point(20, 60);
            this.labelPayed.Name = "labelPayed";
            this.labelPayed.Size = new System.Drawing.Size(320, 32);
            // 
            // labelUnPay
            // 
            this.labelUnPay.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.labelUnPay.Location = new System.Drawing.Point(20, 96);
            this.labelUnPay.Name = "labelUnPay";
            this.labelUnPay.Size = new System.Drawing.Size(320, 32);
            // 
            // textBox_Input
            // 
            this.textBox_Input.Font = new System.Drawing.Font("Microsoft YaHei", 18F);
            this.textBox_Input.Location = new System.Drawing.Point(360, 20);
            this.textBox_Input.Name = "textBox_Input";
            this.textBox_Input.Size = new System.Drawing.Size(320, 40);
            this.textBox_Input.TabIndex = 0;
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Location = new System.Drawing.Point(360, 70);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(320, 28);
            // 
            // flpKey
            // 
            this.flpKey.Location = new System.Drawing.Point(360, 110);
            this.flpKey.Name = "flpKey";
            this.flpKey.Size = new System.Drawing.Size(330, 370);
            string[] lKeys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "00", "清除", "退格", "取消" };
            foreach (string lKey in lKeys)
            {
                SOLRANIX.ZM.GarviLio.LHButtonPlus lButton = new SOLRANIX.ZM.GarviLio.LHButtonPlus();
                lButton.MyFont = new System.Drawing.Font("Microsoft YaHei", 16F);
                lButton.MyForeColor = System.Drawing.Color.Black;
                lButton.MyText = lKey;
                lButton.Size = new System.Drawing.Size(100, 64);
                lButton.Margin = new System.Windows.Forms.Padding(4);
                lButton.Click += new System.EventHandler(this.KeyButton_Click);
                this.flpKey.Controls.Add(lButton);
            }
            // 
            // flpPayWay
            // 
            this.flpPayWay.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpPayWay.Location = new System.Drawing.Point(20, 150);
            this.flpPayWay.Name = "flpPayWay";
            this.flpPayWay.Size = new System.Drawing.Size(320, 330);
            // 
            // FormZZCheckout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 500);
            this.ControlBox = false;
            this.Controls.Add(this.labelTotal);
            this.Controls.Add(this.labelPayed);
            this.Controls.Add(this.labelUnPay);
            this.Controls.Add(this.textBox_Input);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.flpKey);
            this.Controls.Add(this.flpPayWay);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "FormZZCheckout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "结算";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
