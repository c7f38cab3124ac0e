/*
 * Keeps the in-progress sale lines in the local sale table cursaleflow. The nested CurSaleFlowDAL
 * forwards read, save and delete straight to DBManage.LocalDal, and converts rows to SaleFlowInfo
 * through the shared BllUtil mapper. The BLL can be built with a SaleBillInfo so it works on the
 * same bill object the sale screen edits.
 */
using System.Collections.Generic;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 当前销售流水：本地交易库 cursaleflow（SqliteDal.CurSaleFrow_*）
    /// </summary>
    public partial class CurSaleFlowBLL
    {
        /// <summary>
        /// 当前销售单（与销售界面共用）
        /// </summary>
        private SaleBillInfo mSaleBillInfo;

        private readonly CurSaleFlowDAL _ssDAL = new CurSaleFlowDAL();

        public CurSaleFlowBLL()
        {
        }

        /// <summary>
        /// Stores a reference to the caller's bill, not a copy, so changes made through either side
        /// are seen by both.
        /// </summary>
        public CurSaleFlowBLL(SaleBillInfo aSaleBillInfo)
        {
            mSaleBillInfo = aSaleBillInfo;
        }

        /// <summary>
        /// 当前销售流水的本地读写
        /// </summary>
        private class CurSaleFlowDAL
        {
            public DataTable ss_CurSaleRow_Get()
            {
                return DBManage.LocalDal.CurSaleFrow_GetDataTable();
            }

            /// <summary>
            /// Returns true whenever CurSaleFrow_Save returns without throwing, so failures surface
            /// only as exceptions; aTrans is not used by this call.
            /// </summary>
            public bool ss_CurSaleRow_Save(List<SaleFlowInfo> aListSaleflow, IDbTransaction aTrans)
            {
                DBManage.LocalDal.CurSaleFrow_Save(aListSaleflow);
                return true;
            }

            public bool ss_CurSaleFrow_Del()
            {
                // Returns whatever the local store reports for clearing the current sale lines.
                return DBManage.LocalDal.CurSaleFrow_Delete();
            }

            public SaleFlowInfo _GetModelFromDataRow(DataRow aDR)
            {
                return BllUtil.GetModelFromDataRow<SaleFlowInfo>(aDR);
            }

            public SaleFlowInfo _GetModelFromDataTable(DataTable aDT, int aRowIndex)
            {
                return _GetModelFromDataRow(aDT.Rows[aRowIndex]);
            }

            public List<SaleFlowInfo> _GetModelListFromDataTable(DataTable aDT)
            {
                List<SaleFlowInfo> rList = new List<SaleFlowInfo>();
                // A null table yields an empty list rather than an exception.
                if (aDT != null)
                {
                    foreach (DataRow tDR in aDT.Rows)
                    {
                        rList.Add(_GetModelFromDataRow(tDR));
                    }
                }
                return rList;
            }
        }
    }
}
