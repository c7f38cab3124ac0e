using SOLRANIX.ZM.Common;
using System.Windows.Forms;

namespace SOLRANIX.ZM.Data
{
    public class BllUtil
    {
        public static void ShowError(string aClassName, string aMethodName,string aContent)
        {
            string aTitle;
            // The title names the place that raised the error, e.g.
            // "[CouponBranchBLL.GetDataTable]". A null class name concatenates as empty and gives
            // "[.GetDataTable]".
            aTitle = "[" + aClassName + "." + aMethodName + "]";

            // Modal: the calling thread waits here until the user presses OK.
            MessageBox.Show(aContent,aTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

        }
    }
}
