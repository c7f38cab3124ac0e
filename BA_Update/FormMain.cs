/*
 * Drives a one-shot software update. The constructor receives a '*'-separated parameter string,
 * and FormMain_Load parses it into fields shown in the labels. A worker thread then downloads the
 * package with WebClient into update.zip under the application base directory, blocking on a
 * ManualResetEvent until the completion handler fires; progress and the result are marshalled back
 * to the UI thread with Invoke. On success the package's MD5 is checked, it is extracted to the
 * UpdateFile folder, and its contents are copied over the base directory, after which the named
 * executable may be started. isFinished gates both closing the form and what the cancel button
 * does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using Ionic.Zip;
namespace BA_Update
{
    public partial class FormMain : Form
    {
        public static readonly String RETURN_SUCCESS = "SUCCESS";
        /// <summary>
        /// Name of the downloaded package; GetUpdateFile places it in the application base
        /// directory, and any earlier copy is deleted before each download.
        /// </summary>
        public static readonly String UPDATE_FILE_NAME = "update.zip";
        /// <summary>
        /// Extraction folder under the base directory; UnZip wipes it before extracting so files
        /// from an earlier package do not mix in.
        /// </summary>
        public static readonly String UNZIP_FILE_PATH = "UpdateFile";
        /// <summary>
        /// Raw '*'-separated parameter string from the constructor; every other update field is
        /// parsed out of it by GetUpdateParam.
        /// </summary>
        private String mExeParam;
        private String mVersionNo;
        private String mReleaseDate;
        private String mDownLoadURL;
        /// <summary>
        /// Expected hash, upper-cased when parsed; CheckMD5 compares it case-insensitively with the
        /// hash of the downloaded file.
        /// </summary>
        private String mMD5;
        /// <summary>
        /// Only displayed in the file size label; the download itself does not use it.
        /// </summary>
        private int mTotalBytes;
        private String mExeName;
        /// <summary>
        /// False while a download is in progress; written by the worker thread and by
        /// DownLoadFinish on the UI thread, and read by FormClosing and the cancel button.
        /// </summary>
        private Boolean isFinished;
        /// <summary>
        /// Blocks the download thread until OnDownloadFileCompleted signals that WebClient has
        /// finished, been cancelled or failed.
        /// </summary>
        private ManualResetEvent evtPerDonwload;
        /// <summary>
        /// Created on the download thread and set back to null after it finishes, so the cancel
        /// button finds it null both before the download starts and after it ends.
        /// </summary>
        private WebClient clientDownload;
        public FormMain(String aParam)
        {
            InitializeComponent();
            mExeParam = aParam;
        }

        /// <summary>
        /// Doubles as cancel and close: once finished it closes the form; during a download it asks
        /// WebClient to stop, which later arrives in OnDownloadFileCompleted as Cancelled and ends
        /// through DownLoadFinish(2).
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (isFinished)
            {
                this.Close();
                return;
            }
            if (clientDownload != null)
            {
                clientDownload.CancelAsync();
            }
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Without parameters there is nothing to download, so the form is marked finished here
            // to let the user close it.
            if (String.IsNullOrEmpty(mExeParam))
            {
                MessageBox.Show("升级信息为空", " 错误提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                ShowError("升级信息为空");
                isFinished = true;
                return;
            }
            // Parameters must be parsed before the download starts because the worker thread reads
            // mDownLoadURL.
            GetUpdateParam();
            StartDownLoad();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused for the whole download and install phase; DownLoadFinish sets
            // isFinished before UpdateSw runs, so UpdateSw's own Close call goes through.
            if (!isFinished)
            {
                ShowError("当前正在更新，不能关闭程序");
                e.Cancel = true;
                return;
            }
        }
        #region 获得升级参数

        /// <summary>
        /// Fills the fields from mExeParam by key and shows them in the labels; GetParamFromString
        /// returns null for keys absent from the string.
        /// </summary>
        internal void GetUpdateParam()
        {
            mDownLoadURL = GetParamFromString(mExeParam, "URL");
            mMD5 = GetParamFromString(mExeParam, "MD5");
            mMD5 = mMD5.ToUpper();
            mTotalBytes = UpdateUtils.StringToInt(GetParamFromString(mExeParam, "TOTAL_BYTES"));
            mVersionNo = GetParamFromString(mExeParam, "VERSION_NO");
            mReleaseDate = GetParamFromString(mExeParam, "RELEASE_DATE");
            mExeName = GetParamFromString(mExeParam, "EXE_NAME");
            label_Version.Text = "版本号：" + mVersionNo;
            label_ReleaseDate.Text = "释放日期：" + mReleaseDate;
            label_FileName.Text = "文件名称：" + Path.GetFileName(mDownLoadURL);
            label_MD5.Text = "MD5码：" + mMD5;
            label_FileSize.Text = "文件大小：" + mTotalBytes.ToString();
        }

        /// <param name="aExeParam">A=APK*EXE_NAME=BA_App.exe*MD5=8421FD8D3FC5906F636A820C32B5DBDE*RELEASE_DATE=2014-01-01
        /// *TOTAL_BYTES=100*VERSION_NO=_V01_1400011844</param>
        internal String GetParamFromString(String aExeParam, String aParamName)
        {
            if (String.IsNullOrEmpty(aExeParam) || String.IsNullOrEmpty(aParamName))
            {
                return null;
            }
            // Keys only match when preceded by '*' and followed by '=', so searching for URL
            // cannot match the tail of a longer key such as DOWNURL.
            aParamName = "*" + aParamName.Trim() + "=";
            String sRtn = null;
            int itag = aParamName.Length;
            // For example, with "X*URL=a.zip*MD5=ab" and key MD5, the search text "*MD5=" is found
            // at 11, the value starts at 16, and since no later '*' exists it runs to the end,
            // returning "ab".
            int iStart = aExeParam.IndexOf(aParamName);
            if (iStart >= 0)//存在                
            {
                iStart = iStart + itag;
                // The value ends at the next '*', so a value can never contain '*' itself.
                int iEnd = aExeParam.IndexOf("*", iStart);
                if (iEnd < 0)//没有结束符 
                {
                    iEnd = aExeParam.Length;
                }
                //提取子串 
                if (iEnd >= 0)
                {
                    sRtn = aExeParam.Substring(iStart, iEnd - iStart);
                }
            }
            // Only the first occurrence of a key is used; the value is trimmed, and an empty value
            // comes back as an empty string rather than null.
            if (!String.IsNullOrEmpty(sRtn))
            {
                sRtn = sRtn.Trim();
            }
            return sRtn;
        }
        #endregion
        #region 下载升级包
        /// <summary>
        /// The download runs on its own thread so the UI thread stays free to repaint and handle
        /// the cancel button while ProcDownload blocks.
        /// </summary>
        private void StartDownLoad()
        {
            ShowLog("下载升级程序");
            Thread pWorker = new Thread(ProcDownload);
            pWorker.Name = "download";
            pWorker.Start();
        }

        /// <summary>
        /// Runs on the download thread: it starts WebClient's asynchronous download, then waits on
        /// evtPerDonwload so the client is disposed only after the completion handler has run.
        /// </summary>
        private void ProcDownload()
        {
            evtPerDonwload = new ManualResetEvent(false);
            clientDownload = new WebClient();
            clientDownload.DownloadProgressChanged += OnDownloadProgressChanged;
            clientDownload.DownloadFileCompleted += OnDownloadFileCompleted;
            evtPerDonwload.Reset();
            String srcFileName = GetUpdateFile();
            // An old package is removed first so each run starts without a previous package on
            // disk.
            if (File.Exists(srcFileName))
            {
                File.Delete(srcFileName);
            }
            clientDownload.DownloadFileAsync(new Uri(mDownLoadURL), srcFileName);
            // Because DownLoadFinish uses Invoke, the handler sets the event only after the
            // UI-side handling of the result, including UpdateSw, has returned.
            evtPerDonwload.WaitOne();
            clientDownload.Dispose();
            clientDownload = null;
            isFinished = true;
        }

        /// <summary>
        /// Maps the outcome to DownLoadFinish codes: 1 for success, 2 for cancelled, 3 for any
        /// error. The event is set afterwards in every case, releasing ProcDownload.
        /// </summary>
        void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Exception eError = e.Error;
            if (e.Cancelled)
            {
                DownLoadFinish(2);//取消
            }
            else if (eError != null)
            {
                DownLoadFinish(3);//异常
            }
            else
            {
                DownLoadFinish(1);//成功
            }
            evtPerDonwload.Set();
        }
        void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            SetProcessBar(e.ProgressPercentage);
        }
        private delegate void SetProcessBarCallBack(int current);
        /// <summary>
        /// Called from WebClient's progress event, which may arrive off the UI thread; in that case
        /// it re-invokes itself on the UI thread with the same percentage (0 to 100) before
        /// touching the controls.
        /// </summary>
        private void SetProcessBar(int current)
        {
            if (pb_Download == null)
            {
                return;
            }
            if (pb_Download.InvokeRequired)
            {
                SetProcessBarCallBack callback = new SetProcessBarCallBack(SetProcessBar);
                this.Invoke(callback, new Object[] { current });
                return;
            }
            label_DownLoad.Text = current.ToString() + "%";
            pb_Download.Value = current;
        }
        private delegate void DownLoadFinishCallBack(int aResult);
        /// <summary>
        /// Result codes are 1 for success, 2 for cancelled and anything else for failure. The call
        /// is marshalled to the UI thread, sets isFinished before UpdateSw so the form may close,
        /// and relabels the button so the next click closes the form.
        /// </summary>
        private void DownLoadFinish(int aResult)
        {
            if (this.InvokeRequired)
            {
                DownLoadFinishCallBack callback = new DownLoadFinishCallBack(DownLoadFinish);
                this.Invoke(callback, new Object[] { aResult });
                return;
            }
            isFinished = true;
            if (aResult == 1)
            {
                UpdateSw();
            }
            else if (aResult == 2)
            {
                ShowLog("下载过程被取消");
                ShowError("取消升级");
            }
            else
            {
                ShowLog("下载升级文件失败");
                ShowError("下载升级文件失败");
            }
            btn_Cancel.Text="关闭";      
        }
        #endregion
        #region 更新
        /// <summary>
        /// Install steps run in a fixed order, each relying on the one before: verify the hash of
        /// update.zip, extract it, then copy the extracted files over the base directory. The first
        /// failing step shows an error and stops, so a bad package is never extracted or copied.
        /// </summary>
        private Boolean UpdateSw()
        {
            ShowLog("校验MD5码");
            if (!CheckMD5())
            {
                ShowError("MD5校验失败");
                return false;
            }
            ShowLog("解压升级包");
            if (!UnZip())
            {
                ShowError("文件解压失败");
                return false;
            }
            ShowLog("拷贝升级文件");
            if (!CopyFile())
            {
                ShowError("文件拷贝失败");
                return false;
            }
            label_Msg.Visible = true;
            if (String.IsNullOrEmpty(mExeName))
            {
                ShowLog("升级成功，请重新启动应用程序");
            }
            else
            {
                ShowLog("升级成功，即将启动应用程序");
                // A relative EXE_NAME is resolved against the updater's own startup folder; the
                // form is closed before starting it, which FormClosing allows because isFinished
                // is already true.
                mExeName = Path.Combine(Application.StartupPath, mExeName);
                this.Close();
                System.Diagnostics.Process.Start(mExeName, null);
            }
            return true;
        }
        #region   检验下载的文件MD5是否正确   
        /// <summary>
        /// MD5值
        /// </summary>
        internal Boolean CheckMD5()
        {
            String srcFileName = GetUpdateFile();
            String MD5Hash = getMD5Hash(srcFileName);
            // getMD5Hash yields upper-case hex without separators, and both sides are upper-cased,
            // so the case of the expected value does not matter.
            if (MD5Hash.ToUpper() == mMD5.ToUpper())
            {
                return true;
            }
            else
            {
                ShowLog("MD5码校验失败：file = " + MD5Hash + " server = " + mMD5);
                return false;
            }
        }
        #endregion
        #region zip解压缩
        /// <summary>
        /// Extracts update.zip into the UpdateFile folder; any exception shows a message box and
        /// returns false, so UpdateSw stops before copying.
        /// </summary>
        private Boolean UnZip()
        {
            String srcFileName = GetUpdateFile();
            String unzipFile = GetUnZipPath();
            try
            {

                if (Directory.Exists(unzipFile))
                {
                    // Deleting recursively and then recreating the folder removes files that an
                    // earlier package left behind.
                    Directory.Delete(unzipFile, true);
                    Directory.CreateDirectory(unzipFile);
                }
                using (ZipFile zip = new ZipFile(srcFileName))
                {
                    zip.ExtractAll(unzipFile, ExtractExistingFileAction.OverwriteSilently);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("解压文件出错", e.ToString());
                return false;
            }
            return true;
        }
        #endregion
        #region 文件拷贝到工程目录
        internal Boolean CopyFile()
        {
            try
            {
                String copyFromFolder = GetCopyFromFolder();
                String copyToFolder = GetCopyToFolder();
                CopyFolder(copyFromFolder, copyToFolder);
            }
            catch (Exception e)
            {
                ShowLog("拷贝文件出错：" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks the folder whose contents are copied. If the archive's top level holds no files,
        /// the package is taken to be wrapped in a folder and the first subfolder is used; for
        /// example, an archive holding only app\BA_App.exe yields UpdateFile\app. Otherwise the
        /// extraction root itself is used. With no files and no subfolders it returns null, which
        /// CopyFolder rejects with DirectoryNotFoundException.
        /// </summary>
        private String GetCopyFromFolder()
        {
            String unzipFile = GetUnZipPath();
            int iFileNum = GetFileNum(unzipFile, false);
            GetFileNum(unzipFile, true);
            if (iFileNum == 0)
            {
                String copyFromFolder = null;
                String[] list = System.IO.Directory.GetFileSystemEntries(GetUnZipPath());
                foreach (string item in list)
                {
                    if (Directory.Exists(item))
                    {
                        copyFromFolder = item;
                        break;
                    }
                }
                return copyFromFolder;
            }
            else
            {
                return unzipFile;
            }
        }

        /// <summary>
        /// The destination is the updater's own base directory, so extracted files replace the
        /// installed ones in place.
        /// </summary>
        private String GetCopyToFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
        private String GetUpdateFile()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UPDATE_FILE_NAME);
        }
        private String GetUnZipPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UNZIP_FILE_PATH);
        }
        #endregion
        #region   生成文件MD5码
        /// <summary>
        /// 获取文件的MD5对应哈希码
        /// </summary>
        /// <param name="pathName">文件路径及名称</param>
        /// <returns>返回值</returns>
        private string getMD5Hash(string pathName)
        {
            string strResult = "";
            System.IO.FileStream file = null;
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            try
            {
                file = new System.IO.FileStream(pathName,
                   System.IO.FileMode.Open,
                   System.IO.FileAccess.Read,
                   System.IO.FileShare.ReadWrite);
                // BitConverter gives pairs like AB-CD, so removing the dashes leaves 32 upper-case
                // hex characters.
                byte[] retVal = MD5.ComputeHash(file);
                file.Close();
                strResult = BitConverter.ToString(retVal).Replace("-", "");
            }
            catch (Exception E)
            {
                // On any failure the error is shown and the initial empty result is returned
                // instead of throwing.
                MessageBox.Show(E.Message);
            }
            return strResult;
        }
        #endregion
        #region 文件处理

        /// <summary>
        /// Counts only the top-level entries of srcPath, without recursion: directories when
        /// aIsFolder is true, everything else otherwise. If the folder cannot be listed, the error
        /// is shown and the count reached so far is returned.
        /// </summary>
        public int GetFileNum(String srcPath, Boolean aIsFolder)
        {
            int iRtn = 0;
            try
            {
                String[] list = System.IO.Directory.GetFileSystemEntries(srcPath);
                foreach (string item in list)
                {
                    if (aIsFolder)
                    {
                        if (Directory.Exists(item))
                        {
                            iRtn = iRtn + 1;
                        }
                    }
                    else
                    {
                        if (!Directory.Exists(item))
                        {
                            iRtn = iRtn + 1;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return iRtn;
        }
        /// <summary>
        /// 遍历拷贝文件到目标路径
        /// </summary>
        /// <param name="sourcePath">源文件夹</param>
        /// <param name="destPath">目标路径</param>
        /// <exception cref="DirectoryNotFoundException">源文件夹不存在</exception>
        /// <exception cref="UnauthorizedAccessException">权限不足</exception>
        /// <exception cref="NotSupportedException">不支持的操作</exception>
        public static void CopyFolder(string sourcePath, string destPath)
        {
            // Recursively mirrors sourcePath into destPath: the files of each level first,
            // overwriting existing ones, then each subfolder under the same name. Files in
            // destPath that the source lacks are left in place.
            if (Directory.Exists(sourcePath))
            {
                if (!Directory.Exists(destPath))
                {
                    //目标目录不存在则创建
                    try
                    {
                        Directory.CreateDirectory(destPath);
                    }
                    catch (Exception ex)
                    {
                        // A creation failure is rethrown as a plain Exception carrying the
                        // original message, so callers no longer see the specific IO exception
                        // type.
                        throw new Exception("创建目标目录失败：" + ex.Message);
                    }
                }
                List<string> fileList = new List<string>(Directory.GetFiles(sourcePath));
                //复制文件
                fileList.ForEach(c =>
                {
                    string destFile = Path.Combine(destPath, Path.GetFileName(c));
                    File.Copy(c, destFile, true);//覆盖模式
                });
                //复制文件夹
                List<string> foldList = new List<string>(Directory.GetDirectories(sourcePath));
                foldList.ForEach(c =>
                {
                    string destDir = Path.Combine(destPath, Path.GetFileName(c));
                    CopyFolder(c, destDir);//递归
                });
            }
            else
            {
                throw new DirectoryNotFoundException("源目录不存在！");
            }
        }
        #endregion

        #region 录入提示内容

        /// <summary>
        /// 显示错误信息,并刷新错误信息
        /// </summary>
        /// <param name="aError"></param>
        private void ShowError(String aError)
        {
            // Every error gets the same prefix and is shown in red in one label, so each call
            // replaces the previous error text.
            aError = "升级失败：" + aError;
            label_Msg.Visible = true;
            label_Msg.Text = aError;
            label_Msg.ForeColor = Color.Red;
        }

        private void ShowLog(String aLog)
        {
            // Progress messages accumulate in order in the list box, unlike ShowError, which
            // overwrites its label.
            this.listBox_Log.Items.Add(aLog);
        }
        #endregion
        #endregion
    }
}
