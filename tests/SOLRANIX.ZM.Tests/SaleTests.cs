using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J3: item entry on the sale screen through SaleBLL.
/// </summary>
public class SaleTests
{
    /// <summary>
    /// The sale screen with its key handling reachable as the program's message loop calls it.
    /// </summary>
    public class TestFormMain : FormMain
    {
        public bool PressKey(Keys aKey)
        {
            Message tMsg = new Message();
            return ProcessCmdKey(ref tMsg, aKey);
        }
    }

    public static TestFormMain StartSale()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.SeedBasics();
        AppInfo.strOperId = "1001";
        return new TestFormMain();
    }

    public static decimal Total()
    {
        decimal tTotal = 0;
        SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.ForEach(r => tTotal += r.sale_money);
        return tTotal;
    }

    [Fact]
    public void CodesBarcodesAndSubNosAddLinesAndTotal()
    {
        using (TestFormMain tMain = StartSale())
        {
            foreach (string tCode in new[] { "6901234567892", "1002", "A1" })
            {
                tMain.InputText = tCode;
                Assert.True(tMain.PressKey(Keys.Enter));
                Assert.Equal("", tMain.InputText);
            }
            Assert.Equal(3, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count);
            Assert.Equal("1001", SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].item_no);
            Assert.Equal(13.0m, Total());
            //断电恢复的当前销售
            Assert.Equal(3, new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo).GetLastSaleFlowList().Count);
        }
    }

    [Fact]
    public void UnknownCodeAndEmptyInputAreRefused()
    {
        using (TestFormMain tMain = StartSale())
        {
            tMain.InputText = "";
            Assert.Equal(0, tMain.SaleBLL.FunKeyPLU(true, false));
            tMain.InputText = "NOSUCH";
            Assert.Equal(-1, tMain.SaleBLL.FunKeyPLU(true, false));
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            Assert.Equal("NOSUCH", tMain.InputText);
        }
    }

    [Fact]
    public void FreshBarcodeGivesAmountAndWeight()
    {
        using (TestFormMain tMain = StartSale())
        {
            //前缀2 + 商品123456 + 金额01250 (12.50) + 校验位
            string tCode = "212345601250";
            int tSum = 0;
            for (int i = 0; i < 12; i++)
            {
                tSum += (tCode[i] - '0') * (i % 2 == 0 ? 1 : 3);
            }
            tMain.InputText = tCode + ((10 - tSum % 10) % 10);
            Assert.Equal(1, tMain.SaleBLL.FunKeyPLU(true, false));
            SaleFlowInfo tRow = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0];
            Assert.Equal("123456", tRow.item_no);
            Assert.Equal(12.50m, tRow.sale_money);
            Assert.Equal(0.5m, tRow.sale_qnty);
            //校验位错误时不是鲜食条码
            tMain.InputText = tCode + ((10 - tSum % 10 + 1) % 10);
            Assert.Equal(-1, tMain.SaleBLL.FunKeyPLU(true, false));
        }
    }

    [Fact]
    public void QuantityDeleteCancelAndPluKey()
    {
        using (TestFormMain tMain = StartSale())
        {
            tMain.InputText = "1001";
            tMain.PressKey(Keys.Enter);
            Assert.True(tMain.PressKey(Keys.F9));
            Assert.Equal(2, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count);
            Assert.Equal("1002", SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[1].item_no);

            tMain.CurRowIndex = 0;
            tMain.InputText = "4";
            Assert.True(tMain.SaleBLL.DoInputNum(false));
            Assert.Equal(4m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_qnty);
            Assert.Equal(20.0m, Total());
            tMain.InputText = "0";
            Assert.False(tMain.SaleBLL.DoInputNum(false));

            tMain.CurRowIndex = 0;
            tMain.SaleBLL.DoDelItemFromSaleList();
            Assert.Single(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            Assert.Equal(6m, Total());

            Assert.True(tMain.POS作废全部商品());
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            Assert.Empty(new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo).GetLastSaleFlowList());
        }
    }
}
