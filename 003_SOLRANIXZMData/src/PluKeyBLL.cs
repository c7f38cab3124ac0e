using SOLRANIX.ZM.Common;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    public class PluKeyBLL
    {
        public readonly string CLASS_NAME = "PluKeyBLL";

        /**
         * 获取快捷键数据
         */
        public DataTable GetDataTableWithPage(int pageIndex, int pageSize, ref int count)
        {
            // count is ref and comes back as the caller passed it; the table is null.
            return null;
        }
    }
}
