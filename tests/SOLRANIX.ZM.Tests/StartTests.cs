/*
 * Tests the start path through PosInit.InitSystem. The first start builds the item DB and the sale
 * DB under the test directory, with their tables and default parameters. A second start keeps
 * seeded rows and loads the key map. With no configuration in the working directory, InitSystem
 * must fail and leave the POS uninitialised.
 */
using System;
using System.IO;

using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J1: the start path (PosInit.InitSystem on a made configuration) and the local DBs.
/// </summary>
public class StartTests
{
    [Fact]
    public void InitSystemCreatesLocalDbsWithTheirTablesAndKeepsRows()
    {
        Assert.True(PosTestEnv.Start());
        Assert.True(File.Exists(Path.Combine(PosTestEnv.Dir, "Data", "item.db")));
        Assert.True(File.Exists(Path.Combine(PosTestEnv.Dir, "Data", "sale.db")));
        foreach (string tTable in new[] { "t_item", "t_item_barcode", "t_operator", "t_payway", "t_system", "t_rm_function", "t_plukey" })
        {
            // Scalar's first argument picks the DB: true for item.db, false for sale.db. Each
            // table must exist exactly once in that DB's sqlite_master.
            Assert.Equal(1L, Convert.ToInt64(PosTestEnv.Scalar(true, "select count(*) from sqlite_master where name = @p0", tTable)));
        }
        foreach (string tTable in new[] { "saleflow", "payflow", "hungbill", "hungflow", "cashier_payflow", "operator_log", "cursaleflow" })
        {
            Assert.Equal(1L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from sqlite_master where name = @p0", tTable)));
        }
        PosTestEnv.SeedBasics();

        //第二次启动保留数据，并读出键盘映射
        int tOpeType;
        Assert.True(PosInit.InitSystem(false, out tOpeType));
        // The seeded key map binds the Add key to DoSettlement, and mDicPosKeyFun is keyed by the
        // Keys name.
        Assert.Equal("DoSettlement", PosInit.mDicPosKeyFun["Add"].FuncId);
        //系统参数的默认值随本地库建立
        Assert.Equal("2", SOLRANIX.ZM.SysParam.SystemParam.Instance.GetSystemParams("ParamName", "PluFreshNo").ParamValue);
        // The operator row from SeedBasics is still there after the second InitSystem, so start
        // does not recreate the item DB.
        Assert.Equal("店长", AppInfo.GetOperator("1001").oper_name);
    }

    [Fact]
    public void InitSystemFailsWithoutConfiguration()
    {
        string tDir = Path.Combine(Path.GetTempPath(), "solranix-empty-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(tDir);
        // The working directory is switched to a new empty folder, so no configuration can be
        // found there.
        Environment.CurrentDirectory = tDir;
        int tOpeType;
        Assert.False(PosInit.InitSystem(false, out tOpeType));
        // A failed start leaves PosIsInited false.
        Assert.False(AppInfo.PosIsInited);
    }
}
