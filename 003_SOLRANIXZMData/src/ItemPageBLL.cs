using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;

namespace SOLRANIX.ZM.Data
{
    public class ItemPageBLL
    {
        public readonly string CLASS_NAME = "ItemPageBLL";

        /**
         *从DataRow中获取ClsShowInfo实例
         */
        public ClsShowInfo GetClsShowInfoFromDataRow(DataRow aDR)
        {
            // Null comes back for any row, including a null one.
            return null;
        }

        /**
         *从DataTable中获取ClsShowInfo实例
         */
        public ClsShowInfo GetClsShowInfoFromDataTable(DataTable aDT, int aRowIndex)
        {
            // The row index is not range-checked; any index yields null.
            return null;
        }

        /**
         * 从DataTable中获取List<ClsShowInfo>集合,集合条数等于DataTable的行数
         */
        public List<ClsShowInfo> GetClsShowListFromDataTable(DataTable aDT)
        {
            // Null rather than a list whose length equals the table's row count.
            return null;
        }

        /**
         * 获取大类商品信息
         * @param aOperID
         * @param aPageIndex
         * @param aPageSize
         * @param aCount
         */
        public DataTable GetBigClsDataTableWithPage(string aOperId, int aPageIndex, int aPageSize, out int aCount)
        {
            // An out parameter must be set before returning, so the count is zeroed even though no
            // table is returned.
            aCount = 0;
            return null;
        }

        /**
         * 获取大类商品信息
         * @param aOperID
         * @param aPageIndex
         * @param aPageSize
         * @param aCount
         */
        public List<ClsShowInfo> GetBigClsListWithPage(string aOperID, int aPageIndex, int aPageSize, out int aCount)
        {
            // Same rule as the table form: zero total rows and a null list for every page index
            // and size.
            aCount = 0;
            return null;
        }

        /**
         * 获取小类商品信息，采用分页查询
         * @param aBigItemClsNo
         * @param aPageIndex
         * @param aPageSize
         * @param aCount
         */
        public DataTable GetSmallClsDataTablePage(string aBigItemClsNo, int aPageIndex, int aPageSize, ref int aCount)
        {
            // aCount is ref, so the caller's value is passed back unchanged; no total is computed
            // here.
            return null;
        }

        /**
         * 获取小类商品集合对象
         * @param aBigItemClsNo
         * @param aPageIndex
         * @param aPageSize
         * @param aCount
         */
        public List<ClsShowInfo> GetSmallClsListWithPage(string aBigItemClsNo, int aPageIndex, int aPageSize,
                                                         ref int aCount)
        {
            // As with the table variant, aCount keeps whatever value the caller passed in.
            return null;
        }

        /**
         *从DataRow中获取ItemShowInfo实例
         */
        public ItemShowInfo GetItemShowInfoFromDataRow(DataRow aDR)
        {
            return null;
        }

        /**
         *从DataTable中获取ItemShowInfo实例
         */
        public ItemShowInfo GetItemShowInfoFromDataTable(DataTable aDT, int aRowIndex)
        {
            return null;
        }

        /**
         * 从DataTable中获取List<ItemShowInfo>集合,集合条数等于DataTable的行数
         */
        public List<ItemShowInfo> GetItemShowListFromDataTable(DataTable aDT)
        {
            // Null rather than a list whose length equals the table's row count.
            return null;
        }

        /**
         * 获取商品信息，采用分页查询
         * @param aBranchNo
         * @param aItemClsNo
         * @param aItemRem
         * @param aPageIndex
         * @param aPageSize
         * @param aCount
         */
        public DataTable GetItemDataTableWithPage(string aBranchNo, string aItemClsNo, string aItemRem, int aPageIndex,
                                                  int aPageSize, ref int aCount)
        {
            // Page index and size are not validated; any values, including zero, yield null and
            // leave aCount as given.
            return null;
        }

        /**
         * 获取单品信息
         * @param aBranchNo
         * @param aItemClsNo
         * @param aItemRem
         * @param aPageIndex
         * @param aPageSize
         * @param aCount
         */
        public List<ItemShowInfo> GetItemListWithPage(string aBranchNo, string aItemClsNo, string aItemRem,
                                                      int aPageIndex, int aPageSize, ref int aCount)
        {
            // Returns null for every filter and page; aCount is left as the caller set it.
            return null;
        }
    }
}
