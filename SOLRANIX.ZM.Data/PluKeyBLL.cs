/*
 * Pages the quick-key table in memory. The whole table is read, count is set to its row count, and
 * the rows of page pageIndex are copied into a table with the same columns.
 */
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
            // count 返回快捷键总数，表为第 pageIndex 页（从0开始）
            DataTable tDT = DBManage.LocalDal.Item_GetPluKeyDataTable();
            count = tDT.Rows.Count;
            // Clone copies only the columns, so ImportRow can add the page's rows to an empty
            // table.
            DataTable rDT = tDT.Clone();
            // Pages start at 0. Example: pageIndex 2 with pageSize 10 copies rows 20 to 29, fewer
            // on the last page, and none past the end.
            for (int i = pageIndex * pageSize; i < tDT.Rows.Count && i < (pageIndex + 1) * pageSize; i++)
            {
                rDT.ImportRow(tDT.Rows[i]);
            }
            return rDT;
        }
    }
}
