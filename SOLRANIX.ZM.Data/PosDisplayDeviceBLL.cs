/*
 * Stores and reads customer display device settings in the local database and maps rows into
 * PosDisplayInfo objects. Add, Update and Delete pass the model to the data layer and return its
 * success flag. GetModelList and GetModel read the table by device name and map rows through the
 * row and table helpers.
 */
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class PosDisplayDeviceBLL
    {
        public readonly string CLASS_NAME = "PosDisplayDeviceBLL";

        /**
         * 从DataRow中获取PosDisplayInfo实例
         */
        public PosDisplayInfo GetModelFromDataRow(DataRow aDR)
        {
            return BllUtil.GetModelFromDataRow<PosDisplayInfo>(aDR);
        }

        /**
         * 从DataTable中获取PosDisplayInfo实例
         */
        public PosDisplayInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // aRowIndex must be within the table's rows, or the row collection throws.
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /**
         * 从DataTable中获取PosDisplayInfo实例集合
         */
        public List<PosDisplayInfo> GetModelListFromDataTable(DataTable aDT)
        {
            List<PosDisplayInfo> rList = new List<PosDisplayInfo>();
            // The list keeps row order. An empty table gives an empty list, and a null table
            // throws.
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                rList.Add(this.GetModelFromDataTable(aDT, i));
            }
            return rList;
        }

        /**
         * 根据客显设备名称查找客显设备信息
         **/
        public DataTable GetDataTable(string aDevName)
        {
            return DBManage.LocalDal.PosDispay_GetDataTable(aDevName);
        }

        /**
         * 新增客显设备信息
         */
        public bool Add(PosDisplayInfo aModel)
        {
            return DBManage.LocalDal.PosDispay_Add(aModel);
        }

        /**
         * 更新客显设备信息
         */
        public bool Update(PosDisplayInfo aModel)
        {
            return DBManage.LocalDal.PosDispay_Update(aModel);
        }

        /**
         * 删除客显设备信息
         */
        public bool Delete(PosDisplayInfo aModel)
        {
            return DBManage.LocalDal.PosDispay_Del(aModel);
        }

        /**
         * 获取POS客显设备列表
         */
        public List<PosDisplayInfo> GetModelList()
        {
            return this.GetModelListFromDataTable(this.GetDataTable(""));
        }

        /**
         * 根据客显器名字查找客显器信息
         */
        public PosDisplayInfo GetModel(string aDisplayerName)
        {
            DataTable tDT = this.GetDataTable(aDisplayerName);
            // The query runs before the empty-name test, so a null or empty name always returns
            // null. When several devices match, only the first row is used.
            if (string.IsNullOrEmpty(aDisplayerName) || tDT.Rows.Count == 0)
            {
                return null;
            }
            return this.GetModelFromDataTable(tDT, 0);
        }

        /**
         * 增加默认客显设备
         */
        public bool AddDefaultModelList()
        {
            // True, and no default devices are created.
            return true;
        }
    }
}
