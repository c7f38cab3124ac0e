/*
 * Starts the POS application. It logs the start, allows only one running instance through a named
 * mutex, and registers WinForms and AppDomain exception handlers before it runs FormStart.
 * Exceptions that reach a handler are logged and shown in FormError, owned by the most recently
 * opened form. On exit it stops the weighing device and releases the mutex.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using SOLRANIX.ZM;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.POS;
using SOLRANIX.ZM.Setting;

namespace PosStartup {    
    static class Program {
        /// <summary>
        /// Held for the life of the process and released in OnApplicationExit.
        /// </summary>
        private static System.Threading.Mutex mMutex;

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main() {
            LhLog.Info(LogType.System, "SOLRANIX", "start application! " + AppInfo.Version + " " + AppInfo.VersionNum);

            bool lCreatedNew;
            // Passing true asks for initial ownership; lCreatedNew comes back false when another
            // process already created the mutex with this name.
            mMutex = new System.Threading.Mutex(true, "SOLRANIX", out lCreatedNew);
            if (!lCreatedNew) 
            {
                mMutex.Close();
                mMutex = null;
                System.Windows.Forms.MessageBox.Show(AppInfo.AppName + "已在运行，不允许多个实例", "启动失败");
                return;
            }
            try 
            {
                // This must be called before any window is created; it routes exceptions on the UI
                // thread to ThreadException instead of ending the process.
                System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
                System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);
                // This catches exceptions from non-UI threads; the runtime still terminates the
                // process after the handler runs.
                System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

                // Raised when the message loop shuts down, and it is subscribed only after the
                // mutex is owned.
                System.Windows.Forms.Application.ApplicationExit += new EventHandler(OnApplicationExit);
                // Blocks until the FormStart message loop ends; exceptions that escape it reach
                // the catch below.
                System.Windows.Forms.Application.Run(new FormStart());
            } 
            catch (Exception exError) 
            {
                String lMessage = "";
                String lHeader = "发生的异常现象: 异常时间: " + System.DateTime.Now.ToString() + AppInfo.LINE_SEP;
                if (exError != null) {
                    lMessage = String.Format(lHeader + "class: {0}, mes: {1}, stack: {2}",
                        exError.GetType().Name,
                        exError.Message,
                        exError.StackTrace);
                } 
                else {
                    lMessage = String.Format("%s:未明异常，%s",
                        exError);
                }

                SOLRANIX.ZM.Util.LhLog.Info(LogType.System, "SOLRANIX", lMessage);
                SOLRANIX.ZM.Setting.FormError lFormError = new SOLRANIX.ZM.Setting.FormError(exError.Message, exError.TargetSite.ReflectedType.Name, exError.TargetSite.Name, exError.StackTrace);
                if (System.Windows.Forms.Application.OpenForms.Count > 0) {
                    lFormError.ShowDialog(GetOwnerForm());
                } 
                else 
                    lFormError.ShowDialog();
            }
        }

        private static Form GetOwnerForm() {
            // The last entry in OpenForms is the most recently opened form, so callers check that
            // Count is above zero before calling.
            return System.Windows.Forms.Application.OpenForms[System.Windows.Forms.Application.OpenForms.Count - 1];
        }

        private static void OnApplicationExit(object sender, EventArgs e) {
            LhLog.Info(LogType.System, "SOLRANIX", "exit application!");
            //关闭电子秤：DJ-PS1 驱动的读数线程会使进程不能结束
            SOLRANIX.ZM.Device.WeighingDevice.Instance.Stop();
            if (mMutex != null) {
                mMutex.Close();
                mMutex = null;
            }
        }


        private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            ShowError(e.Exception);
        }

        /// <summary>
        /// ExceptionObject is typed as object, so a non-Exception value becomes null and ShowError
        /// ignores it.
        /// </summary>
        private static void OnUnhandledException(object sender, System.UnhandledExceptionEventArgs e) {
            ShowError(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// 记录未处理的异常并显示错误窗体
        /// </summary>
        private static void ShowError(Exception aEx) {
            if (aEx == null) {
                return;
            }
            LhLog.Error(LogType.System, "SOLRANIX", "未处理的异常", aEx);
            // TargetSite can be null, and then the class and method names fall back to empty
            // strings.
            string lClass = aEx.TargetSite != null ? aEx.TargetSite.ReflectedType.Name : "";
            string lMethod = aEx.TargetSite != null ? aEx.TargetSite.Name : "";
            SOLRANIX.ZM.Setting.FormError lFormError = new SOLRANIX.ZM.Setting.FormError(aEx.Message, lClass, lMethod, aEx.StackTrace);
            if (System.Windows.Forms.Application.OpenForms.Count > 0) {
                lFormError.ShowDialog(GetOwnerForm());
            }
            else {
                lFormError.ShowDialog();
            }
        }
    }
}
