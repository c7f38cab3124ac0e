/*
 * Checks for and prepares software updates, and SetUpdateFileUrl must be called first.
 * CheckNetworkNewVersion downloads the version file from that address, decodes it with the system
 * default encoding and parses it into a VersionInfo. It returns null when there is no address, no
 * bytes or an exception. GetUpdateExeParam then writes that VersionInfo as JSON into the temp
 * folder and returns an argument string naming the server URL and that file.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Data.Json;
using SOLRANIX.ZM.DAO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    ///软件更新
    /// </summary>
    public class SwUpdate
    {
        /// <summary>类名称</summary>
        public static readonly string CLASS_NAME = "SOLRANIX.ZM.Setting.SwUpdate";
        public static string mUpdateFileUrl = null;
        /// <summary> 设置请求更新的URL连接</summary>
        public static void SetUpdateFileUrl(string aURL)
        {
            mUpdateFileUrl = aURL;
        }


        public static VersionInfo CheckNetworkNewVersion(string aLocalVersion)
        {
            VersionInfo vVersion = null;
            // Without a URL, an error box is shown and null is returned before any download.
            if (mUpdateFileUrl == null)
            {
                UiMessageBox.ShowErrorMessage("未能找到更新版本地址，无法执行更新操作!");
                return null;
            }            
            try
            {
                Byte[] vBytes = PosLib.ServerDownload.Download(mUpdateFileUrl, Config.POS_ID);
             
                // An empty download returns null without a message; a null array fails here and
                // lands in the catch, which shows the stack trace.
                if (vBytes.Length > 0)
                {                    
                    string vVerStr = Encoding.Default.GetString(vBytes);
                    vVersion = Config.Parse<VersionInfo>(vVerStr);
                }
            }
            catch (Exception vEx)
            {
                UiMessageBox.ShowErrorMessage(vEx.StackTrace);                
            }
            return vVersion;
        }
        /// <summary>
        /// 取得更新的版本执行文件
        /// </summary>
        /// <param name="versionInfo"></param>
        /// <returns></returns>
        public static string GetUpdateExeParam(VersionInfo versionInfo)
        {
            List<string> paramList = new List<string>();
            paramList.Add(" -u");
            paramList.Add(" -cu");
            paramList.Add(Config.SERVER_WEBURL);

            string temRootPath = Application.StartupPath +   Config.DIR_TEM;
            DirectoryInfo di = new DirectoryInfo(temRootPath);
            // The temp folder under the start-up path is created if absent.
            if (!di.Exists)
            {
                di.Create();
            }
            //正式环境清理当前目录下tem所有文件
            if (!Config.BCKDEV_CONFIGS.ContainsKey("YY_Sim_Base_Url"))
            {
                FileHelper.DeleteDirectory(new DirectoryInfo(temRootPath), false);
            }            
            string versionJson = Config.Stringify(versionInfo);

            FileCodeUtil.saveUTF8(Application.StartupPath +   Config.DIR_TEM +  Config.UPDATE_VERSION_JSON_FILE, versionJson);
            paramList.Add(" -p");
            paramList.Add(Application.StartupPath +   Config.DIR_TEM+Config.UPDATE_VERSION_JSON_FILE);
            string paramStr = "";
            foreach (var item in paramList)
            {
                paramStr += item;
            }
            return paramStr;
        }
    }
}
