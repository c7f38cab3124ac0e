/*
 * Business layer for goods reserved against member cards (VipPosStockInfo) and for their log rows
 * (VipPosStockLogInfo). Queries return either a DataTable or models. Each table family has its own
 * converters: tables from GetLogDataTable go through the GetLog* methods, and stock tables go
 * through the GetModel* methods. Add writes a log entry and Get reads a string back for one. No
 * method adds logic of its own, and every argument reaches _ssDAL unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public partial class VipPosStockBLL
    {
        #region "全局变量----定义DAO类，以及其他需要的字段等"
        /// <summary>
        /// VipPosStockLog的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.TABLE_PRESTOCK_CLASS_NAME;
        #endregion

        /// <summary>
        /// Builds a VipPosStockInfo from a row of a stock table such as one from GetDataTable. Log
        /// tables need GetLogModelFromDataRow instead.
        /// </summary>
        public VipPosStockInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }

        /// <summary>
        /// aRowIndex is not checked here. Range handling is left to the data layer.
        /// </summary>
        public VipPosStockInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetModelFromDataTable(aDT, aRowIndex);
        }

        public List<VipPosStockInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetModelListFromDataTable(aDT);
        }

        /// <summary>
        /// 获取商品资料。
        /// </summary>
        public DataTable GetSaleItemDataTable(string aFilterParam)
        {
            // The filter string is passed through untouched, and its expected format is set by the
            // data layer.
            return _ssDAL.ss_VipPosStock_GetSaleItemDataTable(aFilterParam);
        }

        /// <summary>
        /// GetModel and GetModelList take the same four arguments, so a table from here and the
        /// models from those can be requested with matching filters.
        /// </summary>
        public DataTable GetDataTable(string aCardId, string aItemNo, string aBranchNo, bool aInValidDate)
        {
            return _ssDAL.ss_VipPosStock_GetDataTable(aCardId, aItemNo, aBranchNo, aInValidDate);
        }

        /// <summary>
        /// Single free-form filter variant. The string is handed over unchanged, as in
        /// GetSaleItemDataTable.
        /// </summary>
        public DataTable GetDataTable2(string aFilerParam)
        {
            return _ssDAL.ss_VipPosStock_GetDataTable2(aFilerParam);
        }

        public VipPosStockInfo GetModel(string aCardId, string aItemNo, string aBranchNo, bool aInValidDate)
        {
            // aInValidDate is forwarded as a plain flag. This layer does not compare any dates
            // itself.
            return _ssDAL.ss_VipPosStock_GetModel(aCardId, aItemNo, aBranchNo, aInValidDate);
        }

        public List<VipPosStockInfo> GetModelList(string aCardId, string aItemNo, string aBranchNo, bool aInValidDate)
        {
            return _ssDAL.ss_VipPosStock_GetModelList(aCardId, aItemNo, aBranchNo, aInValidDate);
        }

        #region "预留商品----VipPosStockLog -- BEGIN --"

        /// <summary>
        /// 获取VipPosStockLogInfo对象
        /// </summary>
        /// <param name="aDR">数据行对象</param>
        /// <returns>VipPosStockLogInfo对象</returns>
        public VipPosStockLogInfo GetLogModelFromDataRow(DataRow aDR)
        {
            // Builds log models. Use it only with tables from GetLogDataTable, not with stock
            // tables.
            return _ssDAL._GetLogModelFromDataRow(aDR);
        }

        /// <summary>
        /// 获取VipPosStockLogInfo对象
        /// </summary>
        /// <param name="aDT">数据表</param>
        /// <param name="aRowIndex">行索引</param>
        /// <returns>VipPosStockLogInfo对象</returns>
        public VipPosStockLogInfo GetLogModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetLogModelFromDataTable(aDT, aRowIndex);
        }

        /// <summary>
        /// 获取预留商品数组
        /// </summary>
        /// <param name="aDT">数据表</param>
        /// <returns>预留商品数组</returns>
        public List<VipPosStockLogInfo> GetLogModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetLogModelListFromDataTable(aDT);
        }

        /// <summary>
        /// 查询VipPosStockLog数据，并返回DataTable
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aItemNo">商品代码</param>
        /// <param name="aBranchNo">机构号</param>
        /// <param name="aFlowNo">预留流水号</param>
        /// <returns>DataTable</returns>
        public DataTable GetLogDataTable(string aCardId, string aItemNo, string aBranchNo, string aFlowNo)
        {
            // All four filters, including the reservation flow number, go to the data layer as
            // given.
            return _ssDAL.ss_VipPosStockLog_GetDataTable(aCardId, aItemNo, aBranchNo, aFlowNo);
        }

        /// <summary>
        /// 获取预留商品对象
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aItemNo">商品代码</param>
        /// <param name="aBranchNo">机构号</param>
        /// <param name="aFlowNo">预留流水号</param>
        /// <returns>预留商品对象</returns>
        public VipPosStockLogInfo GetLogModel(string aCardId, string aItemNo, string aBranchNo, string aFlowNo)
        {
            return _ssDAL.ss_VipPosStockLog_GetModel(aCardId, aItemNo, aBranchNo, aFlowNo);
        }

        /// <summary>
        /// 获取预留商品数组
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aItemNo">商品代码</param>
        /// <param name="aBranchNo">机构号</param>
        /// <param name="aFlowNo">预留流水号</param>
        /// <returns>预留商品数组</returns>
        public List<VipPosStockLogInfo> GetLogModelList(string aCardId, string aItemNo, string aBranchNo, string aFlowNo)
        {
            return _ssDAL.ss_VipPosStockLog_GetModelList(aCardId, aItemNo, aBranchNo, aFlowNo);
        }

        /// <summary>
        /// 添加预留商品
        /// </summary>
        /// <param name="aLogModel">预留商品对象</param>
        /// <returns>空串失败，成功返回vipLogId</returns>
        public string Add(VipPosStockLogInfo aLogModel, DateTime aValidDate)
        {
            // aValidDate is passed alongside the model rather than read from it. The returned
            // string comes straight from the data layer, so callers must test it for emptiness
            // before using it as an id.
            return _ssDAL.ss_VipPosStockLog_Add(aLogModel, aValidDate);
        }

        public string Get(VipPosStockLogInfo aLogModel)
        {
            // Returns the data layer's string for the given log model, with no interpretation
            // here.
            return _ssDAL.ss_VipPosStockLog_Get(aLogModel);
        }

        #endregion "预留商品----VipPosStockLog -- END --"
    }
}
