namespace SOLRANIX.ZM.Setting
{
    using SOLRANIX.ZM.PosBase;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Settings screen shown as a child form, deriving from FormChild.
    /// </summary>
    public class FormPosSettings : FormChild
    {
        public FormPosSettings()
        {
        }

        /// <summary>
        /// Returning true for every key marks each keystroke as handled here, so the base class
        /// never gets to process it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return true;
        }

        private void Handler1_Click(object sender, EventArgs e)
        {
        }

        private void Handler2_Click(object sender, EventArgs e)
        {
        }

        private void Handler3_Click(object sender, EventArgs e)
        {
        }

        private void Handler4_Click(object sender, EventArgs e)
        {
        }

        private void Handler5_Click(object sender, EventArgs e)
        {
        }

        private void Handler6_Click(object sender, EventArgs e)
        {
        }

        private void Handler7_Click(object sender, EventArgs e)
        {
        }

        private void Handler8_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
