/*
 * Wraps either a Graphics object or a raw graphics handle, but neither constructor stores its
 * argument, Dispose does nothing, and MeasureText returns Size.Empty for any text and font.
 */
using System;
using System.Drawing;

namespace SOLRANIX.ZM.Util
{
    public class LHTextGraphics : IDisposable
    {
        private Graphics mGraphics;

        /// <summary>
        /// Stays IntPtr.Zero because neither constructor assigns it.
        /// </summary>
        private IntPtr mGraphicsHandle = IntPtr.Zero;

        public LHTextGraphics(Graphics aGraphics)
        {
        }

        public LHTextGraphics(IntPtr aGraphicsHandle)
        {
        }

        public void Dispose()
        {
        }

        private Size GetTextSize(string aText)
        {
            return Size.Empty;
        }

        public Size MeasureText(string aString, Font aFont)
        {
            return Size.Empty;
        }
    }
}
