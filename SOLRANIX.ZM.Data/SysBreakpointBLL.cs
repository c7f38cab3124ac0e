/*
 * Clears the used breakpoint records by passing the call to the local data layer's
 * BreakPoint_Delete.
 */
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 系统断点备份恢复
    /// </summary>
    public class SysBreakpointBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 断点处理函数

        /// <summary>
        /// 删除已经使用的断点信息
        /// </summary>
        public void DeleteBreakpoint()
        {
            DBManage.LocalDal.BreakPoint_Delete();
        }

        #endregion
    }
}
