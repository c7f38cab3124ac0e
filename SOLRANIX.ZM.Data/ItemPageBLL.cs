/*
 * Pages through big categories and items and maps rows into small display objects that hold only a
 * number and a name. Each paged table method calls the local data layer twice. The first call,
 * with page index -1, fills the caller's counter with the total. The second call, with the real
 * page index, returns the rows, and its own count is dropped. The list methods run the same
 * queries, then map each row; a null table gives an empty list.
 */
using System;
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
            // A null row gives null. Both columns go through Convert.ToString, so DBNull becomes
            // an empty string before Trim, while a missing column throws.
            if (aDR == null)
            {
                return null;
            }
            ClsShowInfo rInfo = new ClsShowInfo();
            rInfo.item_clsno = Convert.ToString(aDR["item_clsno"]).Trim();
            rInfo.item_clsname = Convert.ToString(aDR["item_clsname"]).Trim();
            return rInfo;
        }

        /**
         *从DataTable中获取ClsShowInfo实例
         */
        public ClsShowInfo GetClsShowInfoFromDataTable(DataTable aDT, int aRowIndex)
        {
            // aRowIndex must be within the table's rows, or the row collection throws.
            return GetClsShowInfoFromDataRow(aDT.Rows[aRowIndex]);
        }

        /**
         * 从DataTable中获取List<ClsShowInfo>集合,集合条数等于DataTable的行数
         */
        public List<ClsShowInfo> GetClsShowListFromDataTable(DataTable aDT)
        {
            List<ClsShowInfo> rList = new List<ClsShowInfo>();
            // A null table gives an empty list rather than null, so callers can loop over the
            // result without a null check.
            if (aDT == null)
            {
                return rList;
            }
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                rList.Add(GetClsShowInfoFromDataTable(aDT, i));
            }
            return rList;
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
            //先取总数（页号-1），再取该页
            DBManage.LocalDal.ItemCls_GetBigClsDataTableWithPage(-1, aPageSize, out aCount);
            int lCount;
            // The count written by this call lands in lCount and is discarded, so aCount keeps the
            // total from the page -1 call above.
            return DBManage.LocalDal.ItemCls_GetBigClsDataTableWithPage(aPageIndex, aPageSize, out lCount);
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
            // aCount is filled by the table method before the rows are mapped.
            return GetClsShowListFromDataTable(GetBigClsDataTableWithPage(aOperID, aPageIndex, aPageSize, out aCount));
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
            // As with categories, DBNull columns become empty strings before Trim, and a missing
            // item_no or item_name column throws.
            if (aDR == null)
            {
                return null;
            }
            ItemShowInfo rInfo = new ItemShowInfo();
            rInfo.item_no = Convert.ToString(aDR["item_no"]).Trim();
            rInfo.item_name = Convert.ToString(aDR["item_name"]).Trim();
            return rInfo;
        }

        /**
         *从DataTable中获取ItemShowInfo实例
         */
        public ItemShowInfo GetItemShowInfoFromDataTable(DataTable aDT, int aRowIndex)
        {
            return GetItemShowInfoFromDataRow(aDT.Rows[aRowIndex]);
        }

        /**
         * 从DataTable中获取List<ItemShowInfo>集合,集合条数等于DataTable的行数
         */
        public List<ItemShowInfo> GetItemShowListFromDataTable(DataTable aDT)
        {
            List<ItemShowInfo> rList = new List<ItemShowInfo>();
            // A null table gives an empty list; otherwise there is one entry per row, in row
            // order.
            if (aDT == null)
            {
                return rList;
            }
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                rList.Add(GetItemShowInfoFromDataTable(aDT, i));
            }
            return rList;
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
            //先取总数（页号-1），再取该页
            DBManage.LocalDal.Item_GetDataTableWithPage(aBranchNo, aItemClsNo, aItemRem, -1, aPageSize, out aCount);
            int lCount;
            // aCount is a ref parameter, but the first call passes it as an out argument, so its
            // incoming value is overwritten with the total. The count from this page query is
            // discarded.
            return DBManage.LocalDal.Item_GetDataTableWithPage(aBranchNo, aItemClsNo, aItemRem, aPageIndex, aPageSize, out lCount);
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
            // aCount is passed through by ref, so the caller's variable receives the total.
            return GetItemShowListFromDataTable(GetItemDataTableWithPage(aBranchNo, aItemClsNo, aItemRem, aPageIndex, aPageSize, ref aCount));
        }
    }
}
