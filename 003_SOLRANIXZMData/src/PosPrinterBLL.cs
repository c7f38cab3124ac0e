using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    public class PosPrinterBLL
    {
        public readonly string CLASS_NAME = "PosPrinterBLL";

        /**
         * 从DataRow中获取PosPrinterInfo实例
         */
        public PosPrinterInfo GetModelFromDataRow(DataRow aDR)
        {
            // Null comes back for any row, including a null one.
            return null;
        }

        /**
         * 从DataTable中获取PosPrinterInfo实例
         */
        public PosPrinterInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // The row index is not range-checked; null is returned.
            return null;
        }

        /**
         * 从DataTable中获取ModelList
         * 从DataTable中获取PosPrinterInfo实例
         */
        public List<PosPrinterInfo> GetModelListFromDataTable(DataTable aDT)
        {
            // Null rather than an empty list.
            return null;
        }

        /**
         * 新增小票打印机列表
         */
        public bool Add(PosPrinterInfo aModel)
        {
            // Add reports true without storing the printer, even for a duplicate name.
            return true;
        }

        /**
         * 更新小票打印机列表
         */
        public bool Update(PosPrinterInfo aModel)
        {
            // True even when no printer with that name exists.
            return true;
        }

        /**
         * 删除小票打印机列表
         */
        public bool Delete(PosPrinterInfo aModel)
        {
            // True whether or not the printer was stored.
            return true;
        }

        /**
         * 根据打印机编码查找小票打印机相关信息列表
         */
        public DataTable GetDataTable(String aPrinterName)
        {
            // Null for any printer code.
            return null;
        }

        /**
         * 根据小票打印机名称查找小票打印机信息
         */
        public PosPrinterInfo GetModel(String aPrinterName)
        {
            // Null for every printer name, so callers must handle a missing printer.
            return null;
        }
    }
}
