using System;
using System.Data;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using Xunit;
public class ZzDepositDebug
{
    [Fact]
    public void Dump()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.Exec(false, "insert into salespe (flow_no, branch_no, payed_amt, sale_amt, pay_flag) values ('X1', '0001', 50, 200, '0')");
        DataTable t = DBManage.LocalDal.SaleSpe_GetDataTable("X1", "", "", "");
        string s = t == null ? "null" : t.Rows.Count + " rows; ";
        if (t != null) foreach (DataColumn c in t.Columns) s += c.ColumnName + ":" + c.DataType.Name + "=" + (t.Rows.Count > 0 ? t.Rows[0][c] + "|" + t.Rows[0][c].GetType().Name : "") + "; ";
        Assert.Equal("", s);
    }
}
