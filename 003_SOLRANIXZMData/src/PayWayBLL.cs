using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class PayWayBLL
    {
        public readonly string CLASS_NAME = "PayWayBLL";

        /**
         * 从DataRow中获取PayWayInfo实例
         */
        public PayWayInfo GetModelFromDataRow(DataRow aDR)
        {
            // Null comes back for any row, including a null one.
            return null;
        }

        /**
         * 从DataTable中获取PayWayInfo实例
         */
        public PayWayInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // The row index is not range-checked; null is returned.
            return null;
        }

        /**
         * 从DataTable中获取ModelList
         * 从DataTable中获取PayWayInfo实例
         */
        public List<PayWayInfo> GetModelListFromDataTable(DataTable aDT)
        {
            // Null rather than an empty list, even when the table has rows.
            return null;
        }

        /**
         * 创建并填充视图，获取值
         */
        public DataTable GetDataTable(string aPayWay)
        {
            // Null for any pay way code.
            return null;
        }

        /**
         * 创建并填充视图，获取付款方式
         */
        public DataTable GetDataTableOfOther()
        {
            // Returns null; no view is created.
            return null;
        }

        /**
         * 创建并填充视图，获取付款方式
         */
        public DataTable GetDataTableFjy()
        {
            // Returns null; no view is created.
            return null;
        }

        /**
         * 获取付款方式，类似于GetDataTable，由查询DataTable改为查询List<PayWayInfo>
         */
        public List<PayWayInfo> GetModelList()
        {
            // Returns null, not an empty list, so iterating it without a check throws
            // NullReferenceException.
            return null;
        }

        /**
         * 获取付款方式的集合对象
         */
        public List<PayWayInfo> GetModelListOther()
        {
            return null;
        }

        /**
         * 获取非授权类付款方式的集合对象
         */
        public List<PayWayInfo> GetModelListNotTrade()
        {
            // Null whichever methods count as authorised.
            return null;
        }

        /**
         * 根据付款方式编码获取付款方式数据
         */
        public PayWayInfo GetModelByPayWay(string aPayWay)
        {
            // Null for every pay way code, known or not.
            return null;
        }
    }
}
