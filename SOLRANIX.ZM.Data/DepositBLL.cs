/*
 * Business layer for order deposits. It reads temporary customer records (SaleCustTmpInfo) and
 * order records (SaleSpeInfo), and converts rows of either into models. It applies a deposit
 * through a single data-layer call. Every method forwards to _ssDAL. Each converter set builds
 * only one model type, so it must match the table it is given. UpdateDeposit takes the order rows
 * and their payment rows together, and both lists go to the same data-layer call.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// [订金]的业务逻辑类，DAO类是[SS_DepositDAL]，Model类是[SaleCustTmpInfo]和[SaleSpeInfo]
    /// </summary>
    public partial class DepositBLL
    {
        /// <summary>
        /// 表 Deposit 的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.DEPOSIT_CLASS_NAME;

        /// <summary>
        /// 把表智的一行转换成模型类[SALECUSTTMP]的实例对像
        /// </summary>
        /// <param name="aDR">数据来自表智的一行</param>
        /// <returns>模型类的实例</returns>
        public SaleCustTmpInfo GetModelFromDataRow(DataRow aDR)
        {
            // This set builds SaleCustTmpInfo. Use it for tables from GetTempSaleCustDataTable.
            return _ssDAL._GetModelFromDataRow(aDR);
        }
        public SaleCustTmpInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetModelFromDataTable(aDT, aRowIndex);
        }
        public List<SaleCustTmpInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetModelListFromDataTable(aDT);
        }

        /// <summary>
        /// 把表智的一行转换成模型类[SALESPE]的实例对像
        /// </summary>
        /// <param name="aDR">数据来自表智的一行</param>
        /// <returns>模型类的实例</returns>
        public SaleSpeInfo GetSaleSpeModelFromDataRow(DataRow aDR)
        {
            // This set builds SaleSpeInfo, not SaleCustTmpInfo. Use it for tables from
            // GetSaleSpeDataTable.
            return _ssDAL._GetSaleSpeModelFromDataRow(aDR);
        }
        public SaleSpeInfo GetSaleSpeModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetSaleSpeModelFromDataTable(aDT, aRowIndex);
        }
        public List<SaleSpeInfo> GetSaleSpeModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetSaleSpeModelListFromDataTable(aDT);
        }

        /// <summary>
        /// 得到临时客户信息表(指定条件)
        /// </summary>
        /// <param name="aCustNo">客户编号</param>
        /// <returns>临时客户信息记录集</returns>
        public DataTable GetTempSaleCustDataTable(string aCustNo)
        {
            // The customer number is forwarded unchanged, with no empty check here.
            return _ssDAL.ss_Deposit_TempSaleCust_GetDataTable(aCustNo); ;
        }

        /// <summary>
        /// 取得订单资料表数据---
        /// </summary>
        /// <param name="aTmpCustNo"></param>
        /// <param name="aIsLike"></param>
        public DataTable GetDataTable(string aTmpCustNo, bool aIsLike)
        {
            // aIsLike is forwarded unchanged; whatever it changes in the query is decided in the
            // data layer.
            return _ssDAL.ss_Deposit_GetDataTable(aTmpCustNo, aIsLike);
        }

        /// <summary>
        /// 取得订单资料表数据---
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <param name="aBranchNo"></param>
        /// <param name="aPayWay"></param>
        public DataTable GetSaleSpeDataTable(string aFlowNo, string aBranchNo, string aPayWay)
        {
            // The third filter is always an empty string, so only flow number, branch and pay way
            // vary.
            return _ssDAL.ss_SaleSpe_GetDataTable3(aFlowNo, aBranchNo,"", aPayWay);
        }

        /// <summary>
        /// 得到临时客户订单信息
        /// </summary>
        /// <param name="aCustNo"></param>
        public SaleCustTmpInfo GetTempSaleCustModelById(string aCustNo)
        {
            return _ssDAL.ss_Deposit_TempSaleCust_GetModel(aCustNo);
        }

        /// <summary>
        /// 获取销售单信息
        /// </summary>
        /// <param name="aSheetNo">订单号</param>
        /// <param name="aBranchNo">分店机构号</param>
        /// <param name="aState">状态为：2-销售，2-删除，3-退货，4-转赠</param>
      public SaleSpeInfo GetSaleSpeModel(string aSheetNo, string aBranchNo, string aState)
      {
          // aState is forwarded unchanged. Nothing here checks that it is one of the listed codes.
          return _ssDAL.ss_SaleSpe_GetModel(aSheetNo, aBranchNo, aState);
      }

        /// <summary>
        /// 收取订金
        /// </summary>
        /// <param name="aListOrder">订单主表</param>
        /// <param name="aListPayFlow">支付记录表</param>
        /// <returns>ture--更新成功，false--更新失败</returns>
        public bool UpdateDeposit(List<SaleSpeInfo> aListOrder, List<PayflowInfo> aListPayFlow)
        {
            // Both lists go to one data-layer call. Its boolean comes back without any message
            // shown, so callers must report a false result themselves.
            return _ssDAL.ss_Deposit_UpdateDeposit(aListOrder, aListPayFlow);
        }
    }
}
