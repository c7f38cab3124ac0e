/*
 * Serializable record of one function key, with one string property per t_rm_function column,
 * filled by FunctionDAL._GetModelFromDataRow; every value arrives as a string, empty for NULL
 * cells.
 */
using System;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 功能键（本地 t_rm_function 的一行）
    /// </summary>
    [Serializable]
    public class FunctionInfo
    {
        public string BranchNo { get; set; }
        public string FuncId { get; set; }
        public string FuncName { get; set; }
        public string FuncUdName { get; set; }
        public string PosKey { get; set; }
        public string Type { get; set; }
        public string Flag { get; set; }
        public string Memo { get; set; }
        public string Other1 { get; set; }
    }
}
