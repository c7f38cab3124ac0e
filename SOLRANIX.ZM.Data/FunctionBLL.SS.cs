/*
 * Loads function-key definitions from the local item store's t_rm_function and maps each row into
 * a FunctionInfo by column name. Loading goes from DBManage.LocalDal.Function_GetDataTable to
 * _GetModelListFromDataTable, and then to _GetModelFromDataRow for each row. ss_Function_TypeUpper
 * forwards to Function_SetTypeUper on the same store.
 */
using System.Collections.Generic;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 功能键：本地商品库 t_rm_function（SqliteDal.Function_*）
    /// </summary>
    public partial class FunctionBLL
    {
        private readonly FunctionDAL _ssDAL = new FunctionDAL();

        /// <summary>
        /// 功能键的本地读写
        /// </summary>
        private class FunctionDAL
        {
            public void ss_Function_TypeUpper()
            {
                DBManage.LocalDal.Function_SetTypeUper();
            }

            public List<FunctionInfo> ss_Function_GetModelList(string aBranchNo, string aType)
            {
                return _GetModelListFromDataTable(DBManage.LocalDal.Function_GetDataTable(aBranchNo, aType));
            }

            public FunctionInfo _GetModelFromDataRow(DataRow aDR)
            {
                FunctionInfo rModel = new FunctionInfo();
                // Every column is read by name and converted with ToString, so all nine columns
                // must exist in the table or the indexer throws ArgumentException; a DBNull cell
                // becomes an empty string.
                rModel.BranchNo = aDR["branch_no"].ToString();
                rModel.FuncId = aDR["func_id"].ToString();
                rModel.FuncName = aDR["func_name"].ToString();
                rModel.FuncUdName = aDR["func_udname"].ToString();
                rModel.PosKey = aDR["pos_key"].ToString();
                rModel.Type = aDR["type"].ToString();
                rModel.Flag = aDR["flag"].ToString();
                rModel.Memo = aDR["memo"].ToString();
                rModel.Other1 = aDR["other1"].ToString();
                return rModel;
            }

            public FunctionInfo _GetModelFromDataTable(DataTable aDT, int aRowIndex)
            {
                return _GetModelFromDataRow(aDT.Rows[aRowIndex]);
            }

            public List<FunctionInfo> _GetModelListFromDataTable(DataTable aDT)
            {
                List<FunctionInfo> rList = new List<FunctionInfo>();
                // An empty table gives an empty list; rows keep the order Function_GetDataTable
                // returned them in.
                foreach (DataRow tDR in aDT.Rows)
                {
                    rList.Add(_GetModelFromDataRow(tDR));
                }
                return rList;
            }
        }
    }
}
