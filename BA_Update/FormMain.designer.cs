namespace BA_Update
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.label_MD5 = new System.Windows.Forms.Label();
            this.label_FileSize = new System.Windows.Forms.Label();
            this.label_FileName = new System.Windows.Forms.Label();
            this.label_ReleaseDate = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.listBox_Log = new System.Windows.Forms.ListBox();
            this.label_DownLoadFile = new System.Windows.Forms.Label();
            this.label_DownLoad = new System.Windows.Forms.Label();
            this.pb_Download = new System.Windows.Forms.ProgressBar();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.label_Msg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_MD5
            // 
            this.label_MD5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_MD5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(1)))), ((int)(((byte)(43)))), ((int)(((byte)(71)))));
            this.label_MD5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_MD5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_MD5.ForeColor = System.Drawing.Color.Black;
            this.label_MD5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_MD5.Location = new System.Drawing.Point(28, 97);
            this.label_MD5.Name = "label_MD5";
            this.label_MD5.Size = new System.Drawing.Size(717, 29);
            this.label_MD5.TabIndex = 148;
            this.label_MD5.Text = "MD5码：";
            this.label_MD5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_FileSize
            // 
            this.label_FileSize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_FileSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(1)))), ((int)(((byte)(43)))), ((int)(((byte)(71)))));
            this.label_FileSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_FileSize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_FileSize.ForeColor = System.Drawing.Color.Black;
            this.label_FileSize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_FileSize.Location = new System.Drawing.Point(28, 69);
            this.label_FileSize.Name = "label_FileSize";
            this.label_FileSize.Size = new System.Drawing.Size(717, 29);
            this.label_FileSize.TabIndex = 147;
            this.label_FileSize.Text = "文件大小：";
            this.label_FileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_FileName
            // 
            this.label_FileName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_FileName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(1)))), ((int)(((byte)(43)))), ((int)(((byte)(71)))));
            this.label_FileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_FileName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_FileName.ForeColor = System.Drawing.Color.Black;
            this.label_FileName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_FileName.Location = new System.Drawing.Point(28, 41);
            this.label_FileName.Name = "label_FileName";
            this.label_FileName.Size = new System.Drawing.Size(717, 29);
            this.label_FileName.TabIndex = 146;
            this.label_FileName.Text = "升级文件名：";
            this.label_FileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_ReleaseDate
            // 
            this.label_ReleaseDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_ReleaseDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(1)))), ((int)(((byte)(43)))), ((int)(((byte)(71)))));
            this.label_ReleaseDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_ReleaseDate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ReleaseDate.ForeColor = System.Drawing.Color.Black;
            this.label_ReleaseDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_ReleaseDate.Location = new System.Drawing.Point(396, 13);
            this.label_ReleaseDate.Name = "label_ReleaseDate";
            this.label_ReleaseDate.Size = new System.Drawing.Size(349, 29);
            this.label_ReleaseDate.TabIndex = 145;
            this.label_ReleaseDate.Text = "释放日期：";
            this.label_ReleaseDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Version
            // 
            this.label_Version.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_Version.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(1)))), ((int)(((byte)(43)))), ((int)(((byte)(71)))));
            this.label_Version.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Version.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Version.ForeColor = System.Drawing.Color.Black;
            this.label_Version.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_Version.Location = new System.Drawing.Point(28, 13);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(370, 29);
            this.label_Version.TabIndex = 144;
            this.label_Version.Text = "版本号：";
            this.label_Version.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBox_Log
            // 
            this.listBox_Log.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listBox_Log.BackColor = System.Drawing.Color.White;
            this.listBox_Log.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBox_Log.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBox_Log.ForeColor = System.Drawing.Color.Black;
            this.listBox_Log.FormattingEnabled = true;
            this.listBox_Log.ItemHeight = 21;
            this.listBox_Log.Location = new System.Drawing.Point(28, 174);
            this.listBox_Log.Name = "listBox_Log";
            this.listBox_Log.Size = new System.Drawing.Size(717, 191);
            this.listBox_Log.TabIndex = 153;
            // 
            // label_DownLoadFile
            // 
            this.label_DownLoadFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_DownLoadFile.AutoSize = true;
            this.label_DownLoadFile.Font = new System.Drawing.Font("宋体", 9F);
            this.label_DownLoadFile.ForeColor = System.Drawing.Color.Black;
            this.label_DownLoadFile.Location = new System.Drawing.Point(26, 148);
            this.label_DownLoadFile.Name = "label_DownLoadFile";
            this.label_DownLoadFile.Size = new System.Drawing.Size(53, 12);
            this.label_DownLoadFile.TabIndex = 151;
            this.label_DownLoadFile.Text = "文件下载";
            // 
            // label_DownLoad
            // 
            this.label_DownLoad.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_DownLoad.AutoSize = true;
            this.label_DownLoad.Font = new System.Drawing.Font("宋体", 9F);
            this.label_DownLoad.ForeColor = System.Drawing.Color.Black;
            this.label_DownLoad.Location = new System.Drawing.Point(713, 147);
            this.label_DownLoad.Name = "label_DownLoad";
            this.label_DownLoad.Size = new System.Drawing.Size(29, 12);
            this.label_DownLoad.TabIndex = 150;
            this.label_DownLoad.Text = "100%";
            // 
            // pb_Download
            // 
            this.pb_Download.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_Download.ForeColor = System.Drawing.Color.Black;
            this.pb_Download.Location = new System.Drawing.Point(85, 137);
            this.pb_Download.Name = "pb_Download";
            this.pb_Download.Size = new System.Drawing.Size(617, 31);
            this.pb_Download.TabIndex = 149;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_Cancel.Location = new System.Drawing.Point(352, 382);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 45);
            this.btn_Cancel.TabIndex = 154;
            this.btn_Cancel.Text = "停止";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // label_Msg
            // 
            this.label_Msg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_Msg.BackColor = System.Drawing.Color.Gray;
            this.label_Msg.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Msg.ForeColor = System.Drawing.Color.Lime;
            this.label_Msg.Location = new System.Drawing.Point(44, 306);
            this.label_Msg.Name = "label_Msg";
            this.label_Msg.Size = new System.Drawing.Size(672, 48);
            this.label_Msg.TabIndex = 155;
            this.label_Msg.Text = "升级成功，请重新启动应用程序";
            this.label_Msg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Msg.Visible = false;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(773, 439);
            this.Controls.Add(this.label_Msg);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.listBox_Log);
            this.Controls.Add(this.label_DownLoadFile);
            this.Controls.Add(this.label_DownLoad);
            this.Controls.Add(this.pb_Download);
            this.Controls.Add(this.label_MD5);
            this.Controls.Add(this.label_FileSize);
            this.Controls.Add(this.label_FileName);
            this.Controls.Add(this.label_ReleaseDate);
            this.Controls.Add(this.label_Version);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统升级";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label_MD5;
        private System.Windows.Forms.Label label_FileSize;
        private System.Windows.Forms.Label label_FileName;
        private System.Windows.Forms.Label label_ReleaseDate;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.ListBox listBox_Log;
        private System.Windows.Forms.Label label_DownLoadFile;
        private System.Windows.Forms.Label label_DownLoad;
        private System.Windows.Forms.ProgressBar pb_Download;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label label_Msg;

    }
}
