/*
 * Reads operators from the local database and changes an operator's password on the server and on
 * the local copy. ModifyPwd runs the server update first. It touches the local table only after
 * the server reports at least one changed row, so within this method the local password is never
 * changed alone.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class OperatorBLL
    {
        public readonly string CLASS_NAME = "OperatorBLL";

        /**
         * 从DataRow中获取OperatorInfo实例
         */
        public OperatorInfo GetModelFromDataRow(DataRow aDR)
        {
            return BllUtil.GetModelFromDataRow<OperatorInfo>(aDR);
        }

        /**
         * 从DataTable中获取OperatorInfo实例
         */
        public OperatorInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // aRowIndex must be within the table's rows, or the row collection throws.
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /**
         * 获取操作员
         */
        public DataTable GetDataTable(string aOperId)
        {
            return DBManage.LocalDal.Operator_GetDataTable(aOperId);
        }

        /**
         * 获取操作员信息
         */
        public OperatorInfo GetModel(string aOperId)
        {
            // 没有该操作员时为 null
            DataTable tDT = this.GetDataTable(aOperId);
            if (tDT.Rows.Count == 0)
            {
                return null;
            }
            return this.GetModelFromDataTable(tDT, 0);
        }

        /**
         * 修改操作员密码
         */
        public int ModifyPwd(string aOperId, string aOldPwd, string aNewPwd)
        {
            // 操作员表从总部下载：原密码正确时先改总部再改本地，返回修改行数（0: 总部未连接或原密码不符）
            if (!DBManage.IsConnectServer || DBManage.ServerDal.ExecuteSqlTran(new List<string> { "update t_operator set oper_pw = @new_pw where oper_id = @oper_id and isnull(oper_pw, '') = @old_pw" },
                new List<SqlParameter[]> { new SqlParameter[] { new SqlParameter("@new_pw", aNewPwd), new SqlParameter("@oper_id", aOperId), new SqlParameter("@old_pw", aOldPwd ?? "") } }) <= 0)
            {
                // The || short-circuits, so no server call is made when there is no server
                // connection.
                return 0;
            }
            // Both updates treat a NULL stored password as empty (isnull on the server, ifnull in
            // SQLite), and a null aOldPwd is sent as empty, so an operator without a password
            // matches either. The local row count is what is returned, so 0 here can follow a
            // successful server change.
            return DBManage.LocalDal.GetItemHelper().ExecuteNonQuery("update t_operator set oper_pw = @new_pw where oper_id = @oper_id and ifnull(oper_pw, '') = @old_pw",
                new SQLiteParameter("@new_pw", aNewPwd), new SQLiteParameter("@oper_id", aOperId), new SQLiteParameter("@old_pw", aOldPwd ?? ""));
        }
    }
}
