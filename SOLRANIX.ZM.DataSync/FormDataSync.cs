/*
 * Runs a data sync in a dialog on a background thread. It first downloads each table in the
 * download list into the item SQLite database, then uploads each entry in the upload list from the
 * sales database. Progress goes to the form through FlushStatus, and any failure is gathered in
 * finErrFlg and errMsg without stopping later tables. When the sync thread ends, it sets isExit.
 * The form then closes with OK, or turns the log pink and enables Close. FlushStatus,
 * ShowProgressStatus and FinishUpload share currentStep and isExit: a step code written by one is
 * polled by the others, and isExit ends their loops.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Localization;
using System.Linq.Expressions;
using System.Text;

namespace SOLRANIX.ZM.DataSync;

public partial class FormDataSync : FormChild {
    /// <summary>
    /// Carries one progress update to FlushStatus; a null or empty field generally leaves the
    /// matching label unchanged.
    /// </summary>
    public class RefreshModel {
        public int everyProgress;

        public bool isShowTop = true;

        public string startMessage;

        public string itemHead;

        public string item;

        public string itemSubHead;

        public string itemSub;

        public Color itemColor;

        public string everyHead;

        public string every;

        public string statusHead;

        public string endMessage;

        public string message;

        public Color msgColor;

        public int progress;

        public int maxValue;

        /// <summary>
        /// 0 and -1 are shown literally as the status text; any other value is looked up as a
        /// localization key, with "Downloading.. " as fallback.
        /// </summary>
        public int translationKey;
    }

    /// <summary>
    /// Last step code taken from FlushStatus; ShowProgressStatus logs on its changes and
    /// FinishUpload picks its report by it.
    /// </summary>
    private int currentStep;

    /// <summary>
    /// Step code ShowProgressStatus last reacted to, so each step's log line is written once per
    /// change rather than every poll.
    /// </summary>
    private int currViewType;

    private DataDownloadType downloadType;

    private List<DataUploadParm> uploadParamList;

    private List<DataDownloadParm> downloadParamList;

    private string itemDBConn;

    private string saleDBConn;

    private int updatedCount;

    /// <summary>
    /// Read only for the step 1 log line.
    /// </summary>
    private DateTime downloadDate = DateTime.MaxValue;

    private DataSyncModel syncModel;

    /// <summary>
    /// 商品库访问（断点续传的事务、合并脚本）
    /// </summary>
    private SqliteHelper ItemDbAccess;

    /// <summary>
    /// 本地库事务
    /// </summary>
    private System.Data.IDbTransaction localTrx;

    /// <summary>
    /// 下载商品库的BLL
    /// </summary>
    private DataDownloadBLL downloadBLL;

    /// <summary>
    /// 同步线程结束（或窗体关闭）时为 true
    /// </summary>
    private volatile bool isExit = true;

    /// <summary>
    /// 网络同步进行中时为 true，进度更新不改动步骤
    /// </summary>
    private bool isNet;

    /// <summary>
    /// Set from the every text when everyHead is "Rvc"; non-numeric text makes Convert.ToInt32
    /// throw out of Invoke, and FlushStatus's catch drops the rest of that update.
    /// </summary>
    private int typeRvcId;

    private int typePayId;

    /// <summary>
    /// 有表同步出错
    /// </summary>
    private bool finErrFlg;

    /// <summary>
    /// 出错信息
    /// </summary>
    private string errMsg = "";

    /// <summary>
    /// Builds the controls only; Load then starts DataSync, which needs the lists and connections
    /// set by the constructor below.
    /// </summary>
    public FormDataSync() {
        InitializeComponent();
    }

    /// <summary>
    /// A null sync model is replaced by a default one so DataSync can read SyncNow without a null
    /// check.
    /// </summary>
    public FormDataSync(string aItemDBConn, string aSaleDBConn, DataDownloadType aDownloadType, List<DataUploadParm> aUploadParamList, List<DataDownloadParm> aDownloadParamList, DataSyncModel aSyncModel)
        : this() {
        NotAuthLoadForm = true;
        itemDBConn = aItemDBConn;
        saleDBConn = aSaleDBConn;
        downloadType = aDownloadType;
        uploadParamList = aUploadParamList;
        downloadParamList = aDownloadParamList;
        syncModel = aSyncModel ?? new DataSyncModel();
        ItemDbAccess = new SqliteHelper(itemDBConn, SqliteDataBaseType.File);
    }

    /// <summary>
    /// Marshals the update onto the UI thread with Invoke so the sync thread can call it; any
    /// exception, such as one from a closed form, is swallowed.
    /// </summary>
    public void FlushStatus(RefreshModel aModel) {
        try {
            Invoke(new Action(delegate {
                // Caps the list: at 100 entries it is cleared before the next message is added.
                if (lstLog.Items.Count >= 100) {
                    lstLog.Items.Clear();
                }

                // Only the two fixed heading values are mapped to localized text; any other
                // itemHead leaves the heading as it was.
                if (aModel.itemHead == "Down Header" && aModel.itemHead != null) {
                    ItemHead.Text = LocalizationLoader.Instance.GetString("1011322", "Downloading Header");
                }

                if (aModel.itemHead == "Down Detail" && aModel.itemHead != null) {
                    ItemHead.Text = LocalizationLoader.Instance.GetString("1011323", "Downloading Detail");
                }

                if (aModel.item != "" && aModel.item != null) {
                    Item.Text = aModel.item;
                }

                if (aModel.translationKey == 0 || aModel.translationKey == -1) {
                    Status.Text = aModel.translationKey.ToString();
                }
                else {
                    Status.Text = LocalizationLoader.Instance.GetString(aModel.translationKey.ToString(), "Downloading.. ");
                }

                if (aModel.message != "" && aModel.message != null) {
                    lstLog.Items.Add(aModel.message);
                    lstLog.ForeColor = aModel.msgColor;
                }

                // An update whose progress exceeds maxValue skips the bar, the percentage text and
                // statusHead entirely.
                if (aModel.progress <= aModel.maxValue) {
                    // A zero maximum becomes 1 so the percentage below divides by a non-zero
                    // value; progress must then be 0 here.
                    if (aModel.maxValue == 0) {
                        aModel.maxValue = 1;
                    }

                    progressBarSync.Maximum = aModel.maxValue;
                    progressBarSync.Value = aModel.progress;
                    // Example: progress 3 of maxValue 8 gives 3/8*100 = 37.5, truncated to 37.
                    int value = (int)((float)aModel.progress / aModel.maxValue * 100f);
                    if (aModel.everyHead == "Date" && aModel.everyHead != null) {
                        downResult.Text = String.Format(LocalizationLoader.Instance.GetString("1013673", "Processing {0}%, Date: {1} Total Date: {2}"), value, aModel.every, aModel.maxValue);
                    }
                    else if (aModel.everyHead == "Rvc" && aModel.everyHead != null) {
                        // Outside a network sync it also stores the id and clears isExit, which
                        // keeps FinishUpload and ShowProgressStatus looping.
                        downResult.Text = String.Format(LocalizationLoader.Instance.GetString("1013673", "Processing {0}%, Date: {1} Total Date: {2}"), value, aModel.every, aModel.maxValue);
                        if (!isNet) {
                            typeRvcId = Convert.ToInt32(aModel.every);
                            isExit = false;
                        }
                    }
                    else if (aModel.everyHead != null && aModel.every != null) {
                        downResult.Text = String.Format(LocalizationLoader.Instance.GetString("1013673", "Processing {0}%, Date: {1} Total Date: {2}"), value, aModel.every, aModel.maxValue);
                        // Only positive everyProgress updates currentStep, which
                        // ShowProgressStatus polls and FinishUpload switches on; everyProgress
                        // carries the step code, the percentage goes only into the text.
                        if (aModel.everyProgress > 0 && !isNet) {
                            currentStep = aModel.everyProgress;
                            typePayId = Convert.ToInt32(aModel.every);
                            isExit = false;
                        }
                    }
                    else {
                        // With no every value, the date slot of the text is left empty.
                        downResult.Text = String.Format(LocalizationLoader.Instance.GetString("1013673", "Processing {0}%, Date: {1} Total Date: {2}"), value, "", aModel.maxValue);
                    }

                    if (aModel.statusHead != null) {
                        syncStatus.Text = aModel.statusHead;
                    }
                }
            }));
        }
        catch {
        }
    }

    protected override void Dispose(bool disposing) {
        base.Dispose(disposing);
    }

    private void RefreshMemoryStatus() {
    }

    /// <summary>
    /// Only a full download of the entry displayed as "General Migration" runs a merge: the named
    /// script is loaded, then executed as a stored procedure through ItemDbAccess.
    /// </summary>
    private void RunMergeScript(DataDownloadParm ddp) {
        if (ddp.IsAllDownload) {
            if (ddp.DispalyName == "General Migration") {
                ItemDbAccess.LoadSql("IGeneralMigrationMerge");
                ItemDbAccess.GetDataSet(CommandType.StoredProcedure, "IGeneralMigrationMerge");
            }
        }
    }

    /// <summary>
    /// Rolls back any open transaction, logging only if the rollback fails, then clears it; with
    /// aStart true a new one is begun on ItemDbAccess. Called with false, it discards uncommitted
    /// work.
    /// </summary>
    private void ResetDownloadTransaction(DataDownloadParm aDlParam, bool aStart) {
        try {
            localTrx?.Rollback();
        }
        catch (Exception ex) {
            LhLog.Error(LogType.CommonLog, "FormDataSync", ex.Message, ex);
        }

        localTrx = null;
        if (aStart) {
            localTrx = ItemDbAccess.BeginTransaction();
            Log("DB transaction started, Key=" + aDlParam.TableName);
        }
    }

    /// <summary>
    /// Same as ResetDownloadTransaction; only the table name written to the log comes from the
    /// upload parameter.
    /// </summary>
    private void ResetUploadTransaction(DataUploadParm aUlParam, bool aStart) {
        try {
            localTrx?.Rollback();
        }
        catch (Exception ex) {
            LhLog.Error(LogType.CommonLog, "FormDataSync", ex.Message, ex);
        }

        localTrx = null;
        if (aStart) {
            localTrx = ItemDbAccess.BeginTransaction();
            Log("DB transaction started, Key=" + aUlParam.TableName);
        }
    }

    /// <summary>
    /// Prefixes the text with the current time. On failure, the text is appended to errMsg for the
    /// double-click view and Close is left as it is. On success, it shows the text, pops a message
    /// box and enables Close.
    /// </summary>
    private void ShowDownloadResult(string aText) {
        aText = DateTime.Now + ": " + aText + "\r\n";
        Invoke(new MethodInvoker(delegate {
            if (finErrFlg) {
                syncStatus.Text = LocalizationLoader.Instance.GetString("1013624", "同步") + ": " + LocalizationLoader.Instance.GetString("177", "失败") + "...";
                endTime.Text = DateTime.Now.ToString();
                progressBarSync.Value = 0;
                progressBarSync.Maximum = 100;
                errMsg += aText;
                lstLog.BackColor = Color.Pink;
            }
            else {
                ResetInnerLabel(aText);
                syncStatus.Text = LocalizationLoader.Instance.GetString("1013624", "同步") + ": " + LocalizationLoader.Instance.GetString("1012378", "完成") + "...";
                MessageBox.Show(LocalizationLoader.Instance.GetString("1010616", "Download successfull"), LocalizationLoader.Instance.GetString("1010629", "Message"));
                progressBarSync.Value = 0;
                progressBarSync.Maximum = 100;
                btnClose.Enabled = true;
            }
        }));
    }

    /// <summary>
    /// Works like ShowDownloadResult, but tags the text as an upload and uses the upload success
    /// message.
    /// </summary>
    private void ShowUploadResult(string aText) {
        aText = DateTime.Now + ": " + aText + "\r\n";
        Invoke(new MethodInvoker(delegate {
            if (finErrFlg) {
                syncStatus.Text = LocalizationLoader.Instance.GetString("1013624", "同步") + ": " + LocalizationLoader.Instance.GetString("177", "失败") + "...";
                endTime.Text = DateTime.Now.ToString();
                progressBarSync.Value = 0;
                progressBarSync.Maximum = 100;
                errMsg += aText;
                lstLog.BackColor = Color.Pink;
            }
            else {
                ResetInnerLabel("[" + LocalizationLoader.Instance.GetString("1013678", "上传") + "] " + aText);
                syncStatus.Text = LocalizationLoader.Instance.GetString("1013624", "同步") + ": " + LocalizationLoader.Instance.GetString("1012378", "完成") + "...";
                MessageBox.Show(LocalizationLoader.Instance.GetString("1010617", "Upload successfull"), LocalizationLoader.Instance.GetString("1010629", "Message"));
                progressBarSync.Value = 0;
                progressBarSync.Maximum = 100;
                btnClose.Enabled = true;
            }
        }));
    }

    /// <summary>
    /// Sync thread entry point; isAll is the boxed bool passed by Load.
    /// </summary>
    public void DataSync(object isAll) {
        Thread.Sleep(3000);
        ItemDbAccess = new SqliteHelper(itemDBConn, SqliteDataBaseType.File);
        Status.Text = "";
        // With SyncNow set, it waits in one-second steps while the handle is missing, and gives up
        // if the form is hidden.
        if (syncModel.SyncNow) {
            while (InvokeRequired && !IsHandleCreated) {
                if (!Visible) {
                    return;
                }

                Thread.Sleep(1000);
            }
        }

        // While isNet is true, FlushStatus updates labels but leaves currentStep, the ids and
        // isExit alone.
        isNet = true;
        // Example: 3 downloads and 2 uploads give tTotal 5; post-increment sends progress 0 to 4,
        // so the bar does not reach its maximum inside the loops.
        int tTotal = downloadParamList.Count + uploadParamList.Count;
        int tStep = 0;
        downloadBLL = new DataDownloadBLL(itemDBConn);
        foreach (DataDownloadParm tParm in downloadParamList) {
            FlushStatus(new RefreshModel { item = tParm.DispalyName, progress = tStep++, maxValue = tTotal, statusHead = LocalizationLoader.Instance.GetString("1011322", "下载"), translationKey = 1011322 });
            try {
                // A full run forces every table to full download; a table already flagged full
                // stays full. This changes the caller's parameter object.
                tParm.IsAllDownload = tParm.IsAllDownload || (bool)isAll;
                // Tables the check rejects are skipped silently, adding nothing to updatedCount or
                // the log.
                if (IsDownloadAllowed(tParm)) {
                    DataSyncResultParam tResult = downloadBLL.UpdateSqlite(tParm);
                    updatedCount += tResult.RowCount;
                    Log(tParm.DispalyName + ": " + tResult.RowCount);
                }
            }
            catch (Exception ex) {
                // One table's failure is recorded and the loop moves on to the next table.
                finErrFlg = true;
                errMsg += tParm.DispalyName + ": " + ex.Message + "\r\n";
                Log(tParm.DispalyName + ": " + ex.Message);
                LhLog.Error(LogType.CommonLog, "FormDataSync", "download " + tParm.TableName, ex);
            }
        }

        // Uploads start only after every download entry has been tried, and use the sales database
        // connection.
        DataUploadBLL tUploadBLL = new DataUploadBLL(saleDBConn);
        foreach (DataUploadParm tParm in uploadParamList) {
            FlushStatus(new RefreshModel { item = tParm.DispalyName, progress = tStep++, maxValue = tTotal, statusHead = LocalizationLoader.Instance.GetString("1013678", "上传"), translationKey = 1013678 });
            try {
                tUploadBLL.UploadData(tParm);
                // UploadData reports its row count through tParm.Result rather than a return
                // value.
                updatedCount += tParm.Result.RowCount;
                Log(tParm.DispalyName + ": " + tParm.Result.RowCount);
            }
            catch (Exception ex) {
                finErrFlg = true;
                errMsg += tParm.DispalyName + ": " + ex.Message + "\r\n";
                Log(tParm.DispalyName + ": " + ex.Message);
                LhLog.Error(LogType.CommonLog, "FormDataSync", "upload " + tParm.TableName, ex);
            }
        }

        // Setting isExit ends the wait loop in FinishUpload and the ShowProgressStatus poller.
        isNet = false;
        isExit = true;
        try {
            // Invoke can throw once the form is gone; that is only logged.
            Invoke(new MethodInvoker(delegate {
                endTime.Text = DateTime.Now.ToString();
                if (finErrFlg) {
                    syncStatus.Text = LocalizationLoader.Instance.GetString("1013624", "同步") + ": " + LocalizationLoader.Instance.GetString("177", "失败") + "...";
                    lstLog.BackColor = Color.Pink;
                    btnClose.Enabled = true;
                }
                else {
                    // With no failure the dialog closes itself with OK; otherwise it stays open
                    // and pink until the user presses Close.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }));
        }
        catch (Exception ex) {
            LhLog.Error(LogType.CommonLog, "FormDataSync", "DataSync", ex);
        }
    }

    /// <summary>
    /// 在列表中加一行信息并写日志
    /// </summary>
    private void Log(string aText) {
        // The log file is written before the list, so the entry is kept even when Invoke fails
        // after the form closes.
        LhLog.Info(LogType.CommonLog, "FormDataSync", aText);
        try {
            Invoke(new Action(delegate {
                lstLog.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " " + aText);
            }));
        }
        catch {
        }
    }

    /// <summary>
    /// 清除当前表名，结果行显示给定的文字
    /// </summary>
    private void ResetInnerLabel(string aText) {
        Item.Text = "";
        downResult.Text = aText;
    }

    /// <summary>
    /// Marks the sync as running, starts the progress poller and blocks this thread until isExit is
    /// set (the sync ended or the form closed), then reports based on the last step code.
    /// </summary>
    private void FinishUpload(DataSyncModel aSyncModel) {
        try {
            isExit = false;
            // The poller runs on a foreground thread and stops once isExit becomes true.
            new Thread(ShowProgressStatus).Start();
            while (!isExit) {
                Thread.Sleep(500);
            }

            // Codes 13 and 33 also enable Close before reporting. Every branch chooses its message
            // by whether updatedCount is zero.
            switch (currentStep) {
                case 13:
                    btnClose.Enabled = true;
                    if (!updatedCount.Equals(0)) {
                        ShowUploadResult(LocalizationLoader.Instance.GetString("1012457", "Records were updated on the database!"));
                        Log("Last upload: " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                        break;
                    }

                    ShowUploadResult(LocalizationLoader.Instance.GetString("1012456", "No records were updated on the database!"));
                    break;
                case 33:
                    btnClose.Enabled = true;
                    if (!updatedCount.Equals(0)) {
                        ShowUploadResult(LocalizationLoader.Instance.GetString("1012457", "Records were updated on the database!"));
                        Log("Last upload: " + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                        break;
                    }

                    ShowUploadResult(LocalizationLoader.Instance.GetString("1012456", "No records were updated on the database!"));
                    break;
                default:
                    if (!updatedCount.Equals(0)) {
                        ShowUploadResult(LocalizationLoader.Instance.GetString("1012457", "Records were updated on the database!"));
                        break;
                    }

                    ShowUploadResult(LocalizationLoader.Instance.GetString("1012456", "No records were updated on the database!"));
                    break;
            }
        }
        catch {
        }
    }

    /// <summary>
    /// Returns true only when CheckIncUpdate succeeds and at least one holds: rows changed,
    /// LocalBreakFlowNo is negative, or BreakColName is empty. Example: BreakColName set,
    /// LocalBreakFlowNo 10 and 0 changed rows gives false.
    /// </summary>
    private bool IsDownloadAllowed(DataDownloadParm ddp) {
        long tChangeRowCount;
        // 全量下载时总部没有行也要清空本地表；增量时只在有变化时下载
        return downloadBLL.CheckIncUpdate(ddp, out tChangeRowCount)
            && (tChangeRowCount > 0 || ddp.Result.LocalBreakFlowNo < 0 || string.IsNullOrEmpty(ddp.BreakColName));
    }

    /// <summary>
    /// Close stays disabled until the sync reports. The background thread does not keep the process
    /// alive, and it receives true only for the All download type.
    /// </summary>
    private void FormDataSync_Load(object sender, EventArgs e) {
        isExit = false;
        syncStatus.Text = LocalizationLoader.Instance.GetString("1013624", "同步") + "...";
        btnClose.Enabled = false;
        Thread tThread = new Thread(DataSync);
        tThread.IsBackground = true;
        tThread.Start(downloadType == DataDownloadType.All);
    }

    private void FormDataSync_FormClosed(object sender, FormClosedEventArgs e) {
        // Ends the FinishUpload wait and the progress poller when the window closes.
        isExit = true;
    }

    private void btnClose_Click(object sender, EventArgs e) {
        Close();
    }

    private void lstLog_DoubleClick(object sender, EventArgs e) {
        // Shows the collected errors only when at least one was recorded.
        if (errMsg != "") {
            MessageBox.Show(errMsg, LocalizationLoader.Instance.GetString("1010629", "Message"));
        }
    }

    /// <summary>
    /// Every 500 ms it logs a line for each new step code, hides or shows the status label, and
    /// appends a dot to Status. The dots cycle ".", "..", "...", "....", then back to ".".
    /// </summary>
    private void ShowProgressStatus() {
        try {
            while (!isExit) {
                Thread.Sleep(500);
                Interlocked.Exchange(ref currentStep, currentStep);
                if (currentStep != currViewType) {
                    switch (currentStep) {
                        // Codes 1 to 5 hide the status label; most of them also log a
                        // sales-history stage.
                        case 1:
                            if (Status.Visible) {
                                Invoke(new Action(delegate {
                                    Status.Visible = false;
                                }));
                            }

                            Log("Downloading Sales History From " + downloadDate.ToString("MM/dd/yyyy") + "...");
                            break;
                        case 2:
                            Invoke(new Action(delegate {
                                Status.Visible = false;
                            }));
                            Log("Downloading Sales History Header...");
                            break;
                        case 3:
                            Invoke(new Action(delegate {
                                Status.Visible = false;
                            }));
                            Log("Downloading Sales History Details...");
                            break;
                        case 4:
                            if (Status.Visible) {
                                Invoke(new Action(delegate {
                                    Status.Visible = false;
                                }));
                            }

                            Log("Merging Sales History...");
                            break;
                        case 5:
                            Invoke(new Action(delegate {
                                if (Status.Visible) {
                                    Invoke(new Action(delegate {
                                        Status.Visible = false;
                                    }));
                                }
                            }));
                            Log("Cleaning up temporary data...");
                            break;
                        // These codes only log a message and leave the label as it is.
                        case 11:
                            Log("Begin uploading the sales history...");
                            break;
                        case 12:
                            Log("End uploading the sales history...");
                            break;
                        case 13:
                            Log("Sales History was updated on the Database.");
                            break;
                        case 21:
                            Log("Paroll History Upload in progress...");
                            break;
                        case 22:
                            Log("Download Payroll History in progress...");
                            break;
                        case 23:
                            Log("Download Payroll History in progress...");
                            break;
                        default:
                            // Unlisted step codes up to 100 make the status label visible again;
                            // codes above 100 leave it as it is.
                            if (currentStep <= 100 && !Status.Visible) {
                                Invoke(new Action(delegate {
                                    Status.Visible = true;
                                }));
                            }

                            break;
                    }

                    // Remembering the handled code stops the same message being logged on every
                    // poll.
                    Interlocked.Exchange(ref currViewType, currentStep);
                }

                // From a worker thread, the dot is added through Status.Invoke, and continue skips
                // the direct update below.
                if (Status.InvokeRequired) {
                    Status.Invoke((Action)delegate {
                        Status.Text = string.Concat(Status.Text, ".");
                        if (Status.Text == ".....") {
                            Status.Text = ".";
                        }
                    });
                    continue;
                }

                Status.Text = Status.Text + ".";
                if (Status.Text == ".....") {
                    Status.Text = ".";
                }
            }
        }
        catch {
        }
    }
}
