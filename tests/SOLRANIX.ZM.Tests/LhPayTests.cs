/*
 * Tests scan-to-pay in the POS against a Python gateway script that each test launches on a free
 * loopback port and kills in its finally block. SeedLhPay must run after the POS databases exist,
 * through StartSale or PosTestEnv.Start. It writes the lh_pay row that points LhPayUtils at that
 * port, plus the two scan-pay ways. The modal FormLhPay is driven from a WinForms timer while
 * FormCheckOut.DoPay blocks in its dialog. Payments stay unpaid until SetPaid calls the gateway's
 * test endpoint, so the tests check both the waiting state and the paid path, then the payflow
 * rows, refunds and refund queries.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J11: scan-to-pay through FormCheckOut's scan-pay way, FormLhPay and LhPayUtils against the gateway
/// stand-in stubs/lhpay/lhpay_gateway.py (payments stay unpaid until the test marks one paid).
/// </summary>
public class LhPayTests
{
    /// <summary>
    /// The same key goes to the gateway through --key and into lh_pay.shop_key, so the POS and the
    /// gateway share it.
    /// </summary>
    private const string SHOP_KEY = "testkey";
    /// <summary>
    /// The scanned payment code; the tests expect the gateway to report WEIXIN as its pay type.
    /// </summary>
    private const string WX_CODE = "134567890123456789";

    /// <summary>
    /// A file of the repository: found above the test's output folder, else beside this source file
    /// (when the tests are built into a folder outside the repository).
    /// </summary>
    private static string RepoFile(string aPath, [CallerFilePath] string aSourceFile = "")
    {
        // Dropping a trailing slash makes the first GetDirectoryName step go to the parent instead
        // of returning the same folder.
        string tDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        // Walks up one folder at a time until one holds SOLRANIX.ZM.sln; at the file-system root
        // GetDirectoryName gives null, which ends the loop.
        while (!string.IsNullOrEmpty(tDir) && !File.Exists(Path.Combine(tDir, "SOLRANIX.ZM.sln")))
        {
            tDir = Path.GetDirectoryName(tDir);
        }
        if (string.IsNullOrEmpty(tDir))
        {
            // The compile-time path of this source file is tests/SOLRANIX.ZM.Tests/LhPayTests.cs,
            // so going two levels above its folder reaches the repository root.
            tDir = Path.Combine(Path.GetDirectoryName(aSourceFile), "..", "..");
        }
        return Path.Combine(tDir, aPath);
    }

    /// <summary>
    /// Starts the gateway stand-in on a free port and waits until it answers.
    /// </summary>
    private static Process StartGateway(out int aPort)
    {
        // Binding port 0 lets the OS choose a free port; the listener is stopped again so the
        // Python process can bind that port itself.
        TcpListener tListener = new TcpListener(IPAddress.Loopback, 0);
        tListener.Start();
        aPort = ((IPEndPoint)tListener.LocalEndpoint).Port;
        tListener.Stop();
        // Needs python3 on the PATH; the script gets the chosen port and the shop key on its
        // command line.
        Process tGate = Process.Start(new ProcessStartInfo("python3", RepoFile("stubs/lhpay/lhpay_gateway.py") + " --port " + aPort + " --key " + SHOP_KEY)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        // Polls with a TCP connect up to 100 times at 100 ms, about 10 s in all, and returns as
        // soon as the gateway accepts a connection.
        for (int i = 0; i < 100; i++)
        {
            try
            {
                using (TcpClient tClient = new TcpClient("127.0.0.1", aPort))
                {
                    return tGate;
                }
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
        // Once time runs out the process is returned anyway, and the gateway calls made later fail
        // in their asserts.
        return tGate;
    }

    /// <summary>
    /// lh_pay points the POS at the stand-in; the scan-pay ways in t_payway.
    /// </summary>
    private static void SeedLhPay(int aPort)
    {
        // The branch '0001' matches BranchNo in the pos.ini that PosTestEnv writes; paygate
        // carries the port chosen by StartGateway.
        PosTestEnv.Exec(true, "insert into lh_pay (branch_no, shop_no, shop_key, paygate, memo) values ('0001', 'S0001', @p0, @p1, '')",
            SHOP_KEY, "http://127.0.0.1:" + aPort + "/lhpay");
        PosTestEnv.Exec(true, "insert into t_payway (pay_way, pay_name, rate) values (@p0, '微信', 1)", FormLhPay.EXPENSE_PAY_BY_LH_WX);
        PosTestEnv.Exec(true, "insert into t_payway (pay_way, pay_name, rate) values (@p0, '支付宝', 1)", FormLhPay.EXPENSE_PAY_BY_LH_ZFB);
        // Called only after both tables are written, so the refresh reads these rows.
        LhPayUtils.RefreshPayInfo();
    }

    /// <summary>
    /// The test's own call that marks a payment paid at the stand-in.
    /// </summary>
    private static void SetPaid(int aPort, string aOutTradeNo)
    {
        // The test expects the gateway's reply to contain "000000" when the mark succeeds;
        // otherwise the test fails here.
        Assert.Contains("000000", LhPayUtils.RequestWebService("http://127.0.0.1:" + aPort + "/test/setpaid?out_trade_no=" + aOutTradeNo, ""));
    }

    private static T Find<T>(Form aForm, string aName) where T : Control
    {
        // Searches nested controls as well; if no control has that name, indexing the empty array
        // throws and the test fails.
        return (T)aForm.Controls.Find(aName, true)[0];
    }

    /// <summary>
    /// Runs aDo on the open FormLhPay from a forms timer while FormCheckOut.DoPay waits in its dialog;
    /// after 30 s the dialog is cancelled so a failing test does not hang.
    /// </summary>
    private static bool DoPayDriven(FormCheckOut aPay, decimal aAmt, Action<FormLhPay> aDo)
    {
        // Ensures aDo runs only once, on the first tick that finds a visible FormLhPay; later
        // ticks only watch the 30 s limit.
        bool tDone = false;
        DateTime tStart = DateTime.Now;
        using (System.Windows.Forms.Timer tDriver = new System.Windows.Forms.Timer())
        {
            tDriver.Interval = 200;
            // Ticks run on the UI thread because DoPay's modal dialog keeps pumping messages, so
            // aDo acts on the live form.
            tDriver.Tick += (s, e) =>
            {
                // OpenForms is copied into an array first, because aDo may open or close forms
                // while the loop runs.
                Form[] tForms = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(tForms, 0);
                foreach (Form tForm in tForms)
                {
                    FormLhPay tLhPay = tForm as FormLhPay;
                    if (tLhPay == null || !tLhPay.Visible)
                    {
                        continue;
                    }
                    if (!tDone)
                    {
                        tDone = true;
                        aDo(tLhPay);
                    }
                    else if ((DateTime.Now - tStart).TotalSeconds > 30)
                    {
                        tLhPay.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            tDriver.Start();
            // The timer has to be running before DoPay blocks. The pay way is always the WeChat
            // scan way, and DoPay's result is what the test asserts on.
            return aPay.DoPay(FormLhPay.EXPENSE_PAY_BY_LH_WX, aAmt);
        }
    }

    [Fact]
    public void ScanPaymentStaysUnpaidWithGatewayMessage()
    {
        int tPort;
        using (Process tGate = StartGateway(out tPort))
        {
            try
            {
                using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
                {
                    SeedLhPay(tPort);
                    tMain.InputText = "1002";
                    tMain.PressKey(Keys.Enter);
                    string tStatus = null;
                    string tOutTradeNo = null;
                    string tTradeNoAfterEnter = null;
                    DialogResult tAfterEnter = DialogResult.None;
                    using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
                    {
                        // Bread 1002 costs 6, so DoPay is asked for the whole 6 and must return
                        // false while the gateway still reports the payment unpaid.
                        Assert.False(DoPayDriven(tPay, 6m, f =>
                        {
                            //扫码回车即向网关付款，未付款时不以 OK 关闭；再按回车仍是这一笔
                            TextBox tCode = Find<TextBox>(f, "txtPayCode");
                            tCode.Text = WX_CODE;
                            // Calls the form's private KeyDown handler by reflection, the same as
                            // pressing Enter in the code box.
                            typeof(FormLhPay).GetMethod("TxtPayCodeKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(f, new object[] { tCode, new KeyEventArgs(Keys.Enter) });
                            tAfterEnter = f.DialogResult;
                            tTradeNoAfterEnter = f.OutTradeNo;
                            // A second Enter must not pay again. Its OutTradeNo is compared with
                            // the one saved after the first Enter, so both must be the same trade.
                            Assert.False(f.EnterKey());
                            tStatus = Find<Label>(f, "labStatus").Text;
                            tOutTradeNo = f.OutTradeNo;
                            // Cancelling closes the dialog so that DoPay returns.
                            Find<Button>(f, "btnCancel").PerformClick();
                        }));
                        // Nothing was paid, so the full 6 is still open and no flow number was
                        // handed back.
                        Assert.Equal(6m, tPay.UnPayAmt);
                        Assert.Null(tPay.RetFlowNo);
                    }
                    Assert.NotEqual(DialogResult.OK, tAfterEnter);
                    Assert.Equal(tOutTradeNo, tTradeNoAfterEnter);
                    Assert.Contains("用户支付中", tStatus);
                    Assert.NotNull(tOutTradeNo);
                    //网关仍为未付款
                    LhPayQueryResult tQuery = LhPayUtils.PayQuery("WEIXIN", tOutTradeNo);
                    Assert.Equal(LhPayQueryResult.RETURN_VALUE_NEED_QUERY, tQuery.strReturnCode);
                    Assert.Contains("用户支付中", tQuery.strMsg);
                    // Neither the payflow table nor the trade-number lookup knows the unpaid
                    // trade.
                    Assert.Equal(0L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from payflow")));
                    Assert.False(new SaleBillBLL().IsLhPayTradeNoExists(tOutTradeNo));
                }
            }
            finally
            {
                // Killing the gateway in finally stops it from outliving a failed test; the using
                // block then disposes the Process object.
                tGate.Kill();
            }
        }
    }

    [Fact]
    public void PaidScanPaymentFinishesCheckout()
    {
        int tPort;
        using (Process tGate = StartGateway(out tPort))
        {
            try
            {
                using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
                {
                    SeedLhPay(tPort);
                    tMain.InputText = "1001";
                    tMain.PressKey(Keys.Enter);
                    tMain.InputText = "1002";
                    tMain.PressKey(Keys.Enter);
                    string tFlowNo = PosUtil.GetFlowNo();
                    string tOutTradeNo = null;
                    using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
                    {
                        // The bill is 3.5 + 6 = 9.5. Paying 2 in cash leaves it unfinished, so
                        // DoPay returns false and 7.5 remains for the scan.
                        Assert.False(tPay.DoPay(FormCheckOut.COIN_RMB, 2m));
                        //未付款时等待，测试置为已付款后由定时查询完成
                        string tStatus = null;
                        bool tPaid = DoPayDriven(tPay, 7.5m, f =>
                        {
                            // The status label is read as the form closes, after the timed query
                            // has updated it to the paid message.
                            f.FormClosing += (s, e) => tStatus = Find<Label>(f, "labStatus").Text;
                            Find<TextBox>(f, "txtPayCode").Text = WX_CODE;
                            Assert.False(f.EnterKey());
                            tOutTradeNo = f.OutTradeNo;
                            // The trade is marked paid right after the first Enter, so the form's
                            // own timed query must finish the payment.
                            SetPaid(tPort, tOutTradeNo);
                        });
                        Assert.True(tPaid, tStatus);
                        Assert.Contains("付款成功", tStatus);
                        // The flow number read before paying must be the one the checkout reports
                        // back.
                        Assert.Equal(tFlowNo, tPay.RetFlowNo);
                    }
                    // After checkout the current bill's item list is empty.
                    Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
                    // Two payflow rows share the flow number, the 2 in cash and the 7.5 by scan;
                    // the scan row carries the gateway trade number.
                    Assert.Equal(2L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from payflow where flow_no = @p0", tFlowNo)));
                    Assert.Equal(7.5m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select pay_amount from payflow where flow_no = @p0 and pay_trade_no = @p1", tFlowNo, tOutTradeNo)));
                    Assert.Equal(FormLhPay.EXPENSE_PAY_BY_LH_WX, PosTestEnv.Scalar(false, "select pay_way from payflow where pay_trade_no = @p0", tOutTradeNo));
                    Assert.True(new SaleBillBLL().IsLhPayTradeNoExists(tOutTradeNo));
                    // Builds the data-access object directly on both local databases to check its
                    // own trade-number lookup.
                    Assert.True(new SqliteDal(new SqliteHelper(DBManage.GetLocalItemHelperStr(), SqliteDataBaseType.File),
                        new SqliteHelper(DBManage.GetLocalSaleHelperStr(), SqliteDataBaseType.File)).PayFlow_IsLhPayTradeNoExists(tOutTradeNo));
                }
            }
            finally
            {
                tGate.Kill();
            }
        }
    }

    [Fact]
    public void RefundAndRefundQueryGoThrough()
    {
        int tPort;
        using (Process tGate = StartGateway(out tPort))
        {
            try
            {
                // No sale screen is needed here, because LhPayUtils is called directly after the
                // environment and the gateway rows are in place.
                Assert.True(PosTestEnv.Start());
                PosTestEnv.SeedBasics();
                SeedLhPay(tPort);
                string tOutTradeNo = "0120240101000199";
                LhPayResult tPayResult = LhPayUtils.Pay(10m, WX_CODE, "POS消费", tOutTradeNo, "0001");
                // A fresh payment stays unpaid at the gateway, so Pay answers that a query is
                // needed.
                Assert.Equal(LhPayResult.RETURN_VALUE_NEED_QUERY, tPayResult.strReturnCode);
                Assert.Equal("WEIXIN", tPayResult.strPayType);
                SetPaid(tPort, tOutTradeNo);
                Assert.Equal(LhPayQueryResult.RETURN_VALUE_SUCCESS, LhPayUtils.PayQuery("WEIXIN", tOutTradeNo).strReturnCode);
                Assert.Equal(LhPayQueryResult.RETURN_VALUE_SUCCESS, LhPayUtils.PayQueryByAuthCode("WEIXIN", WX_CODE).strReturnCode);

                // Refunds 4 of the 10 paid, which leaves 6 refundable.
                LhPayRefundResult tRefund = LhPayUtils.Refund("WEIXIN", tOutTradeNo, 4m);
                Assert.Equal(LhPayRefundResult.RETURN_VALUE_SUCCESS, tRefund.strReturnCode);
                LhPayRefundResult tRefundQuery = LhPayUtils.RefundQuery("WEIXIN", tOutTradeNo, tRefund.strOutRefundNo);
                Assert.Equal(LhPayRefundResult.RETURN_VALUE_SUCCESS, tRefundQuery.strReturnCode);
                Assert.Equal(tRefund.strRefundId, tRefundQuery.strRefundId);
                Assert.Contains("refund_id=" + tRefund.strRefundId, LhPayUtils.GetRefundResultString(tRefundQuery));
                //超过可退金额被网关拒绝
                Assert.Equal(LhPayRefundResult.RETURN_VALUE_FAILURE, LhPayUtils.Refund("WEIXIN", tOutTradeNo, 7m).strReturnCode);
            }
            finally
            {
                tGate.Kill();
            }
        }
    }

    [Fact]
    public void RefundOfScanPaidSaleRefundsItsTradeAtGateway()
    {
        int tPort;
        using (Process tGate = StartGateway(out tPort))
        {
            try
            {
                using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
                {
                    SeedLhPay(tPort);
                    tMain.InputText = "1002";
                    tMain.PressKey(Keys.Enter);
                    string tFlowNo, tOutTradeNo = null;
                    using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
                    {
                        // Pays the whole 6 for bread by scan. EnterKey's result is ignored here
                        // because SetPaid lets the form's timed query finish.
                        Assert.True(DoPayDriven(tPay, 6m, f =>
                        {
                            Find<TextBox>(f, "txtPayCode").Text = WX_CODE;
                            f.EnterKey();
                            tOutTradeNo = f.OutTradeNo;
                            SetPaid(tPort, tOutTradeNo);
                        }));
                        tFlowNo = tPay.RetFlowNo;
                    }
                    //F6：原流水号，结算时选微信扫码
                    using (System.Windows.Forms.Timer tDriver = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        tDriver.Tick += (s, e) =>
                        {
                            Form[] tForms = new Form[Application.OpenForms.Count];
                            ((System.Collections.ICollection)Application.OpenForms).CopyTo(tForms, 0);
                            // Looks for the refund flow-number prompt and the checkout that
                            // DoRefund opens after it.
                            Form tRefund = Array.Find(tForms, f => f is FormRefundFlowNoInput), tPay = Array.Find(tForms, f => f is FormCheckOut);
                            if (tRefund != null)
                            {
                                Find<TextBox>(tRefund, "txtFlowNo").Text = tFlowNo;
                                // Setting DialogResult closes the prompt with the flow number of
                                // the scan-paid sale.
                                tRefund.DialogResult = DialogResult.OK;
                            }
                            else if (tPay != null && tPay.Visible)
                            {
                                // The timer is stopped before DoPay, because DoPay blocks in its
                                // own modal dialog and further ticks would call it again.
                                tDriver.Stop();
                                // Refunds the 6 through the scan way; if DoPay returns false, the
                                // checkout is cancelled so that DoRefund can return.
                                if (!((FormCheckOut)tPay).DoPay(FormLhPay.EXPENSE_PAY_BY_LH_WX, 6m))
                                {
                                    tPay.DialogResult = DialogResult.Cancel;
                                }
                            }
                        };
                        tDriver.Start();
                        // Blocks while the prompt and the checkout are shown; the timer drives
                        // both.
                        tMain.DoFunction("DoRefund");
                    }
                    // The refund's payflow row has sell_way 'B'; its trade number must be the
                    // original trade number followed by "R".
                    string tRefundNo = (string)PosTestEnv.Scalar(false, "select pay_trade_no from payflow where sell_way = 'B'");
                    Assert.StartsWith(tOutTradeNo + "R", tRefundNo);
                    // The gateway must know that refund number for the original trade.
                    Assert.Equal(LhPayRefundResult.RETURN_VALUE_SUCCESS, LhPayUtils.RefundQuery("WEIXIN", tOutTradeNo, tRefundNo).strReturnCode);
                }
            }
            finally
            {
                tGate.Kill();
            }
        }
    }
}
