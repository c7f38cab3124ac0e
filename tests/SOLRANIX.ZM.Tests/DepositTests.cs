/*
 * Covers deposits and customer orders on the test main screen. A deposit sheet is taken through
 * FormDeposit and paid through FormCheckOut, looked up by FormGetDepositSheetNo and refunded. A
 * sale is saved as an order, taken back into the bill and checked out. A booking deposit is
 * deducted once from its own order bill, and only when that bill comes back from hanging. The
 * dialogs are never shown: their text boxes are filled by control name, and their private handlers
 * are called by reflection. The tests then check the salespe, payflow, saleflow and ordersaleflow
 * rows the actions leave behind.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J10: deposits (FormDeposit, FormCheckOut with a deposit sheet, FormGetDepositSheetNo, refund) and customer orders
/// (FormOrderInput, save the sale as an order, take it back, check it out), driven without showing the dialogs.
/// </summary>
public class DepositTests
{
    /// <summary>
    /// Types into a dialog's text box by its control name.
    /// </summary>
    private static void SetText(Form aForm, string aName, string aText)
    {
        // The search covers nested containers. A name with no match makes the [0] index throw.
        aForm.Controls.Find(aName, true)[0].Text = aText;
    }

    /// <summary>
    /// Calls a dialog's (or SaleBLL's) non-public handler as its button or key would.
    /// </summary>
    private static void Invoke(object aForm, string aMethod, params object[] aArgs)
    {
        // Only non-public instance methods are searched, and any return value is discarded.
        aForm.GetType().GetMethod(aMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aForm, aArgs);
    }

    [Fact]
    public void DepositTakenIsFoundAndRefundedBySheetNo()
    {
        using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
        {
            //当前销售单不受订金影响
            tMain.InputText = "1001";
            tMain.PressKey(Keys.Enter);

            SaleSpeInfo tSSI;
            using (FormDeposit tForm = new FormDeposit("0"))
            {
                SetText(tForm, "txtCustName", "张三");
                SetText(tForm, "txtCustTel", "13800000000");
                SetText(tForm, "txtCustAddr", "人民路1号");
                SetText(tForm, "txtSaleAmt", "200");
                // A deposit of 300 on a 200 order is refused, so RetSSI stays null. 50 is then
                // accepted.
                SetText(tForm, "txtPayAmt", "300");
                Invoke(tForm, "btnOK_Click", tForm, EventArgs.Empty);
                Assert.Null(tForm.RetSSI);
                SetText(tForm, "txtPayAmt", "50");
                Invoke(tForm, "btnOK_Click", tForm, EventArgs.Empty);
                tSSI = tForm.RetSSI;
            }
            Assert.NotNull(tSSI);

            string tSheetNo;
            // Checking out a deposit sheet asks for the 50 deposit, not the open bill. Paying 100
            // in cash finishes it.
            using (FormCheckOut tPay = new FormCheckOut(tMain, tSSI))
            {
                Assert.Equal(50m, tPay.UnPayAmt);
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 100m));
                tSheetNo = tPay.RetFlowNo;
            }
            Assert.StartsWith("D01", tSheetNo);
            // The sheet records 50 paid with pay_flag "0". Its payments convert to 50, so the
            // change is not counted. No sale lines are written, and item 1001 is still on the
            // current bill.
            Assert.Equal(50m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select payed_amt from salespe where flow_no = @p0", tSheetNo)));
            Assert.Equal("0", PosTestEnv.Scalar(false, "select pay_flag from salespe where flow_no = @p0", tSheetNo).ToString());
            // The customer is stored in salecusttmp under the telephone number entered.
            Assert.Equal("张三", PosTestEnv.Scalar(false, "select cust_name from salecusttmp where temp_cust_no = '13800000000'").ToString());
            Assert.Equal(50m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select sum(convert_amt) from payflow where flow_no = @p0", tSheetNo)));
            Assert.Equal(0L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from saleflow")));
            Assert.Single(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);

            //按单号找到订金单并退款
            using (FormGetDepositSheetNo tForm = new FormGetDepositSheetNo())
            {
                SetText(tForm, "txtSheetNo", tSheetNo);
                Assert.True(tForm.CheckSheetNo());
                Assert.Equal(tSheetNo, tForm.RetSheetNo);
            }
            // The refund sets pay_flag to "3" and payed_amt to 0. It adds a −50 payment, bringing
            // the sheet's converted payments to 0.
            Assert.True(tMain.SaleBLL.DepositRefund(tSheetNo));
            Assert.Equal("3", PosTestEnv.Scalar(false, "select pay_flag from salespe where flow_no = @p0", tSheetNo).ToString());
            Assert.Equal(0m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select payed_amt from salespe where flow_no = @p0", tSheetNo)));
            Assert.Equal(-50m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select pay_amount from payflow where flow_no = @p0 and pay_amount < 0", tSheetNo)));
            Assert.Equal(0m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select sum(convert_amt) from payflow where flow_no = @p0", tSheetNo)));
            //已退的不能再退
            Assert.False(tMain.SaleBLL.DepositRefund(tSheetNo));
        }
    }

    [Fact]
    public void WrongSheetNoShowsTheFormsError()
    {
        using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
        {
            using (FormGetDepositSheetNo tForm = new FormGetDepositSheetNo())
            {
                SetText(tForm, "txtSheetNo", "D019901019999");
                Assert.False(tForm.CheckSheetNo());
                // Enter on an unknown sheet number leaves the dialog open and shows the error in
                // returnLabel.
                Invoke(tForm, "SheetNoKeyDown", tForm, new KeyEventArgs(Keys.Enter));
                Assert.NotEqual(DialogResult.OK, tForm.DialogResult);
                Assert.Equal("订金单[D019901019999]不存在", tForm.Controls.Find("returnLabel", true)[0].Text);
            }
            Assert.False(tMain.SaleBLL.DepositRefund("D019901019999"));
        }
    }

    /// <summary>
    /// 订金单、订单和查客户的录入窗：输入的键交给输入框，Esc 以 Cancel 关闭
    /// </summary>
    [Fact]
    public void EntryDialogsPassTypedKeysAndCloseOnEsc()
    {
        Assert.True(PosTestEnv.Start());
        foreach (Form tForm in new Form[] { new FormDeposit("0"), new FormOrderInput(9.5m), new FormCustInfo() })
        {
            using (tForm)
            {
                MethodInfo tProcessCmdKey = tForm.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
                // ProcessCmdKey returns false for a digit, leaving the key to the text box, and
                // leaves DialogResult alone. It returns true for Escape and sets Cancel.
                Assert.False((bool)tProcessCmdKey.Invoke(tForm, new object[] { new Message(), Keys.D5 }));
                Assert.Equal(DialogResult.None, tForm.DialogResult);
                Assert.True((bool)tProcessCmdKey.Invoke(tForm, new object[] { new Message(), Keys.Escape }));
                Assert.Equal(DialogResult.Cancel, tForm.DialogResult);
            }
        }
    }

    [Fact]
    public void SaleSavedAsOrderComesBackAndIsCheckedOut()
    {
        using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
        {
            tMain.InputText = "1001";
            tMain.PressKey(Keys.Enter);
            tMain.InputText = "1002";
            tMain.PressKey(Keys.Enter);

            OrderSaleFlowInfo tOSFI;
            // The order dialog is given the bill total (9.5), and its OSFI is built from the
            // fields typed into it.
            using (FormOrderInput tForm = new FormOrderInput(SaleTests.Total()))
            {
                SetText(tForm, "txtCustName", "李四");
                SetText(tForm, "txtCustTel", "13900000000");
                SetText(tForm, "txtCustAddr", "解放路2号");
                SetText(tForm, "txtOutDate", "2030-01-02");
                tOSFI = tForm.OSFI;
            }
            // Saving as an order returns a number starting "O01", clears the bill, and stores both
            // lines under the customer's name. The order's amount is 9.5.
            string tOrderNo = tMain.SaleBLL.SaveSaleAsOrder(tOSFI);
            Assert.StartsWith("O01", tOrderNo);
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            Assert.Equal(2L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from ordersaleflow where flow_no = @p0 and cust_name = '李四'", tOrderNo)));
            Assert.Equal(9.5m, new OrderBLL().GetAmtByFlowNo(tOrderNo));

            //取单
            tMain.InputText = tOrderNo;
            Assert.True(tMain.SaleBLL.DoGetOrder());
            Assert.Equal(2, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count);
            Assert.Equal(9.5m, SaleTests.Total());
            Assert.Equal("可乐", SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].item_name);
            Assert.False(tMain.SaleBLL.GetOrder(tOrderNo));

            string tFlowNo;
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                Assert.Equal(9.5m, tPay.UnPayAmt);
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 10m));
                tFlowNo = tPay.RetFlowNo;
            }
            Assert.Equal(2L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from saleflow where flow_no = @p0", tFlowNo)));
            // After checkout, the order rows carry the new sale's flow number in ret_flow_no.
            Assert.Equal(tFlowNo, PosTestEnv.Scalar(false, "select ret_flow_no from ordersaleflow where flow_no = @p0 limit 1", tOrderNo).ToString());
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
        }
    }

    [Fact]
    public void BookingDepositGoesWithTheOrderBillAndIsUsedOnce()
    {
        using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
        {
            //预订 9.5 元，收 5 元订金（订金单号即订单号，如 DoBookingGoods）
            tMain.InputText = "1001";
            tMain.PressKey(Keys.Enter);
            tMain.InputText = "1002";
            tMain.PressKey(Keys.Enter);
            string tOrderNo;
            using (FormOrderInput tForm = new FormOrderInput(SaleTests.Total()))
            {
                // The order is saved with only the total given, and its number is used as the
                // deposit sheet's flow_no.
                tOrderNo = tMain.SaleBLL.SaveSaleAsOrder(tForm.OSFI);
            }
            using (FormCheckOut tPay = new FormCheckOut(tMain, new SaleSpeInfo { flow_no = tOrderNo, sale_amt = 9.5m, pay_amt = 5m, pay_flag = "0" }))
            {
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 5m));
            }

            //取单后挂起：其间的另一单不抵扣订金
            tMain.InputText = tOrderNo;
            Assert.True(tMain.SaleBLL.DoGetOrder());
            // The recalled order bill is hung. The 1001 sale made meanwhile is asked for its own
            // full total, with nothing taken off for the deposit.
            Invoke(tMain.SaleBLL, "HangBill");
            tMain.InputText = "1001";
            tMain.PressKey(Keys.Enter);
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                Assert.Equal(SaleTests.Total(), tPay.UnPayAmt);
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, tPay.UnPayAmt));
            }

            //取回订单的挂单：只收余款，订金单记为已销售，订金记为订金单的负付款并印在小票上
            Invoke(tMain.SaleBLL, "RecallHungBill", PosTestEnv.Scalar(false, "select flow_no from hungbill").ToString());
            string tFlowNo;
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                Assert.Equal(4.5m, tPay.UnPayAmt);
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 4.5m));
                tFlowNo = tPay.RetFlowNo;
            }
            // The deposit sheet's pay_flag becomes "2". The 5 deposit is written as −5 on the
            // sheet, with the sale's flow number in memo.
            Assert.Equal("2", PosTestEnv.Scalar(false, "select pay_flag from salespe where flow_no = @p0", tOrderNo).ToString());
            Assert.Equal(-5m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select pay_amount from payflow where flow_no = @p0 and memo = @p1", tOrderNo, tFlowNo)));
            Assert.Contains("订单:" + tOrderNo + " 订金:5.00", System.IO.File.ReadAllText(System.IO.Path.Combine(PosTestEnv.Dir, "Device", "printer.txt"), System.Text.Encoding.GetEncoding("GB2312")));

            //已用于销售的订金不能再退
            Assert.False(tMain.SaleBLL.DepositRefund(tOrderNo));
        }
    }
}
