using System.Collections.Generic;
using System.Drawing;

namespace SOLRANIX.ZM.POS {
    /// <summary>
    /// POS 画界面部份
    /// </summary>
    public static class PosPaintOper {
        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="aGraphics"></param>
        /// <param name="aClipRectangle"></param>
        /// <param name="aListModel"></param>
        public static void RePaint(Graphics aGraphics, Rectangle aClipRectangle, List<PosPaintInfo> aListModel) 
        {
        }
    }
}
