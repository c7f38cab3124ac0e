/*
 * Holds the drawing settings for one text or value item shown on the POS screen: font, brush,
 * string format, text, a numeric value, and flags for percent display and top placement. Dispose
 * frees the font, brush and format it currently holds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// POS界面显示数据类
    /// </summary>
    public class PosPaintInfo : IDisposable
    {
        /// <summary>
        /// Created once per instance; the Font, SolidBrush and StringFormat hold GDI handles, released by Dispose.
        /// </summary>
        private Font mFont = new Font("宋体", 9);
        private SolidBrush mFontBrush = new SolidBrush(Color.Black);

        private bool mIsPecent = false;
        private bool mIsTop = false;
        private StringFormat mStringFormat = new StringFormat();
        private String mText = "";
        private float mValue = 0;

        public Font Font {
            get { return mFont; }
            // The setters replace without disposing, so an old font or brush that was swapped out
            // must be freed by whoever replaced it. Dispose frees whichever objects are assigned
            // at that moment, including ones passed in from outside.
            set { mFont = value; }
        }
        public SolidBrush FontBrush {
            get { return mFontBrush; }
            set { mFontBrush = value; }
        }
        public bool IsPecent {
            get { return mIsPecent; }
            set { mIsPecent = value; }
        }
        public bool IsTop {
            get { return mIsTop; }
            set { mIsTop = value; }
        }
        public StringFormat StringFormat {
            get { return mStringFormat; }
            set { mStringFormat = value; }
        }
        public String Text {
            get { return mText; }
            set { mText = value; }
        }
        /// <summary>
        /// 值
        /// </summary>
        public float Value {
            get { return mValue; }
            set { mValue = value; }
        }

        /// <summary>
        /// 释放字体、画刷和字符串格式
        /// </summary>
        public void Dispose()
        {
            mFont.Dispose();
            mFontBrush.Dispose();
            mStringFormat.Dispose();
        }
    }
}
