/*
 * Stores the rows of the current sale through _ssDAL so they can be read back later or cleared.
 * Saving runs SaveCurSaleRow, then CurSaleRow_Save, then the data-layer save. Reading runs
 * GetLastSaleFlowList, then GetModelList, then GetDataTable, then row conversion.
 * DeleteCurSaleFrow clears the stored rows. Failures are shown to the user through
 * GlobalInfo.LocalErrMsg or a message box and come back as null or false. A save exception is
 * logged instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;
using System.Threading;

namespace SOLRANIX.ZM.Data
{
    public partial class CurSaleFlowBLL
    {
        /// <summary>
        /// 对象 SaleFlow 的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.TABLE_SALEFLOW_CLASS_NAME;

        #region 私有方法

        /// <summary>
        /// 获取DataTable
        /// </summary>
        private DataTable GetDataTable()
        {
            DataTable dt = _ssDAL.ss_CurSaleRow_Get();
            // A null table is a failed read. The text in GlobalInfo.LocalErrMsg is shown, but null
            // is still returned to the caller.
            if (dt == null)
            {
                MessageUtil.DisplayText(GlobalInfo.LocalErrMsg);
            }
            return dt;
        }

        /// <summary>
        /// 行最后一次销售数据转换成模型类的实例对像
        /// </summary>
        /// <param name="aDR">数据来自表智的一行</param>
        /// <returns>模型类的实例</returns>
        private SaleFlowInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }
        private SaleFlowInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetModelFromDataTable(aDT, aRowIndex);
        }
        private List<SaleFlowInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetModelListFromDataTable(aDT);
        }

        #endregion 私有方法

        #region "只返回数据的函数---------线程"

        /// <summary>
        /// 保存当前销售数据的线程
        /// </summary>
        private Thread th;
        private bool isRunning;

        /// <summary>
        /// 获取当前销售数据。
        /// </summary>
        private List<SaleFlowInfo> GetModelList()
        {
            DataTable dt = GetDataTable();
            // A null table from GetDataTable is passed to the converter as is. What comes back in
            // that case depends on the data layer.
            return GetModelListFromDataTable(dt);
        }

        /// <summary>
        /// 保存销售数据行至sqlite数据库
        /// </summary>
        /// <param name="aParam"></param>
        private bool CurSaleRow_Save(object aParam)
        {
            try
            {
                // aParam is cast with as, so any argument other than a List<SaleFlowInfo> reaches
                // the data layer as null.
                if (_ssDAL.ss_CurSaleRow_Save(aParam as List<SaleFlowInfo>, null))
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("保存失败");
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged under the BLL log with CLASS_NAME and the method name,
                // then turned into false. Callers therefore see one failure signal for both kinds
                // of failure.
                LhLog.Error(LogType.BllLog, CLASS_NAME, "CurSaleRow_Save", exc);
                return false;
            }
        }

        #endregion "只返回数据的函数---------线程"
        #region "只返回数据的函数----"

        /// <summary>
        /// 删除当前销售流水
        /// </summary>
        public bool DeleteCurSaleFrow()
        {
            bool flag = _ssDAL.ss_CurSaleFrow_Del();
            // A false result from the data layer shows GlobalInfo.LocalErrMsg. The flag is
            // returned either way.
            if (flag == false)
            {
                MessageUtil.DisplayText(GlobalInfo.LocalErrMsg);
            }
            return flag;
        }

        /// <summary>
        /// 把当前销售数据保存至sqlite 数据库
        /// </summary>
        /// <param name="listSaleflow"></param>
        public bool SaveCurSaleRow(List<SaleFlowInfo> listSaleflow)
        {
            // An empty list returns false before any save is attempted. listSaleflow must not be
            // null, because Count is read first.
            if (listSaleflow.Count == 0)
            {
                // 不删除
                return false;
            }
            // A failure inside CurSaleRow_Save is logged and returned as false.
            return CurSaleRow_Save(listSaleflow);
        }

        /// <summary>
        /// 取得当前销售数据
        /// </summary>
        public List<SaleFlowInfo> GetLastSaleFlowList()
        {
            return GetModelList();
        }

        #endregion "只返回数据的函数----"
    }
}
