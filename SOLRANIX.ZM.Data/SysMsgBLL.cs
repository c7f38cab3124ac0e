using System.Collections.Generic;
using System.Data;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 消息管理
    /// </summary>
    public class SysMsgBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 获取消息信息

        /// <summary>
        /// 取得消息信息
        /// </summary>
        /// <param name="aDR"></param>
        /// <returns></returns>
        public MailMsgInfo GetModelFromDataRow(DataRow aDR)
        {
            return null;
        }

        /// <summary>
        /// 取得消息信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public MailMsgInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return null;
        }

        /// <summary>
        /// 取得消息信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <returns></returns>
        public List<MailMsgInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return null;
        }

        #endregion

        #region 取得消息数据

        /// <summary>
        /// 获取消息数据
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string aBranchNo)
        {
            // Messages come oldest first, ordered by add_date and then add_time.
            string strSql = "select * from sys_msg where branch_no = @branch_no order by add_date,add_time";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@branch_no", aBranchNo) 
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 取得总部是否有发送消息给指定门店
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public bool IsBranchHaveMsg(string aBranchNo)
        {
            return true;
        }

        /// <summary>
        /// 取得总部是否有发送新消息 给指定门店
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public bool IsBranchHaveNewMsg(string aBranchNo)
        {
            return true;
        }

        /// <summary>
        /// 取得指定门店的消息
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public List<MailMsgInfo> GetMailMsgModelList(string aBranchNo)
        {
            return null;
        }

        /// <summary>
        /// 更新指定门店是否有新消息标识信息
        /// 如果有新消息起能够阅读，则把新消息判断规则更新为已拥有老消息logNO序号
        /// 如果有任一都没有阅读过则放弃更新，保留以前的新消息标识信息
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public bool Update(string aBranchNo)
        {
            return true;
        }

        #endregion
    }
}
