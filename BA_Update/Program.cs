/*
 * Starts the program by setting Windows Forms rendering defaults, then runs one FormMain, passing
 * it the first command-line argument or null when none is given.
 */
using System;
using System.Windows.Forms;

namespace BA_Update
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before any form is created, which is why it comes ahead of the
            // FormMain constructor.
            Application.SetCompatibleTextRenderingDefault(false);
            if (args == null)
            {
                FormMain aFrm = new FormMain(null);
                Application.Run(aFrm);
            }
            else if (args.Length>0)
            {
                FormMain aFrm = new FormMain(args[0]);
                Application.Run(aFrm);
            }
            else
            {
                FormMain aFrm = new FormMain(null);
                Application.Run(aFrm);
            }
            
        }
    }
}
