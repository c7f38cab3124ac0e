/*
 * Declares lookup methods for PosPcInfo records, keyed by a PC part code or read from a DataRow or
 * DataTable. Each method ignores its arguments and returns null, so callers must handle a null
 * model, table or list.
 */
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using System;
using System.Collections.Generic;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    public class PosPcBLL
    {
        /// <summary>
        /// A fixed class name held as a read-only instance field; none of the methods here read it.
        /// </summary>
        public readonly string CLASS_NAME = "PosPcBLL";

        /**
         * 从DataRow中获取PosPcInfo实例
         */
        public PosPcInfo GetModelFromDataRow(DataRow aDR)
        {
            return null;
        }

        /**
         * 从DataTable中获取PosPcInfo实例
         */
        public PosPcInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return null;
        }

        /**
         * 从DataTable中获取ModelList
         * 从DataTable中获取PosPcInfo实例
         */
        public List<PosPcInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return null;
        }

        /// <summary>
        /// 获取PC部件编码为aPcName的记录
        /// </summary>
        public DataTable GetDataTable(String aPcName)
        {
            return null;
        }

        /**
         * 根据PC部件编码获取记录信息
         */
        public PosPcInfo GetModelByPcName(String aPcName)
        {
            return null;
        }
    }
}
