/*
 * Tests item entry on the sale screen by driving a FormMain subclass the way the message loop
 * would, through key presses, and by calling SaleBLL directly. Each test starts from StartSale,
 * which starts the environment, seeds it, logs in operator 1001 and opens a fresh screen. The
 * current bill lives in the static SaleBillBLL.mCurSaleBillInfo, so the assertions read its
 * List_SaleFlow rather than the screen. Dialogs the code under test opens modally are answered by
 * Answering, which uses a forms timer that fires inside the modal loop. SyncTests reuses
 * TestFormMain for its checkout tests.
 */
using System;
using System.Reflection;
using System.Threading;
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
        /// <summary>
        /// Passes an empty Message to the protected ProcessCmdKey. The returned bool is true when
        /// the screen handled the key, which is what the tests assert after Enter or F9.
        /// </summary>
        public bool PressKey(Keys aKey)
        {
            Message tMsg = new Message();
            return ProcessCmdKey(ref tMsg, aKey);
        }

        public string MessageText
        {
            // Reads the private labelMessage field through reflection. If that field is renamed,
            // GetField returns null and this getter throws a NullReferenceException.
            get { return ((Label)typeof(FormMain).GetField("labelMessage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this)).Text; }
        }
    }

    /// <summary>
    /// Runs aDo; the first modal window it opens is handed to aOnModal from a forms timer, as the cashier answers it.
    /// </summary>
    public static void Answering(Action<Form> aOnModal, Action aDo)
    {
        // A forms timer ticks on the UI thread only while messages are pumped. Here that happens
        // inside the modal loop of a dialog that aDo opens with ShowDialog. If aDo never opens
        // one, the timer is disposed unanswered when aDo returns.
        using (System.Windows.Forms.Timer tTimer = new System.Windows.Forms.Timer { Interval = 200 })
        {
            tTimer.Tick += delegate
            {
                foreach (Form tForm in Application.OpenForms)
                {
                    if (tForm.Modal && tForm.Visible)
                    {
                        // The timer stops before the handler runs, so each modal is answered once.
                        // Setting DialogResult in the handler is what closes the dialog and lets
                        // aDo continue.
                        tTimer.Stop();
                        aOnModal(tForm);
                        return;
                    }
                }
            };
            tTimer.Start();
            aDo();
        }
    }

    public static TestFormMain StartSale()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.SeedBasics();
        // The operator id is set before the screen is built, so the sale is made as operator 1001
        // from the seeded data.
        AppInfo.strOperId = "1001";
        return new TestFormMain();
    }

    public static decimal Total()
    {
        decimal tTotal = 0;
        // Sums sale_money over every line of the shared current bill. An empty bill gives 0.
        SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.ForEach(r => tTotal += r.sale_money);
        return tTotal;
    }

    [Fact]
    public void CodesBarcodesAndSubNosAddLinesAndTotal()
    {
        using (TestFormMain tMain = StartSale())
        {
            // Covers a barcode, an item number and a sub number. The asserts check that each one
            // adds a line, is consumed, and clears the input box.
            foreach (string tCode in new[] { "6901234567892", "1002", "A1" })
            {
                tMain.InputText = tCode;
                Assert.True(tMain.PressKey(Keys.Enter));
                Assert.Equal("", tMain.InputText);
            }
            Assert.Equal(3, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count);
            // The barcode resolves to item_no 1001, so the line stores the item number and not the
            // scanned code.
            Assert.Equal("1001", SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].item_no);
            Assert.Equal(13.0m, Total());
            //断电恢复的当前销售
            Assert.Equal(3, new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo).GetLastSaleFlowList().Count);
        }
    }

    [Fact]
    public void CurSaleSaveFailureIsReturned()
    {
        using (TestFormMain tMain = StartSale())
        {
            tMain.InputText = "1001";
            // One line is stored before the trigger exists, so the later failure cannot touch it.
            tMain.PressKey(Keys.Enter);
            //断电恢复表写入出错（约束错误）时报告失败，已存的行不变
            PosTestEnv.Exec(false, "create trigger cursaleflow_check before insert on cursaleflow begin select raise(abort, 'constraint failed'); end");
            CurSaleFlowBLL tCurSale = new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo);
            // SaveCurSaleRow must report the failure as false rather than throw.
            Assert.False(tCurSale.SaveCurSaleRow(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow));
            Assert.Single(tCurSale.GetLastSaleFlowList());
        }
    }

    [Fact]
    public void UnknownCodeAndEmptyInputAreRefused()
    {
        using (TestFormMain tMain = StartSale())
        {
            tMain.InputText = "";
            // FunKeyPLU gives 0 for empty input, 1 when a line is added and -1 for a code it
            // cannot resolve.
            Assert.Equal(0, tMain.SaleBLL.FunKeyPLU(true, false));
            tMain.InputText = "NOSUCH";
            Assert.Equal(-1, tMain.SaleBLL.FunKeyPLU(true, false));
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            // A refused code stays in the input box, and nothing is added to the bill.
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
            // Weights alternate 1 and 3 from the first digit. For 212345601250 the sum is
            // 2+3+2+9+4+15+6+0+1+6+5+0 = 53.
            for (int i = 0; i < 12; i++)
            {
                tSum += (tCode[i] - '0') * (i % 2 == 0 ? 1 : 3);
            }
            // (10 - 53 % 10) % 10 = 7, so the scanned code is 2123456012507.
            tMain.InputText = tCode + ((10 - tSum % 10) % 10);
            Assert.Equal(1, tMain.SaleBLL.FunKeyPLU(true, false));
            SaleFlowInfo tRow = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0];
            Assert.Equal("123456", tRow.item_no);
            Assert.Equal(12.50m, tRow.sale_money);
            // The quantity is not in the barcode. SaleBLL derives it from the 12.50 amount, and
            // the test expects 0.5.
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
            // F9 goes through the same key handling as Enter. It adds item 1002 as a second line.
            Assert.True(tMain.PressKey(Keys.F9));
            Assert.Equal(2, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count);
            Assert.Equal("1002", SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[1].item_no);

            tMain.CurRowIndex = 0;
            tMain.InputText = "4";
            Assert.True(tMain.SaleBLL.DoInputNum(false));
            Assert.Equal(4m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_qnty);
            // The bill holds 1001 at quantity 4 plus the 1002 line. Since 1002 alone totals 6
            // (after the delete below), the four units come to 14.
            Assert.Equal(20.0m, Total());
            tMain.InputText = "0";
            // A quantity of 0 is refused with false.
            Assert.False(tMain.SaleBLL.DoInputNum(false));

            tMain.CurRowIndex = 0;
            tMain.SaleBLL.DoDelItemFromSaleList();
            Assert.Single(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            Assert.Equal(6m, Total());

            // Voiding the whole bill also empties the recovery table read below.
            Assert.True(tMain.POS作废全部商品());
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            Assert.Empty(new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo).GetLastSaleFlowList());
        }
    }

    [Fact]
    public void NewLineBecomesTheCurrentRow()
    {
        using (TestFormMain tMain = StartSale())
        {
            foreach (string tCode in new[] { "1001", "1002" })
            {
                tMain.InputText = tCode;
                tMain.PressKey(Keys.Enter);
            }
            tMain.InputText = "3";
            Assert.True(tMain.SaleBLL.DoInputNum(false));
            Assert.Equal(1m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_qnty);
            Assert.Equal(3m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[1].sale_qnty);
        }
    }

    [Fact]
    public void CancelBillAsksFirst()
    {
        using (TestFormMain tMain = StartSale())
        {
            tMain.InputText = "1001";
            tMain.PressKey(Keys.Enter);
            // The first answer is No, so the bill keeps its line. The second answer, Yes, clears
            // it.
            Answering(f => f.DialogResult = DialogResult.No, () => tMain.DoFunction("CancelAllBill"));
            Assert.Single(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            Answering(f => f.DialogResult = DialogResult.Yes, () => tMain.DoFunction("CancelAllBill"));
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
        }
    }

    [Fact]
    public void ErrorDuringSaleShowsFormError()
    {
        using (TestFormMain tMain = StartSale())
        {
            // Stores a non-numeric PluFreshWeightLen for every branch and re-runs InitSystem so
            // the parameter is loaded.
            PosTestEnv.Exec(true, "insert or replace into t_system (branch_no, sys_var_id, sys_var_value) values ('', 'PluFreshWeightLen', 'abc')");
            int tOpeType;
            Assert.True(PosInit.InitSystem(false, out tOpeType));
            //程序启动时登记的异常处理(PosStartup.Program)
            ThreadExceptionEventHandler tHandler = (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                typeof(FormMain).Assembly.GetType("PosStartup.Program").GetMethod("OnThreadException", BindingFlags.Static | BindingFlags.NonPublic));
            // The handler is taken by reflection from the startup class, so an exception raised on
            // the UI thread during the sale goes through the same handling the program installs.
            Application.ThreadException += tHandler;
            string tShown = null;
            try
            {
                tMain.InputText = "20001";
                // Entering 20001 is expected to raise the error. The dialog it opens is recorded
                // by type name and closed, so PressKey can return.
                Answering(f => { tShown = f.GetType().Name; f.Close(); }, () => Assert.True(tMain.PressKey(Keys.Enter)));
            }
            finally
            {
                // The handler is removed in finally so later tests do not route their UI
                // exceptions through it.
                Application.ThreadException -= tHandler;
            }
            Assert.Equal("FormError", tShown);
        }
    }
}
