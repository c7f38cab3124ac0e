/*
 * Runs whole sales on the test main screen and pays them through FormCheckOut.DoPay. It then
 * checks the saved sale, payment and cashier-payment rows, the flow-number counter, the receipt
 * written in GB2312 and the drawer-open file. A short payment must leave the bill open and nothing
 * saved. Prices come from SaleTests.StartSale: item 1002 costs 6 (5 paid leaves 1), so 1001 costs
 * 3.5 and the two together 9.5.
 */
using System;
using System.IO;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J5: checkout through FormCheckOut and PayBLL: saved rows, flow numbers, receipt and drawer.
/// </summary>
public class CheckoutTests
{
    [Fact]
    public void CheckoutSavesSaleAndPaymentsPrintsAndOpensDrawer()
    {
        using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
        {
            tMain.InputText = "1001";
            tMain.PressKey(Keys.Enter);
            tMain.InputText = "1002";
            tMain.PressKey(Keys.Enter);
            // The next flow number is read before paying. It must equal the number the checkout
            // hands back and be one less than the number after it.
            string tFlowNo = PosUtil.GetFlowNo();
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                Assert.Equal(9.5m, tPay.UnPayAmt);
                // DoPay returns true only once the bill is fully paid. A card payment of 20, above
                // the 9.5 due, is refused and not recorded. The 5 card payment is kept, which
                // leaves 4.5.
                Assert.False(tPay.DoPay("CARD", 20m));
                Assert.False(tPay.DoPay("CARD", 5m));
                Assert.Equal(4.5m, tPay.UnPayAmt);
                // Cash may exceed the rest: 10 against 4.5 finishes the bill with 5.5 change,
                // stored on the RMB payment row.
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 10m));
                Assert.Equal(tFlowNo, tPay.RetFlowNo);
            }
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            // Two sale lines and two payment rows (card and cash). cashier_payflow holds the same
            // two payments.
            Assert.Equal(2L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from saleflow where flow_no = @p0", tFlowNo)));
            Assert.Equal(2L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from payflow where flow_no = @p0", tFlowNo)));
            Assert.Equal(5.5m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select chg_amt from payflow where flow_no = @p0 and pay_way = 'RMB'", tFlowNo)));
            Assert.Equal(2L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from cashier_payflow where flow_no = @p0", tFlowNo)));
            Assert.NotEqual(tFlowNo, PosUtil.GetFlowNo());
            Assert.Equal(long.Parse(tFlowNo) + 1, long.Parse(PosUtil.GetFlowNo()));
            // The receipt is read back in GB2312, the encoding it is written in, so the Chinese
            // item name can be matched.
            string tReceipt = File.ReadAllText(Path.Combine(PosTestEnv.Dir, "Device", "printer.txt"), System.Text.Encoding.GetEncoding("GB2312"));
            Assert.Contains(tFlowNo, tReceipt);
            Assert.Contains("可乐", tReceipt);
            Assert.True(File.Exists(Path.Combine(PosTestEnv.Dir, "Device", "cashbox.txt")));
        }
    }

    [Fact]
    public void ShortPaymentDoesNotFinish()
    {
        using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
        {
            tMain.InputText = "1002";
            tMain.PressKey(Keys.Enter);
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                // Paying 5 against 6 leaves 1 unpaid, no flow number is issued, and the line stays
                // on the bill.
                Assert.False(tPay.DoPay(FormCheckOut.COIN_RMB, 5m));
                Assert.Null(tPay.RetFlowNo);
                Assert.Equal(1m, tPay.UnPayAmt);
            }
            Assert.Equal(0L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from saleflow")));
            Assert.Single(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
        }
    }

    [Fact]
    public void SaleScreenShowsTheChange()
    {
        using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
        {
            tMain.InputText = "1002";
            tMain.PressKey(Keys.Enter);
            // Answering runs DoSettlement and passes the checkout dialog it opens to the lambda,
            // which pays 10 in cash for the single 6.00 item.
            SaleTests.Answering(f => ((FormCheckOut)f).DoPay(FormCheckOut.COIN_RMB, 10m), () => tMain.DoFunction("DoSettlement"));
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            // 10 tendered minus 6.00 due gives the 4.00 change shown on the sale screen.
            Assert.Contains("找零 4.00", tMain.MessageText);
        }
    }
}
