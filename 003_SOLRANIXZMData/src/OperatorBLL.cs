using System.Data.SQLite;
using System.Data;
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
            // 原密码正确时修改，返回修改行数（0: 原密码不符）
            return DBManage.LocalDal.GetItemHelper().ExecuteNonQuery("update t_operator set oper_pw = @new_pw where oper_id = @oper_id and ifnull(oper_pw, '') = @old_pw",
                new SQLiteParameter("@new_pw", aNewPwd), new SQLiteParameter("@oper_id", aOperId), new SQLiteParameter("@old_pw", aOldPwd ?? ""));
        }
    }
}
