/*
 * Tests the sync between the POS and HQ. HQ is a Python TDS server over SQLite, started per test
 * on a free port and loaded from seed.sql. Each test builds an Hq, points the POS at it through
 * StartPos, and runs the start-time sync with SyncAtStart, which downloads items and uploads
 * pending sales. Sales go through SaleTests.TestFormMain and FormCheckOut. Results are checked on
 * both sides: HQ through its SqlServerDao, the POS through PosTestEnv.Scalar. DBManage caches its
 * last connection probe in a static field, so ForgetConnection clears it at each start and at each
 * disposal.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DataSync;
using SOLRANIX.ZM.POS;
using SOLRANIX.ZM.Util;
using Xunit;

/// <summary>
/// J17: download from HQ into the item DB (full and incremental) and upload of sales, with HQ being
/// the stand-in stubs/hqserver/hqserver.py (TDS over a SQLite file) started by each test.
/// </summary>
public class SyncTests
{
    /// <summary>
    /// One HQ stand-in on a free port with a new database loaded from seed.sql.
    /// </summary>
    private class Hq : IDisposable
    {
        public Process Server;
        public string Db;
        public string Conn;
        public SqlServerDao Dao;

        public Hq()
        {
            // Binding to port 0 makes the OS pick a free port. The listener is stopped so the
            // server process can bind that port.
            TcpListener tFree = new TcpListener(IPAddress.Loopback, 0);
            tFree.Start();
            int tPort = ((IPEndPoint)tFree.LocalEndpoint).Port;
            tFree.Stop();
            Db = Path.Combine(Path.GetTempPath(), "solranix-hq-" + Guid.NewGuid().ToString("N") + ".db");
            Server = Process.Start(new ProcessStartInfo("python3", RepoFile("stubs/hqserver/hqserver.py") + " --port " + tPort
                + " --db " + Db + " --seed " + RepoFile("stubs/hqserver/seed.sql")) { UseShellExecute = false });
            bool tListening = false;
            // The loop polls every 100 ms, up to 100 tries (about 10 s), and stops early if the
            // process exits.
            for (int i = 0; i < 100 && !tListening && !Server.HasExited; i++)
            {
                try
                {
                    using (TcpClient tClient = new TcpClient("127.0.0.1", tPort))
                    {
                        tListening = true;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            if (!tListening)
            {
                // A failing constructor leaves nothing for using to dispose, so the process is
                // killed here before the assert throws.
                Dispose();
            }
            Assert.True(tListening, "hqserver.py is not listening on " + tPort);
            // The port follows the host after a comma, which is how SqlClient takes a TCP port in
            // Data Source.
            Conn = "Data Source=127.0.0.1," + tPort + ";Initial Catalog=hq;User ID=sa;Password=sa;Connect Timeout=10";
            Dao = new SqlServerDao(Conn);
        }

        /// <summary>
        /// Runs a scalar query at HQ and widens the result to long so it compares with the local
        /// counts.
        /// </summary>
        public long Count(string aSql, params SqlParameter[] aParams)
        {
            return Convert.ToInt64(Dao.GetObjValue(aSql, aParams));
        }

        public void Dispose()
        {
            try
            {
                // Kill and WaitForExit can throw InvalidOperationException, for example when there
                // is no process to stop. That exception is ignored so cleanup carries on.
                Server.Kill();
                Server.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            // Pooled connections to this server are dropped so a later test does not pick one up.
            SqlConnection.ClearAllPools();
            File.Delete(Db);
            ForgetConnection();
        }
    }

    /// <summary>
    /// DBManage keeps the result of its last HQ probe; the next test starts without it.
    /// </summary>
    private static void ForgetConnection()
    {
        // Sets the private static connectSuccess back to false through reflection.
        typeof(DBManage).GetField("connectSuccess", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    private static string RepoFile(string aPath)
    {
        // Walks up from the test binaries until a directory holds SOLRANIX.ZM.sln. It throws
        // FileNotFoundException if none is found.
        for (DirectoryInfo tDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); tDir != null; tDir = tDir.Parent)
        {
            if (File.Exists(Path.Combine(tDir.FullName, "SOLRANIX.ZM.sln")))
            {
                return Path.Combine(tDir.FullName, aPath);
            }
        }
        throw new FileNotFoundException(aPath);
    }

    /// <summary>
    /// Starts the POS against the given HQ connection; DBManage forgets an earlier test's connection.
    /// </summary>
    private static void StartPos(string aHqConn)
    {
        ForgetConnection();
        Assert.True(PosTestEnv.Start("", aHqConn));
        // Sales in these tests are made as operator 1001.
        AppInfo.strOperId = "1001";
    }

    /// <summary>
    /// The start's sync (FormDataSync closes itself when done); a screen left open after a failure is closed after 60 s.
    /// </summary>
    private static void SyncAtStart()
    {
        // FormDataSync runs modally inside SetDataSyncFull. The watchdog ticks in that loop and
        // closes the screen after 60 s, so a failed sync cannot hang the test.
        using (System.Windows.Forms.Timer tWatchdog = new System.Windows.Forms.Timer { Interval = 60000 })
        {
            tWatchdog.Tick += delegate
            {
                tWatchdog.Stop();
                foreach (Form tForm in Application.OpenForms)
                {
                    if (tForm is FormDataSync)
                    {
                        tForm.Close();
                        return;
                    }
                }
            };
            tWatchdog.Start();
            // Asserting the connection first means a sync against an unreachable HQ fails here and
            // not inside the sync screen.
            Assert.True(DBManage.IsConnectServer);
            PosInit.SetDataSyncFull(false);
        }
    }

    private static long LocalCount(bool aItemDb, string aSql, params object[] aValues)
    {
        return Convert.ToInt64(PosTestEnv.Scalar(aItemDb, aSql, aValues));
    }

    /// <summary>
    /// Sells aItemNo and pays cash through FormCheckOut; returns the flow number.
    /// </summary>
    private static string SellAndPay(string aItemNo)
    {
        using (SaleTests.TestFormMain tMain = new SaleTests.TestFormMain())
        {
            tMain.InputText = aItemNo;
            tMain.PressKey(Keys.Enter);
            Assert.Single(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                // Pays 100 in cash. With a 4.50 sale, that leaves 95.50 change, as checked at HQ
                // in CheckoutWithHqUpStandsInHq.
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 100m));
                return tPay.RetFlowNo;
            }
        }
    }

    [Fact]
    public void StartSyncFillsEmptyItemDbAndHqOperatorLogsIn()
    {
        using (Hq tHq = new Hq())
        {
            StartPos(tHq.Conn);
            // The item DB starts empty, so every row checked below must come from the download.
            Assert.Equal(0L, LocalCount(true, "select count(*) from t_item"));
            Assert.Equal(0L, LocalCount(true, "select count(*) from t_operator"));
            SyncAtStart();
            Assert.Equal(tHq.Count("select count(*) from t_item"), LocalCount(true, "select count(*) from t_item"));
            Assert.Equal("方便面", PosTestEnv.Scalar(true, "select item_name from t_item where item_no = '10002'"));
            Assert.Equal(12.8m, Convert.ToDecimal(PosTestEnv.Scalar(true, "select sale_price from t_item where item_no = '20001'")));
            Assert.Equal("10001", PosTestEnv.Scalar(true, "select item_no from t_item_barcode where item_barcode = '6901234567892'"));
            Assert.Equal(tHq.Count("select count(*) from t_payway"), LocalCount(true, "select count(*) from t_payway"));
            Assert.Equal(2L, LocalCount(true, "select count(*) from t_itemcls"));
            //键盘映射：Ctrl+F1..F8
            int tOpeType;
            Assert.True(PosInit.InitSystem(false, out tOpeType));
            string[] tFuncs = { "DoBargain", "DoExchangeGood", "DoRebate", "DoGift", "DoBookingGoods", "DoQueryCust", "DoCheckSeirals", "DoNotSalesIncome" };
            for (int i = 0; i < tFuncs.Length; i++)
            {
                // Ctrl+F1 to Ctrl+F8 come down from HQ. Keys.F1 + i steps through the function
                // keys, and ToString of the combined value gives names such as "F1, Control".
                Assert.Equal(tFuncs[i], PosInit.mDicPosKeyFun[((Keys.F1 + i) | Keys.Control).ToString()].FuncId);
            }
            // The stored breakpoint for t_item is the highest modify_no at HQ, and the next
            // download continues from it.
            Assert.Equal(tHq.Count("select max(modify_no) from t_item"),
                Convert.ToInt64(PosTestEnv.Scalar(false, "select break_point from breakpoint where table_name = 't_item'")));

            AppInfo.strOperId = "";
            using (FormLogin tForm = new FormLogin())
            {
                // Login is checked against the downloaded t_operator, where 1001's password is
                // 1001.
                Assert.False(tForm.CheckLogin("1001", "1234"));
                Assert.True(tForm.CheckLogin("1001", "1001"));
                Assert.Equal("1001", AppInfo.strOperId);
            }
        }
    }

    [Fact]
    public void RowChangedAtHqComesDownIncrementally()
    {
        using (Hq tHq = new Hq())
        {
            StartPos(tHq.Conn);
            SyncAtStart();
            Assert.Equal(2.0m, Convert.ToDecimal(PosTestEnv.Scalar(true, "select sale_price from t_item where item_no = '10001'")));
            //本地删掉一行未变的商品：增量下载不会再带回它
            PosTestEnv.Exec(true, "delete from t_item where item_no = '20001'");

            tHq.Dao.ExecuteNonQuery("update t_item set sale_price = @price, item_name = @name where item_no = '10001'",
                new SqlParameter("@price", 2.5m), new SqlParameter("@name", "矿泉水(新)"));
            // An insert with no modify_no is expected to come down, so the HQ side must give the
            // new row a modify_no above the breakpoint.
            tHq.Dao.ExecuteNonQuery("insert into t_item (item_no, item_subno, item_name, price, sale_price, measure_flag) values ('10003', '10003', '饼干', 5, 5, 0)");
            SyncAtStart();

            Assert.Equal(2.5m, Convert.ToDecimal(PosTestEnv.Scalar(true, "select sale_price from t_item where item_no = '10001'")));
            Assert.Equal("矿泉水(新)", PosTestEnv.Scalar(true, "select item_name from t_item where item_no = '10001'"));
            // The changed row replaces the local one rather than adding a second 10001.
            Assert.Equal(1L, LocalCount(true, "select count(*) from t_item where item_no = '10001'"));
            Assert.Equal("饼干", PosTestEnv.Scalar(true, "select item_name from t_item where item_no = '10003'"));
            Assert.Equal(0L, LocalCount(true, "select count(*) from t_item where item_no = '20001'"));
            Assert.Equal(tHq.Count("select max(modify_no) from t_item"),
                Convert.ToInt64(PosTestEnv.Scalar(false, "select break_point from breakpoint where table_name = 't_item'")));
        }
    }

    [Fact]
    public void CheckoutWithHqUpStandsInHq()
    {
        using (Hq tHq = new Hq())
        {
            StartPos(tHq.Conn);
            SyncAtStart();
            string tFlowNo = SellAndPay("10002");
            SqlParameter tFlow = new SqlParameter("@flow_no", tFlowNo);
            // The upload happens during checkout, with no sync run, because HQ is reachable.
            Assert.Equal(1L, tHq.Count("select count(*) from saleflow where flow_no = @flow_no", tFlow));
            Assert.Equal(4.5m, Convert.ToDecimal(tHq.Dao.GetObjValue("select sale_money from saleflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo))));
            Assert.Equal(1L, tHq.Count("select count(*) from payflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo)));
            Assert.Equal(95.5m, Convert.ToDecimal(tHq.Dao.GetObjValue("select chg_amt from payflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo))));
            Assert.Equal(1L, tHq.Count("select count(*) from cashier_payflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo)));
            // Uploaded rows have their upload_flag changed from '0', so no row is left pending.
            Assert.Equal(0L, LocalCount(false, "select count(*) from saleflow where upload_flag = '0'"));
            Assert.Equal(0L, LocalCount(false, "select count(*) from payflow where upload_flag = '0'"));
            Assert.Equal(0L, LocalCount(false, "select count(*) from cashier_payflow where upload_flag = '0'"));
            Assert.Equal(1L, tHq.Count("select count(*) from operator_log where sheet_no = @flow_no", new SqlParameter("@flow_no", tFlowNo)));
            Assert.Equal(0L, LocalCount(false, "select count(*) from operator_log where upload_flag = '0'"));
        }
    }

    [Fact]
    public void SaleMadeWhileHqDownReachesHqAtNextSync()
    {
        using (Hq tHq = new Hq())
        {
            // A Data Source where the test expects no server. IsConnectServer is then false, and
            // the sale is kept locally with upload_flag '0'.
            StartPos("Data Source=127.0.0.1,1;Initial Catalog=hq;User ID=sa;Password=sa;Connect Timeout=1");
            // Seeding is needed because no download fills the item DB while HQ cannot be reached.
            PosTestEnv.SeedBasics();
            Assert.False(DBManage.IsConnectServer);
            string tFlowNo = SellAndPay("1002");
            Assert.Equal(1L, LocalCount(false, "select count(*) from saleflow where flow_no = @p0 and upload_flag = '0'", tFlowNo));
            Assert.Equal(0L, tHq.Count("select count(*) from saleflow"));

            //总部恢复：改配置的连接后同步
            ConfigUtil._CONN = tHq.Conn;
            // After the connection string changes, InitServerDal rebuilds the HQ access so the
            // sync uses the running server.
            DBManage.InitServerDal();
            SyncAtStart();
            Assert.Equal(1L, tHq.Count("select count(*) from saleflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo)));
            Assert.Equal("面包", tHq.Dao.GetObjValue("select item_name from saleflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo)));
            Assert.Equal(1L, tHq.Count("select count(*) from payflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo)));
            Assert.Equal(1L, tHq.Count("select count(*) from cashier_payflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo)));
            Assert.Equal(0L, LocalCount(false, "select count(*) from saleflow where upload_flag = '0'"));

            //下一笔销售的上传不重复上传已上传的
            string tFlowNo2 = SellAndPay("10001");
            Assert.Equal(1L, tHq.Count("select count(*) from saleflow where flow_no = @flow_no", new SqlParameter("@flow_no", tFlowNo2)));
            // Two rows in total prove the first sale was not sent again with the second.
            Assert.Equal(2L, tHq.Count("select count(*) from saleflow"));
            Assert.Equal(2L, tHq.Count("select count(*) from payflow"));
        }
    }

    [Fact]
    public void HqGoingDownIsNoticed()
    {
        using (Hq tHq = new Hq())
        {
            // A shorter connect timeout lets the probe after the kill fail faster.
            StartPos(tHq.Conn.Replace("Connect Timeout=10", "Connect Timeout=2"));
            Assert.True(DBManage.IsConnectServer);
            tHq.Server.Kill();
            tHq.Server.WaitForExit(5000);
            Assert.False(DBManage.IsConnectServer);
        }
    }

    [Fact]
    public void StockQueryReadsBranchStockAtHq()
    {
        using (Hq tHq = new Hq())
        {
            StartPos(tHq.Conn);
            // Stock is read at HQ for this branch. An item with no stock row gives 0.
            Assert.Equal(35m, new ItemBLL().GetItemStockQty(PosInit.mBranchNo, "10002"));
            Assert.Equal(0m, new ItemBLL().GetItemStockQty(PosInit.mBranchNo, "99999"));
        }
    }

    [Fact]
    public void ModifiedPasswordReachesHqAndLastsAfterStartSync()
    {
        using (Hq tHq = new Hq())
        {
            StartPos(tHq.Conn);
            SyncAtStart();
            using (FormModifyPwd tForm = new FormModifyPwd("1001"))
            {
                foreach (string tName in new[] { "txtOldPwd", "txtNewPwd", "txtConfirmPwd" })
                {
                    ((TextBox)tForm.Controls.Find(tName, true)[0]).Text = tName == "txtOldPwd" ? "1001" : "2468";
                }
                // The private SavePwd runs with old password 1001 and new and confirm both 2468.
                // It must return true.
                Assert.True((bool)typeof(FormModifyPwd).GetMethod("SavePwd", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tForm, null));
            }
            // The new password is written at HQ as well as locally.
            Assert.Equal("2468", tHq.Dao.GetObjValue("select oper_pw from t_operator where oper_id = '1001'"));
            //下次启动的下载不会改回原密码
            SyncAtStart();
            using (FormLogin tForm = new FormLogin())
            {
                Assert.False(tForm.CheckLogin("1001", "1001"));
                Assert.True(tForm.CheckLogin("1001", "2468"));
            }
        }
    }

    [Fact]
    public void WeChatOrderComesDownAndSettlesTheSale()
    {
        using (Hq tHq = new Hq())
        {
            StartPos(tHq.Conn);
            SyncAtStart();
            Assert.Equal(4.5m, Convert.ToDecimal(PosTestEnv.Scalar(true, "select wx_money from t_order_bill_weixin where sheet_no = 'WX0001'")));
            using (SaleTests.TestFormMain tMain = new SaleTests.TestFormMain())
            using (System.Windows.Forms.Timer tDriver = new System.Windows.Forms.Timer { Interval = 200 })
            {
                tMain.InputText = "10002";
                tMain.PressKey(Keys.Enter);
                tMain.InputText = "10001";
                tMain.PressKey(Keys.Enter);
                string tFlowNo = PosUtil.GetFlowNo();
                //微信订单号窗口输入 WX0001；结算窗口应收 6.50 - 线上已付 4.50
                decimal tUnPay = -1;
                int tTicks = 0;
                tDriver.Tick += delegate
                {
                    // The driver enumerates a copy of OpenForms because answering a dialog closes
                    // forms during the loop.
                    foreach (Form tForm in new System.Collections.ArrayList(Application.OpenForms))
                    {
                        if (!tForm.Visible)
                        {
                            continue;
                        }
                        // tTicks counts visible forms over all ticks. After 150, every visible
                        // form is cancelled so a stuck dialog cannot hold the test. At 200 ms per
                        // tick with one form open, that is about 30 s.
                        if (++tTicks > 150)
                        {
                            //失败时不挂住测试
                            tForm.DialogResult = DialogResult.Cancel;
                        }
                        else if (tForm is FormGetDepositSheetNo)
                        {
                            tForm.Controls.Find("txtSheetNo", true)[0].Text = "WX0001";
                            // Enters the order number and runs the private key handler as if Enter
                            // were pressed in the box.
                            tForm.GetType().GetMethod("SheetNoKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tForm, new object[] { tForm, new KeyEventArgs(Keys.Enter) });
                        }
                        else if (tForm is FormCheckOut && tUnPay < 0)
                        {
                            // The tUnPay < 0 guard makes the driver pay only once, even if the
                            // checkout form is seen on later ticks.
                            tUnPay = ((FormCheckOut)tForm).UnPayAmt;
                            ((FormCheckOut)tForm).DoPay(FormCheckOut.COIN_RMB, tUnPay);
                        }
                    }
                };
                tDriver.Start();
                tMain.DoFunction("DoSettlementOnline");
                // 6.50 for the two items minus 4.50 paid online leaves 2.
                Assert.Equal(2m, tUnPay);
                // Each of the two items is one saleflow row under the same flow number.
                Assert.Equal(2L, LocalCount(false, "select count(*) from saleflow where flow_no = @p0", tFlowNo));
                // Settling the order sets its status to 1, both in the local item DB and at HQ.
                Assert.Equal(1L, LocalCount(true, "select count(*) from t_order_bill_weixin where sheet_no = 'WX0001' and status = 1"));
                Assert.Equal(1L, tHq.Count("select count(*) from t_order_bill_weixin where sheet_no = 'WX0001' and status = 1"));
                Assert.Contains("微信订单:WX0001", File.ReadAllText(Path.Combine(PosTestEnv.Dir, "Device", "printer.txt"), System.Text.Encoding.GetEncoding("GB2312")));
            }
        }
    }

    [Fact]
    public void UploadGivesTheCountsOfCashierAndLogRows()
    {
        using (Hq tHq = new Hq())
        {
            StartPos("Data Source=127.0.0.1,1;Initial Catalog=hq;User ID=sa;Password=sa;Connect Timeout=1");
            PosTestEnv.SeedBasics();
            SellAndPay("1002");
            // The sale was made while HQ was down, so its log rows are still pending and their
            // count is known before the upload.
            long tLogs = LocalCount(false, "select count(*) from operator_log where upload_flag = '0'");
            ConfigUtil._CONN = tHq.Conn;
            DBManage.InitServerDal();
            //FormDataSync 显示的是各表 UploadData 后的 Result.RowCount
            DataUploadBLL tUpload = new DataUploadBLL(DBManage.GetLocalSaleHelperStr());
            DataUploadParm tCashier = new DataUploadParm { TableName = DataUploadBLL.TABLE_CASHIER };
            DataUploadParm tLog = new DataUploadParm { TableName = DataUploadBLL.TABLE_OPERLOG };
            // UploadData returns success and leaves the number of rows it sent in the parameter's
            // Result.
            Assert.True(tUpload.UploadData(tCashier) && tUpload.UploadData(tLog));
            // One checkout gives one cashier payment row.
            Assert.Equal(1, tCashier.Result.RowCount);
            Assert.True(tLogs > 0);
            // Every pending log row is sent in one call, so RowCount equals the count taken before
            // the upload.
            Assert.Equal(tLogs, tLog.Result.RowCount);
        }
    }
}
