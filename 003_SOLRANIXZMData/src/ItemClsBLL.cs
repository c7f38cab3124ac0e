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
            // Null comes back for any row, including a null one.
            return null;
        }

        /**
         * 从DataTable中获取ItemClsInfo实例
         */
        public ItemClsInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // The row index is not checked against the row count; null is returned for any index.
            return null;
        }

        /**
         * 从DataTable中获取ItemClsInfo实例集合
         */
        public List<ItemClsInfo> GetModelListFromDataTable(DataTable aDT)
        {
            // Returns null rather than an empty list, even when the table has rows.
            return null;
        }

        /**
         * 获取商品类别信息表
         */
        public DataTable GetDataTable()
        {
            return null;
        }

        /**
         * 根据查询条件获取商品类别
         * @param aParam 查询条件
         * @param aOnlyTopCls 只返回顶级分类
         */
        public DataTable GetDataTableByParam(string aParam, bool aOnlyTopCls)
        {
            // aOnlyTopCls has no effect on the result, which is null.
            return null;
        }

        /**
         * 获取商品类别全部信息
         * 获取商品类别对象集合
         */
        public List<ItemClsInfo> GetItemClsInfo()
        {
            return null;
        }

        /// <summary>
        /// Gives a null name for any class number.
        /// </summary>
        public string GetItemClsName(string clsNo)
        {
            return null;
        }
    }
}
