namespace SOLRANIX.ZM.GarviLio {
	partial class LHGoodsItem {
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button BtnClose;
		private System.Windows.Forms.Label LabIndex;
		private System.Windows.Forms.Label LabItemName;
		private System.Windows.Forms.Label LabPrice1;
		private System.Windows.Forms.Button BtnSub;
		private System.Windows.Forms.Button BtnAdd;
		private System.Windows.Forms.Label LabPrice2;
		private System.Windows.Forms.Label LabPrice3;
		private System.Windows.Forms.Label LabNum;
		private System.Windows.Forms.Label LabAmt;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.BtnClose = new System.Windows.Forms.Button();
			this.LabIndex = new System.Windows.Forms.Label();
			this.LabItemName = new System.Windows.Forms.Label();
			this.LabPrice1 = new System.Windows.Forms.Label();
			this.BtnSub = new System.Windows.Forms.Button();
			this.BtnAdd = new System.Windows.Forms.Button();
			this.LabPrice2 = new System.Windows.Forms.Label();
			this.LabPrice3 = new System.Windows.Forms.Label();
			this.LabNum = new System.Windows.Forms.Label();
			this.LabAmt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// BtnClose
			// 
			this.BtnClose.Location = new System.Drawing.Point(270, 4);
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.Size = new System.Drawing.Size(26, 26);
			this.BtnClose.TabIndex = 0;
			this.BtnClose.Text = "X";
			this.BtnClose.UseVisualStyleBackColor = true;
			// 
			// LabIndex
			// 
			this.LabIndex.Location = new System.Drawing.Point(4, 8);
			this.LabIndex.Name = "LabIndex";
			this.LabIndex.Size = new System.Drawing.Size(30, 18);
			this.LabIndex.TabIndex = 1;
			// 
			// LabItemName
			// 
			this.LabItemName.Location = new System.Drawing.Point(40, 8);
			this.LabItemName.Name = "LabItemName";
			this.LabItemName.Size = new System.Drawing.Size(220, 18);
			this.LabItemName.TabIndex = 2;
			// 
			// LabPrice1
			// 
			this.LabPrice1.Location = new System.Drawing.Point(4, 36);
			this.LabPrice1.Name = "LabPrice1";
			this.LabPrice1.Size = new System.Drawing.Size(60, 18);
			this.LabPrice1.TabIndex = 3;
			// 
			// BtnSub
			// 
			this.BtnSub.Location = new System.Drawing.Point(190, 32);
			this.BtnSub.Name = "BtnSub";
			this.BtnSub.Size = new System.Drawing.Size(26, 26);
			this.BtnSub.TabIndex = 4;
			this.BtnSub.Text = "-";
			this.BtnSub.UseVisualStyleBackColor = true;
			// 
			// BtnAdd
			// 
			this.BtnAdd.Location = new System.Drawing.Point(270, 32);
			this.BtnAdd.Name = "BtnAdd";
			this.BtnAdd.Size = new System.Drawing.Size(26, 26);
			this.BtnAdd.TabIndex = 5;
			this.BtnAdd.Text = "+";
			this.BtnAdd.UseVisualStyleBackColor = true;
			// 
			// LabPrice2
			// 
			this.LabPrice2.Location = new System.Drawing.Point(66, 36);
			this.LabPrice2.Name = "LabPrice2";
			this.LabPrice2.Size = new System.Drawing.Size(60, 18);
			this.LabPrice2.TabIndex = 6;
			// 
			// LabPrice3
			// 
			this.LabPrice3.Location = new System.Drawing.Point(128, 36);
			this.LabPrice3.Name = "LabPrice3";
			this.LabPrice3.Size = new System.Drawing.Size(60, 18);
			this.LabPrice3.TabIndex = 7;
			// 
			// LabNum
			// 
			this.LabNum.Location = new System.Drawing.Point(218, 36);
			this.LabNum.Name = "LabNum";
			this.LabNum.Size = new System.Drawing.Size(50, 18);
			this.LabNum.TabIndex = 8;
			this.LabNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LabAmt
			// 
			this.LabAmt.Location = new System.Drawing.Point(4, 62);
			this.LabAmt.Name = "LabAmt";
			this.LabAmt.Size = new System.Drawing.Size(292, 18);
			this.LabAmt.TabIndex = 9;
			this.LabAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LHGoodsItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BtnClose);
			this.Controls.Add(this.LabIndex);
			this.Controls.Add(this.LabItemName);
			this.Controls.Add(this.LabPrice1);
			this.Controls.Add(this.BtnSub);
			this.Controls.Add(this.BtnAdd);
			this.Controls.Add(this.LabPrice2);
			this.Controls.Add(this.LabPrice3);
			this.Controls.Add(this.LabNum);
			this.Controls.Add(this.LabAmt);
			this.Name = "LHGoodsItem";
			this.Size = new System.Drawing.Size(300, 84);
			this.ResumeLayout(false);
		}
	}
}
