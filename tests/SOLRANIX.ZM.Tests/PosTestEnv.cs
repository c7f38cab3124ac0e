using System;
using System.IO;

using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.POS;
using System.Data.SQLite;

/// <summary>
/// A fresh POS folder (Config/pos.ini, local DBs, device port files) started through PosInit.InitSystem,
/// as FormStart does; the tests run one after another (-parallel none), so the program's static state is theirs.
/// </summary>
public static class PosTestEnv
{
    public static string Dir;

    /// <summary>
    /// Writes the configuration into a new folder, makes it the current folder and runs PosInit.InitSystem;
    /// aHqConn is the [SERVER] Conn line (default: SOLRANIX_TEST_HQ, else a closed port).
    /// </summary>
    public static bool Start(string aExtraConfig = "", string aHqConn = null)
    {
        Dir = Path.Combine(Path.GetTempPath(), "solranix-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(Dir, "Config"));
        File.WriteAllText(Path.Combine(Dir, "Config", "pos.ini"),
            "[POS]\nPosId=01\nBranchNo=0001\nItemDb=./Data/item.db\nSaleDb=./Data/sale.db\n" +
            "[SERVER]\nConn=" + (aHqConn ?? Environment.GetEnvironmentVariable("SOLRANIX_TEST_HQ") ?? "Data Source=127.0.0.1,1;Initial Catalog=hq;User ID=sa;Password=sa;Connect Timeout=1") + "\n" +
            "[DEVICE]\nPrinterPort=./Device/printer.txt\nDrawPort=./Device/cashbox.txt\nDisplayPort=./Device/display.txt\n" + aExtraConfig);
        Environment.CurrentDirectory = Dir;
        SaleBillBLL.mCurSaleBillInfo = new SaleBillInfo();
        PosUtil.SetFlowNo();
        int tOpeType;
        return PosInit.InitSystem(false, out tOpeType);
    }

    /// <summary>
    /// Operators (1001 with every right, 1002 with none), items, a barcode, pay ways, a PLU key and the key map.
    /// </summary>
    public static void SeedBasics()
    {
        Exec(true, "insert into t_operator (oper_id, oper_name, oper_pw, cash_grant, branch_no, limit_discount) values ('1001', '店长', '1234', '11111111111111111111', '0001', 50)");
        Exec(true, "insert into t_operator (oper_id, oper_name, oper_pw, cash_grant, branch_no, limit_discount) values ('1002', '收银员', '5678', '00000000000000000000', '0001', 90)");
        Exec(true, "insert into t_item (item_no, item_subno, item_name, sale_price, price, measure_flag) values ('1001', 'A1', '可乐', 3.5, 3.5, 0)");
        Exec(true, "insert into t_item (item_no, item_subno, item_name, sale_price, price, measure_flag) values ('1002', 'A2', '面包', 6, 6, 0)");
        Exec(true, "insert into t_item (item_no, item_subno, item_name, sale_price, price, measure_flag) values ('123456', 'F1', '苹果', 25, 25, 1)");
        Exec(true, "insert into t_item (item_no, item_subno, item_name, sale_price, price, measure_flag) values ('9001', 'OP', '散装', 0, 0, 0)");
        Exec(true, "insert into t_item_barcode (item_barcode, item_no) values ('6901234567892', '1001')");
        Exec(true, "insert into t_payway (pay_way, pay_name, rate) values ('RMB', '现金', 1)");
        Exec(true, "insert into t_payway (pay_way, pay_name, rate) values ('CARD', '银行卡', 1)");
        Exec(true, "insert into t_plukey (branch_no, plu_key, item_no, item_name) values ('0001', 'F9', '1002', '面包')");
        Exec(true, "insert into t_rm_function (branch_no, func_id, func_name, pos_key, type) values ('0001', 'DoSettlement', '结算', 'Add', '0')");
    }

    /// <summary>
    /// Runs SQL on the item DB (aItemDb) or the sale DB with parameters @p0, @p1, ...
    /// </summary>
    public static int Exec(bool aItemDb, string aSql, params object[] aValues)
    {
        SqliteHelper tHelper = new SqliteHelper(aItemDb ? DBManage.GetLocalItemHelperStr() : DBManage.GetLocalSaleHelperStr(), SqliteDataBaseType.File);
        SQLiteParameter[] tParams = new SQLiteParameter[aValues.Length];
        for (int i = 0; i < aValues.Length; i++)
        {
            tParams[i] = new SQLiteParameter("@p" + i, aValues[i]);
        }
        return tHelper.ExecuteNonQuery(aSql, tParams);
    }

    /// <summary>
    /// Reads one value from the item DB or the sale DB.
    /// </summary>
    public static object Scalar(bool aItemDb, string aSql, params object[] aValues)
    {
        SqliteHelper tHelper = new SqliteHelper(aItemDb ? DBManage.GetLocalItemHelperStr() : DBManage.GetLocalSaleHelperStr(), SqliteDataBaseType.File);
        SQLiteParameter[] tParams = new SQLiteParameter[aValues.Length];
        for (int i = 0; i < aValues.Length; i++)
        {
            tParams[i] = new SQLiteParameter("@p" + i, aValues[i]);
        }
        return tHelper.GetObjValue(aSql, tParams);
    }
}
