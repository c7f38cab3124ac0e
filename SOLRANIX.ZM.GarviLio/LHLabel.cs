/*
 * A Label subclass that adds nothing to the base control.
 */
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// 标签控件
    /// </summary>
    public class LHLabel : Label
    {
        public LHLabel()
            : base()
        {
        }
    }
}
