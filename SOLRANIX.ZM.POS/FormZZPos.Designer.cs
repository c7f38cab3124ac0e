namespace SOLRANIX.ZM.POS
{
    partial class FormZZPos
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelOper;
        private System.Windows.Forms.Label labelFlowNo;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.FlowLayoutPanel flpBasket;
        private System.Windows.Forms.Panel panelLeftBottom;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.TextBox textBox_Input;
        private SOLRANIX.ZM.GarviLio.LHButtonPlus btnSettle;
        private System.Windows.Forms.Panel panelCls;
        private SOLRANIX.ZM.GarviLio.LHButtonPlus btnClsPrev;
        private SOLRANIX.ZM.GarviLio.LHButtonPlus btnClsNext;
        private System.Windows.Forms.FlowLayoutPanel flpCls;
        private System.Windows.Forms.FlowLayoutPanel flpItem;
        private System.Windows.Forms.Panel panelItemBottom;
        private SOLRANIX.ZM.GarviLio.LHButtonPlus btnItemPrev;
        private SOLRANIX.ZM.GarviLio.LHButtonPlus btnItemNext;
        private System.Windows.Forms.Label labelItemPage;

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
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelOper = new System.Windows.Forms.Label();
            this.labelFlowNo = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.flpBasket = new System.Windows.Forms.FlowLayoutPanel();
            this.panelLeftBottom = new System.Windows.Forms.Panel();
            this.labelTotal = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.textBox_Input = new System.Windows.Forms.TextBox();
            this.btnSettle = new SOLRANIX.ZM.GarviLio.LHButtonPlus();
            this.panelCls = new System.Windows.Forms.Panel();
            this.btnClsPrev = new SOLRANIX.ZM.GarviLio.LHButtonPlus();
            this.btnClsNext = new SOLRANIX.ZM.GarviLio.LHButtonPlus();
            this.flpCls = new System.Windows.Forms.FlowLayoutPanel();
            this.flpItem = new System.Windows.Forms.FlowLayoutPanel();
            this.panelItemBottom = new System.Windows.Forms.Panel();
            this.btnItemPrev = new SOLRANIX.ZM.GarviLio.LHButtonPlus();
            this.btnItemNext = new SOLRANIX.ZM.GarviLio.LHButtonPlus();
            this.labelItemPage = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelLeftBottom.SuspendLayout();
            this.panelCls.SuspendLayout();
            this.panelItemBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(0, 150, 79);
            this.panelTop.Controls.Add(this.labelFlowNo);
            this.panelTop.Controls.Add(this.labelOper);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1024, 40);
            // 
            // labelOper
            // 
            this.labelOper.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.labelOper.ForeColor = System.Drawing.Color.White;
            this.labelOper.Location = new System.Drawing.Point(10, 8);
            this.labelOper.Name = "labelOper";
            this.labelOper.Size = new System.Drawing.Size(220, 24);
            // 
            // labelFlowNo
            // 
            this.labelFlowNo.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.labelFlowNo.ForeColor = System.Drawing.Color.White;
            this.labelFlowNo.Location = new System.Drawing.Point(240, 8);
            this.labelFlowNo.Name = "labelFlowNo";
            this.labelFlowNo.Size = new System.Drawing.Size(320, 24);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.flpBasket);
            this.panelLeft.Controls.Add(this.panelLeftBottom);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(330, 728);
            // 
            // flpBasket
            // 
            this.flpBasket.AutoScroll = true;
            this.flpBasket.BackColor = System.Drawing.Color.White;
            this.flpBasket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpBasket.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpBasket.WrapContents = false;
            this.flpBasket.Name = "flpBasket";
            // 
            // panelLeftBottom
            // 
            this.panelLeftBottom.Controls.Add(this.labelTotal);
            this.panelLeftBottom.Controls.Add(this.labelCount);
            this.panelLeftBottom.Controls.Add(this.textBox_Input);
            this.panelLeftBottom.Controls.Add(this.btnSettle);
            this.panelLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLeftBottom.Name = "panelLeftBottom";
            this.panelLeftBottom.Size = new System.Drawing.Size(330, 160);
            // 
            // labelTotal
            // 
            this.labelTotal.Font = new System.Drawing.Font("Microsoft YaHei", 16F, System.Drawing.FontStyle.Bold);
            this.labelTotal.ForeColor = System.Drawing.Color.FromArgb(0, 150, 79);
            this.labelTotal.Location = new System.Drawing.Point(8, 6);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(200, 32);
            // 
            // labelCount
            // 
            this.labelCount.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.labelCount.Location = new System.Drawing.Point(210, 10);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(115, 24);
            // 
            // textBox_Input
            // 
            this.textBox_Input.Font = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.textBox_Input.Location = new System.Drawing.Point(8, 44);
            this.textBox_Input.Name = "textBox_Input";
            this.textBox_Input.Size = new System.Drawing.Size(314, 32);
            this.textBox_Input.TabIndex = 0;
            // 
            // btnSettle
            // 
            this.btnSettle.MyFont = new System.Drawing.Font("Microsoft YaHei", 18F, System.Drawing.FontStyle.Bold);
            this.btnSettle.MyForeColor = System.Drawing.Color.Black;
            this.btnSettle.MyText = "结算";
            this.btnSettle.Location = new System.Drawing.Point(8, 86);
            this.btnSettle.Name = "btnSettle";
            this.btnSettle.Size = new System.Drawing.Size(314, 66);
            this.btnSettle.Click += new System.EventHandler(this.btnSettle_Click);
            // 
            // panelCls
            // 
            this.panelCls.Controls.Add(this.flpCls);
            this.panelCls.Controls.Add(this.btnClsPrev);
            this.panelCls.Controls.Add(this.btnClsNext);
            this.panelCls.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCls.Name = "panelCls";
            this.panelCls.Size = new System.Drawing.Size(694, 66);
            // 
            // btnClsPrev
            // 
            this.btnClsPrev.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClsPrev.MyFont = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.btnClsPrev.MyForeColor = System.Drawing.Color.Black;
            this.btnClsPrev.MyText = "<";
            this.btnClsPrev.Name = "btnClsPrev";
            this.btnClsPrev.Size = new System.Drawing.Size(40, 66);
            this.btnClsPrev.Click += new System.EventHandler(this.btnClsPrev_Click);
            // 
            // btnClsNext
            // 
            this.btnClsNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClsNext.MyFont = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.btnClsNext.MyForeColor = System.Drawing.Color.Black;
            this.btnClsNext.MyText = ">";
            this.btnClsNext.Name = "btnClsNext";
            this.btnClsNext.Size = new System.Drawing.Size(40, 66);
            this.btnClsNext.Click += new System.EventHandler(this.btnClsNext_Click);
            // 
            // flpCls
            // 
            this.flpCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpCls.WrapContents = false;
            this.flpCls.Name = "flpCls";
            // 
            // flpItem
            // 
            this.flpItem.AutoScroll = true;
            this.flpItem.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flpItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpItem.Name = "flpItem";
            // 
            // panelItemBottom
            // 
            this.panelItemBottom.Controls.Add(this.labelItemPage);
            this.panelItemBottom.Controls.Add(this.btnItemPrev);
            this.panelItemBottom.Controls.Add(this.btnItemNext);
            this.panelItemBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelItemBottom.Name = "panelItemBottom";
            this.panelItemBottom.Size = new System.Drawing.Size(694, 60);
            // 
            // btnItemPrev
            // 
            this.btnItemPrev.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnItemPrev.MyFont = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.btnItemPrev.MyForeColor = System.Drawing.Color.Black;
            this.btnItemPrev.MyText = "上一页";
            this.btnItemPrev.Name = "btnItemPrev";
            this.btnItemPrev.Size = new System.Drawing.Size(120, 60);
            this.btnItemPrev.Click += new System.EventHandler(this.btnItemPrev_Click);
            // 
            // btnItemNext
            // 
            this.btnItemNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnItemNext.MyFont = new System.Drawing.Font("Microsoft YaHei", 14F);
            this.btnItemNext.MyForeColor = System.Drawing.Color.Black;
            this.btnItemNext.MyText = "下一页";
            this.btnItemNext.Name = "btnItemNext";
            this.btnItemNext.Size = new System.Drawing.Size(120, 60);
            this.btnItemNext.Click += new System.EventHandler(this.btnItemNext_Click);
            // 
            // labelItemPage
            // 
            this.labelItemPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelItemPage.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.labelItemPage.Name = "labelItemPage";
            this.labelItemPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormZZPos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.flpItem);
            this.Controls.Add(this.panelItemBottom);
            this.Controls.Add(this.panelCls);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.KeyPreview = true;
            this.Name = "FormZZPos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = AppInfo.AppName;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panelTop.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeftBottom.ResumeLayout(false);
            this.panelLeftBottom.PerformLayout();
            this.panelCls.ResumeLayout(false);
            this.panelItemBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
