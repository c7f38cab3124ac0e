/*
 * Stores and reads receipt printer settings in the local database and maps rows into
 * PosPrinterInfo objects. Add, Update and Delete pass the model to the data layer and return its
 * success flag. GetModel reads by printer name and maps the first row, giving null when there is
 * none.
 */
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
            return BllUtil.GetModelFromDataRow<PosPrinterInfo>(aDR);
        }

        /**
         * 从DataTable中获取PosPrinterInfo实例
         */
        public PosPrinterInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // aRowIndex must be within the table's rows, or the row collection throws.
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /**
         * 从DataTable中获取ModelList
         * 从DataTable中获取PosPrinterInfo实例
         */
        public List<PosPrinterInfo> GetModelListFromDataTable(DataTable aDT)
        {
            List<PosPrinterInfo> rList = new List<PosPrinterInfo>();
            // The list keeps row order. An empty table gives an empty list, and a null table
            // throws.
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                rList.Add(this.GetModelFromDataTable(aDT, i));
            }
            return rList;
        }

        /**
         * 新增小票打印机列表
         */
        public bool Add(PosPrinterInfo aModel)
        {
            return DBManage.LocalDal.PosPrinter_Add(aModel);
        }

        /**
         * 更新小票打印机列表
         */
        public bool Update(PosPrinterInfo aModel)
        {
            return DBManage.LocalDal.PosPrinter_Update(aModel);
        }

        /**
         * 删除小票打印机列表
         */
        public bool Delete(PosPrinterInfo aModel)
        {
            return DBManage.LocalDal.PosPrinter_Delete(aModel);
        }

        /**
         * 根据打印机编码查找小票打印机相关信息列表
         */
        public DataTable GetDataTable(String aPrinterName)
        {
            return DBManage.LocalDal.PosPrinter_GetDataTableByPrinterName(aPrinterName);
        }

        /**
         * 根据小票打印机名称查找小票打印机信息
         */
        public PosPrinterInfo GetModel(String aPrinterName)
        {
            DataTable tDT = this.GetDataTable(aPrinterName);
            // The name is not tested for empty here, so the result depends only on whether the
            // query returns rows.
            if (tDT.Rows.Count == 0)
            {
                return null;
            }
            return this.GetModelFromDataTable(tDT, 0);
        }
    }
}
