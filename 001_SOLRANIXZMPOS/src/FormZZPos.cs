using System;
using System.Windows.Forms;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 条码秤，正正小票机使用的触摸销售界面
    /// </summary>
    public partial class FormZZPos : Form
    {
        public readonly string CLASS_NAME = "FormZZPos";

        public FormZZPos()
        {
            InitializeComponent();
        }
    }
}
