using System;
using System.Windows.Forms;
using System.Drawing;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// POS界面显示数据类
    /// </summary>
    public class PosPaintInfo
    {
        /// <summary>
        /// Created once per instance; the Font and SolidBrush hold GDI handles that need disposing.
        /// </summary>
        private Font mF = new Font("宋体", 9);
        private SolidBrush mB = new SolidBrush(Color.Black);

        private bool mIsPecent = false;
        private bool mIsTop = false;
        private StringFormat mSF = new StringFormat();
        private String mText = "";
        private float mValue = 0;

        public Font Font {
            // The getters return fixed values and the setters do nothing, so these backing fields
            // are never read or written through the properties.
            get { return null; }
            set { }
        }
        public SolidBrush FontBrush {
            get { return null; }
            set { }
        }
        public bool IsPecent {
            get { return true; }
            set { }
        }
        public bool IsTop {
            get { return true; }
            set { }
        }
        public StringFormat StringFormat {
            get { return null; }
            set { }
        }
        public String Text {
            get { return null; }
            set { }
        }
        /// <summary>
        /// 值
        /// </summary>
        public float Value {
            // Always reads as 0, whatever value is assigned.
            get { return 0; }
            set { }
        }
    }
}
