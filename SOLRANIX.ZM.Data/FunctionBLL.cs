/*
 * Reads function records through the shared _ssDAL object, passing row conversions straight
 * through and, in GetFunctionDic, indexing the fetched list by FuncId for lookup.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public partial class FunctionBLL
    {

        /// <summary>
        /// 对象 Function 的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.FUNCTION_CLASS_NAME;

        /// <summary>
        /// Static, so these function type values are read once and shared by every instance, unlike
        /// the per-instance CLASS_NAME.
        /// </summary>
        public static readonly string TYPE_PAY = Resources.FUNC_TYPE_PAY;
        public static readonly string TYPE_MAIN = Resources.FUNC_TYPE_MAIN;

        public FunctionInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }

        public FunctionInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetModelFromDataTable(aDT, aRowIndex);
        }

        public List<FunctionInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetModelListFromDataTable(aDT);
        }

        /// <summary>
        /// The call takes no arguments and returns nothing, so the caller gets no sign of success
        /// or failure.
        /// </summary>
        public void SetTypeUper()
        {
            _ssDAL.ss_Function_TypeUpper();
        }

        public Dictionary<string, FunctionInfo> GetFunctionDic(string branchNo, string aType)
        {
            var listFunction = _ssDAL.ss_Function_GetModelList(branchNo, aType);
            // A new dictionary is built on each call, so changing it does not affect other
            // callers.
            Dictionary<string, FunctionInfo> dic = new Dictionary<string, FunctionInfo>();
            foreach (var item in listFunction)
            {
                // The indexer lets a repeated FuncId keep the last item instead of throwing as Add
                // would. An empty result gives an empty dictionary.
                dic[item.FuncId] = item;
            }
            return dic;
        }
    }
}
