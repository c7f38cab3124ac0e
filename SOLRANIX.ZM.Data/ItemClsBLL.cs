/*
 * Reads item categories from the local database and turns rows into ItemClsInfo objects.
 * GetItemClsInfo loads the whole category table through GetDataTable. It then maps each row in
 * table order through GetModelListFromDataTable, GetModelFromDataTable and GetModelFromDataRow.
 * The other lookups pass their arguments to the data layer unchanged.
 */
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class ItemClsBLL
    {
        public readonly string CLASS_NAME = "ItemClsBLL";

        /**
         * 从DataRow中获取ItemClsInfo实例
         */
        public ItemClsInfo GetModelFromDataRow(DataRow aDR)
        {
            return BllUtil.GetModelFromDataRow<ItemClsInfo>(aDR);
        }

        /**
         * 从DataTable中获取ItemClsInfo实例
         */
        public ItemClsInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // aRowIndex must be between 0 and Rows.Count - 1, or the row collection throws.
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /**
         * 从DataTable中获取ItemClsInfo实例集合
         */
        public List<ItemClsInfo> GetModelListFromDataTable(DataTable aDT)
        {
            List<ItemClsInfo> rList = new List<ItemClsInfo>();
            // The list keeps table row order. An empty table gives an empty list, while a null
            // table throws here.
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                rList.Add(this.GetModelFromDataTable(aDT, i));
            }
            return rList;
        }

        /**
         * 获取商品类别信息表
         */
        public DataTable GetDataTable()
        {
            return DBManage.LocalDal.ItemCls_GetDataTable();
        }

        /**
         * 根据查询条件获取商品类别
         * @param aParam 查询条件
         * @param aOnlyTopCls 只返回顶级分类
         */
        public DataTable GetDataTableByParam(string aParam, bool aOnlyTopCls)
        {
            return DBManage.LocalDal.ItemCls_GetDataTableByParam(aParam, aOnlyTopCls);
        }

        /**
         * 获取商品类别全部信息
         * 获取商品类别对象集合
         */
        public List<ItemClsInfo> GetItemClsInfo()
        {
            return this.GetModelListFromDataTable(this.GetDataTable());
        }

        /// <summary>
        /// Gives a null name for any class number.
        /// </summary>
        public string GetItemClsName(string clsNo)
        {
            return DBManage.LocalDal.ItemCls_GetItemClsNameByClsNo(clsNo);
        }
    }
}
