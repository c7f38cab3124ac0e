namespace SOLRANIX.ZM.DataSync
{
    partial class FormDataSync
    {
        private System.Windows.Forms.Label syncStatus;
        private System.Windows.Forms.Label ItemHead;
        private System.Windows.Forms.Label Item;
        private System.Windows.Forms.Label Status;
        private System.Windows.Forms.Label downResult;
        private System.Windows.Forms.Label endTime;
        private System.Windows.Forms.ProgressBar progressBarSync;
        private System.Windows.Forms.ListBox lstLog;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.syncStatus = new System.Windows.Forms.Label();
            this.ItemHead = new System.Windows.Forms.Label();
            this.Item = new System.Windows.Forms.Label();
            this.Status = new System.Windows.Forms.Label();
            this.downResult = new System.Windows.Forms.Label();
            this.endTime = new System.Windows.Forms.Label();
            this.progressBarSync = new System.Windows.Forms.ProgressBar();
            this.lstLog = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // syncStatus
            // 
            this.syncStatus.Location = new System.Drawing.Point(12, 9);
            this.syncStatus.Name = "syncStatus";
            this.syncStatus.Size = new System.Drawing.Size(300, 23);
            // 
            // endTime
            // 
            this.endTime.Location = new System.Drawing.Point(318, 9);
            this.endTime.Name = "endTime";
            this.endTime.Size = new System.Drawing.Size(190, 23);
            // 
            // ItemHead
            // 
            this.ItemHead.Location = new System.Drawing.Point(12, 36);
            this.ItemHead.Name = "ItemHead";
            this.ItemHead.Size = new System.Drawing.Size(150, 23);
            this.ItemHead.Text = "数据同步";
            // 
            // Item
            // 
            this.Item.Location = new System.Drawing.Point(168, 36);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(220, 23);
            // 
            // Status
            // 
            this.Status.Location = new System.Drawing.Point(394, 36);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(114, 23);
            // 
            // progressBarSync
            // 
            this.progressBarSync.Location = new System.Drawing.Point(12, 62);
            this.progressBarSync.Name = "progressBarSync";
            this.progressBarSync.Size = new System.Drawing.Size(496, 20);
            // 
            // downResult
            // 
            this.downResult.Location = new System.Drawing.Point(12, 86);
            this.downResult.Name = "downResult";
            this.downResult.Size = new System.Drawing.Size(496, 23);
            // 
            // lstLog
            // 
            this.lstLog.Location = new System.Drawing.Point(12, 112);
            this.lstLog.Name = "lstLog";
            this.lstLog.Size = new System.Drawing.Size(496, 160);
            this.lstLog.DoubleClick += new System.EventHandler(this.lstLog_DoubleClick);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(418, 280);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormDataSync
            // 
            this.ClientSize = new System.Drawing.Size(520, 320);
            this.Controls.Add(this.syncStatus);
            this.Controls.Add(this.endTime);
            this.Controls.Add(this.ItemHead);
            this.Controls.Add(this.Item);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.progressBarSync);
            this.Controls.Add(this.downResult);
            this.Controls.Add(this.lstLog);
            this.Controls.Add(this.btnClose);
            this.Name = "FormDataSync";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据同步";
            this.Load += new System.EventHandler(this.FormDataSync_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDataSync_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
