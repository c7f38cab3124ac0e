/*
 * Reads payment methods from the local database and maps rows into PayWayInfo objects. Each list
 * method loads one of three data-layer tables. It then maps every row through
 * GetModelListFromDataTable, GetModelFromDataTable and GetModelFromDataRow. GetModelByPayWay
 * returns the first matching row, or null.
 */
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
            return BllUtil.GetModelFromDataRow<PayWayInfo>(aDR);
        }

        /**
         * 从DataTable中获取PayWayInfo实例
         */
        public PayWayInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // aRowIndex must be within the table's rows, or the row collection throws.
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /**
         * 从DataTable中获取ModelList
         * 从DataTable中获取PayWayInfo实例
         */
        public List<PayWayInfo> GetModelListFromDataTable(DataTable aDT)
        {
            List<PayWayInfo> rList = new List<PayWayInfo>();
            // The list keeps row order. An empty table gives an empty list, and a null table
            // throws.
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                rList.Add(this.GetModelFromDataTable(aDT, i));
            }
            return rList;
        }

        /**
         * 创建并填充视图，获取值
         */
        public DataTable GetDataTable(string aPayWay)
        {
            return DBManage.LocalDal.PayWay_GetDataTable(aPayWay);
        }

        /**
         * 创建并填充视图，获取付款方式
         */
        public DataTable GetDataTableOfOther()
        {
            return DBManage.LocalDal.PayWay_GetDataTableOfOther();
        }

        /**
         * 创建并填充视图，获取付款方式
         */
        public DataTable GetDataTableFjy()
        {
            return DBManage.LocalDal.PayWay_GetDataTableFjy();
        }

        /**
         * 获取付款方式，类似于GetDataTable，由查询DataTable改为查询List<PayWayInfo>
         */
        public List<PayWayInfo> GetModelList()
        {
            return this.GetModelListFromDataTable(this.GetDataTable(""));
        }

        /**
         * 获取付款方式的集合对象
         */
        public List<PayWayInfo> GetModelListOther()
        {
            return this.GetModelListFromDataTable(this.GetDataTableOfOther());
        }

        /**
         * 获取非授权类付款方式的集合对象
         */
        public List<PayWayInfo> GetModelListNotTrade()
        {
            return this.GetModelListFromDataTable(this.GetDataTableFjy());
        }

        /**
         * 根据付款方式编码获取付款方式数据
         */
        public PayWayInfo GetModelByPayWay(string aPayWay)
        {
            DataTable tDT = this.GetDataTable(aPayWay);
            // The query runs before the empty-code test, so a null or empty code still reads the
            // database but always returns null. Only the first row is mapped.
            if (string.IsNullOrEmpty(aPayWay) || tDT.Rows.Count == 0)
            {
                return null;
            }
            return this.GetModelFromDataTable(tDT, 0);
        }
    }
}
