/*
 * A settings screen that hosts itself inside the FormChild base class and adds no behaviour of its
 * own: the constructor, key handling and disposal all defer to the base, so what the form does
 * comes from FormChild.
 */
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
        /// <summary>
        /// Only the base FormChild constructor does any setup; this one adds nothing.
        /// </summary>
        public FormPosSettings()
        {
        }

        /// <summary>
        /// Keys are left to the base class, so the controls get their input.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Each of these click handlers has an empty body, so any event wired to one returns at
        /// once.
        /// </summary>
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

        /// <summary>
        /// No cleanup happens here; the disposing flag is passed unchanged to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
