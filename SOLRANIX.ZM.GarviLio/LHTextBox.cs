/*
 * A TextBox that tints its background on focus with Module colours and selects all text on focus
 * for integer and decimal types. It blocks line-feed key presses and exposes typed readings of its
 * text chosen by the TextType code. Both constructors wire the same three handlers, and the
 * container one does not add the box to the container.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SOLRANIX.ZM.Util.Common;

namespace SOLRANIX.ZM.GarviLio
{
    public class LHTextBox : System.Windows.Forms.TextBox
    {
        public LHTextBox()
            : base()
        {
            GotFocus += LHTextBox_GotFocus;
            KeyPress += LHTextBox_KeyPress;
            LostFocus += LHTextBox_LostFocus;
        }
        public LHTextBox(IContainer container) 
            : base()
        {
            GotFocus += LHTextBox_GotFocus;
            KeyPress += LHTextBox_KeyPress;
            LostFocus += LHTextBox_LostFocus;
        }

        public string GetText()
        {
            // Null or empty text gives null; otherwise the text is trimmed, so whitespace-only
            // text gives "" rather than null.
            return string.IsNullOrEmpty(base.Text) ? null : base.Text.Trim();
        }

        /// <summary>
        /// The backing field starts at 0, not 18000, because DefaultValue only guides the designer.
        /// </summary>
        [DefaultValue(18000), Description("字节长度")]
        public int MaxByteCount
        {
            get
            {
                return iMaxByteCount;
            }
            set
            {
                iMaxByteCount = value;
            }
        }

        public DateTime? DataTimeValue
        {
            get
            {
                //日期格式：yyyy-MM-dd
                if (TextType == 51)
                {
                    // Only TextType 51 parses; blank text gives null. DateTime.Parse uses the
                    // current culture and throws FormatException on bad text, and .Date drops any
                    // time part.
                    if (string.IsNullOrWhiteSpace(Text))
                        return null;
                    else
                        return DateTime.Parse(this.GetText()).Date;
                }
                return null;
            }
        }
        public decimal DecValue
        {
            get
            {
                // Types 2 through 12 parse the trimmed text, and blank gives 0; decimal.Parse
                // throws on invalid input, and every other type returns 0.
                if (TextType >= 2 && TextType <= 12)
                {
                    if (string.IsNullOrWhiteSpace(Text))
                        return 0;
                    else
                        return decimal.Parse(this.GetText());
                }
                return 0;
            }
        }

        public int IntValue
        {
            get
            {
                // The untrimmed Text is parsed, which works because int.Parse's default style
                // accepts leading and trailing whitespace; overflow or letters throw.
                if (TextType == 1)
                {
                    if (string.IsNullOrWhiteSpace(Text))
                        return 0;
                    else
                        return int.Parse(this.Text);
                }
                return 0;
            }
        }

        [DefaultValue(""), Description("描述语言")]
        public string StrDescription { get; set; }

        //0 全部（默认）
        //1 整数
        //2 小数
        //3 负整数
        //4 负小数
        //5 非特殊字符
        //6 0-1之间的小数
        //7 numeric(10, 2)
        //8 numeric(3, 2)
        //9 numeric(16, 4)
        //10 numeric(4, 2)
        //11 numeric(6, 2)
        //12 numeric(8, 2)
        [DefaultValue(0), Description("0 全部（默认） 1 整数 2 小数 3 负整数 4 负小数 5 非特殊字符 6 0-1之间的小数 7 numeric(10, 2) 8 numeric(3, 2) 9 numeric(16, 4) 10 numeric(4, 2) 11 numeric(6, 2) 12 numeric(8, 2)")]
        public int TextType { get; set; }
        

        #region 私有方法

        int iMaxByteCount;

        private void LHTextBox_GotFocus(object sender, EventArgs e)
        {
            // Focus swaps in the odd-number colour and LostFocus restores the even-number one;
            // types 1 and 2 select everything so typing replaces the whole value.
            BackColor = Module.BackColorOddNum();

            if (TextType == 1
                || TextType == 2)//整数 小数
            {
                SelectAll();
            }
        }

        private void LHTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A line feed, such as the one from Ctrl+Enter, is turned into '\0' so it is not
            // inserted, while carriage return passes through unchanged.
            if (e.KeyChar != '\r')
            {
                if (e.KeyChar == '\n')
                    e.KeyChar = '\0';
            }
        }

        private void LHTextBox_LostFocus(object sender, EventArgs e)
        {
            BackColor = Module.BackColorEvenNum();
        }

        #endregion
    }
}
