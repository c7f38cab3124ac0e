/*
 * Holds DataGridView look settings (a background colour, a border style and a row colour) as
 * static properties that any code in the process can read or change.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SOLRANIX.ZM.GarviLio
{
    public static class EDGVListVar
    {
        /// <summary>
        /// These defaults hold until a setter runs; because the values are static, a change is seen
        /// by every later reader rather than by one grid.
        /// </summary>
        private static System.Drawing.Color _dgvBackColor = Color.White;
        private static System.Windows.Forms.BorderStyle _dgvBorderStyle = BorderStyle.FixedSingle;
        private static System.Drawing.Color _dgvRowColor = Color.FromArgb(245, 245, 245);

        public static System.Drawing.Color DgvBackColor
        {
            get { return EDGVListVar._dgvBackColor; }
            set { EDGVListVar._dgvBackColor = value; }
        }

        public static System.Windows.Forms.BorderStyle DgvBorderStyle
        {
            get { return EDGVListVar._dgvBorderStyle; }
            set { EDGVListVar._dgvBorderStyle = value; }
        }

        public static System.Drawing.Color DgvRowColor
        {
            get { return EDGVListVar._dgvRowColor; }
            set { EDGVListVar._dgvRowColor = value; }
        }
    }
}
