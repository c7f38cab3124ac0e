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
    /// Writes the configuration into a new folder, makes it the current folder and runs PosInit.InitSystem.
    /// </summary>
    public static bool Start(string aExtraConfig = "")
    {
        Dir = Path.Combine(Path.GetTempPath(), "solranix-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(Dir, "Config"));
        File.WriteAllText(Path.Combine(Dir, "Config", "pos.ini"),
            "[POS]\nPosId=01\nBranchNo=0001\nItemDb=./Data/item.db\nSaleDb=./Data/sale.db\n" +
            "[SERVER]\nConn=" + (Environment.GetEnvironmentVariable("SOLRANIX_TEST_HQ") ?? "Data Source=127.0.0.1,1;Initial Catalog=hq;User ID=sa;Password=sa;Connect Timeout=1") + "\n" +
            "[DEVICE]\nPrinterPort=./Device/printer.txt\nDrawPort=./Device/cashbox.txt\nDisplayPort=./Device/display.txt\n" + aExtraConfig);
        Environment.CurrentDirectory = Dir;
        SaleBillBLL.mCurSaleBillInfo = new SaleBillInfo();
        PosUtil.SetFlowNo();
        int tOpeType;
        return PosInit.InitSystem(false, out tOpeType);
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
