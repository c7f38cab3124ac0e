/*
 * Passes branch, POS and system-setting queries and saves straight through to a t_sys_system_dal
 * instance held by each t_sys_system_bll. It adds no checks or logic, so every result and
 * exception comes from the data-access layer.
 */
using System.Data;
using SOLRANIX.ZM.Setting.Data;
namespace SOLRANIX.ZM.Setting.Data
{
    public class t_sys_system_bll
    {
        /// <summary>
        /// Being static readonly, this one string serves all instances, unlike the instance field
        /// of the same name on t_sys_system_dal.
        /// </summary>
        public static readonly string CLASS_NAME = "SOLRANIX.ZM.Setting.Data.t_sys_system_bll";

        #region Private Members
        private t_sys_system_dal dal = new t_sys_system_dal();
        #endregion Private Members

        #region Public Methods
        /// <summary>
        /// 查询table, t_bd_branch_info中的默认门店
        /// </summary>
        public DataTable GetDefaultBranch(string aBranchNo)
        {
            return dal.GetDefaultBranch(aBranchNo);
        }

        /// <summary>
        /// 查询table, t_sys_pos_config中的默认门店
        /// </summary>
        public DataTable GetDefaultPOS(string aPosId)
        {
            return dal.GetDefaultPOS(aPosId);
        }

        /// <summary>
        /// 查询table, t_sys_pos_config中的门店默认设置
        /// </summary>
        public string GetPosIdByPcName(string aPcName)
        {
            return dal.GetPosIdByPcName(aPcName);
        }

        /// <summary>
        /// 查询table, t_sys_system中的门店或者POS默认设置
        /// </summary>
        public DataTable GetSystemData(string aBranchNo, string aPosId)
        {
            return dal.GetSystemData(aBranchNo, aPosId);
        }

        /// <summary>
        /// 保存table, t_sys_system中的门店或者POS默认设置
        /// </summary>
        public bool SaveData(DataTable aDT)
        {
            // The name changes here: SaveData forwards to SaveSystemData.
            return dal.SaveSystemData(aDT);
        }
        #endregion Public Methods
    }
}
