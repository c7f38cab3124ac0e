using System;
using System.Windows.Forms;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 正正小票机结算界面
    /// </summary>
    public partial class FormZZCheckout : Form
    {
        public readonly string CLASS_NAME = "FormZZCheckout";

        public FormZZCheckout()
        {
            InitializeComponent();
        }
    }
}
