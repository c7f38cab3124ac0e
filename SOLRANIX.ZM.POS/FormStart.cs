/*
 * Drives startup: runs system initialisation while a borderless wait message shows, pulls
 * headquarters data when a server connection exists, then hides itself. It then runs the login
 * dialog and, after a successful login, the sale screen chosen by the operation type that
 * initialisation returns. The form closes when that screen is dismissed or when any step fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 启动窗体：系统初始化、数据同步，然后登录并进入销售界面
    /// </summary>
    public class FormStart : Form
    {
        public static readonly string CLASS_NAME = "FormStart";

        private Label labelMessage;

        public FormStart()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.SuspendLayout();
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Font = new Font("Microsoft YaHei", 14F);
            this.labelMessage.Text = "系统启动中，请稍候...";
            this.ClientSize = new Size(420, 160);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = AppInfo.AppName;
            this.Shown += new EventHandler(this.FormStart_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初始化系统，同步数据后登录
        /// </summary>
        private void FormStart_Shown(object sender, EventArgs e)
        {
            // Lets the wait label paint before the blocking initialisation starts, since this
            // handler runs on the UI thread.
            Application.DoEvents();
            int lOpeType;
            // lOpeType comes from this call and is overwritten by the second call after syncing,
            // so the sale screen follows the reloaded settings.
            if (!PosInit.InitSystem(false, out lOpeType))
            {
                LhLog.Error(LogType.System, CLASS_NAME, "InitSystem failed");
                MessageBox.Show(this, "系统初始化失败，请检查配置文件 " + PosInit.CONFIG_FILE, AppInfo.AppName);
                this.Close();
                return;
            }

            //能连接总部时同步数据
            if (DBManage.IsConnectServer)
            {
                this.labelMessage.Text = "正在同步总部数据...";
                Application.DoEvents();
                PosInit.SetDataSyncFull(false);
                //重新读取下载后的系统参数和键盘映射
                PosInit.InitSystem(false, out lOpeType);
            }

            // Hidden rather than closed, so the login and sale dialogs run to completion inside
            // this handler; the form is closed only after they return.
            this.Hide();
            using (FormLogin lFormLogin = new FormLogin())
            {
                if (lFormLogin.ShowDialog() == DialogResult.OK)
                {
                    //条码秤收银机使用触摸屏销售界面
                    if (lOpeType == 1)
                    {
                        using (FormZZPos lFormZZPos = new FormZZPos(lOpeType))
                        {
                            lFormZZPos.ShowDialog();
                        }
                    }
                    else
                    {
                        using (FormMain lFormMain = new FormMain())
                        {
                            lFormMain.ShowDialog();
                        }
                    }
                }
            }
            // Reached both when login is cancelled and after the sale screen closes.
            this.Close();
        }
    }
}
