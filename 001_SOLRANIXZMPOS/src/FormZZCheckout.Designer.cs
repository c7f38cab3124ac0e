namespace SOLRANIX.ZM.POS
{
    partial class FormZZCheckout
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(700, 500);
            this.Name = "FormZZCheckout";
            this.Text = "FormZZCheckout";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
