/*
 * Starts the scale through PosInit.InitSystem from t_system parameters and then weighs a bill line
 * with DoWeight. The weight becomes the line quantity, and the amount is that quantity times the
 * item price. The DH-PSX test launches a Python script that exposes a pseudo-terminal and prints
 * its path. The test then checks the serial settings and that only one file descriptor is open on
 * that port. The DJ theory sets the weight through an environment variable instead. Each test
 * stops the WeighingDevice singleton in a finally block so the next test starts with no scale
 * running. The last test sends an unopenable port and expects the configuration error code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J16: the scale started by PosInit from the system parameters, DoWeight on a weighed line.
/// The DH-PSX is the stand-in stubs/scale/dhpsx_scale.py on a pseudo-terminal.
/// </summary>
public class WeighingTests
{
    /// <summary>
    /// A file of the repository, found from this source file's place (tests/SOLRANIX.ZM.Tests).
    /// </summary>
    public static string RepoFile(string aPath, [System.Runtime.CompilerServices.CallerFilePath] string aSource = "")
    {
        // The caller path is this source file, so three steps up reach the repository root:
        // tests/SOLRANIX.ZM.Tests/WeighingTests.cs goes to tests/SOLRANIX.ZM.Tests, then tests,
        // then the root.
        return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(aSource))), aPath);
    }

    [Fact]
    public void DoWeightTakesTheDhpsxWeightAsQuantity()
    {
        // A fresh GUID name keeps each run's port link apart from any left by an earlier run.
        string tLink = Path.Combine(Path.GetTempPath(), "dhpsx-" + Guid.NewGuid().ToString("N"));
        using (Process tScale = Process.Start(new ProcessStartInfo("python3", RepoFile("stubs/scale/dhpsx_scale.py") + " --link " + tLink + " --weight 1.234 --interval 0.2") { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            try
            {
                // The first output line of the script is the pseudo-terminal path, and it is
                // compared later with the process's open file descriptors.
                string tPty = tScale.StandardOutput.ReadLine();
                using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
                {
                    foreach (string[] tParam in new[] { new[] { "WeighingDevice", "DH-PSX" }, new[] { "WeighingDevice.SerialPort", tLink },
                        new[] { "WeighingDevice.Speed", "9600" }, new[] { "WeighingDevice.DataBits", "7" },
                        new[] { "WeighingDevice.StopByte", "Two" }, new[] { "WeighingDevice.CheckType", "Even" } })
                    {
                        // An empty branch_no row is written with insert or replace, so the values
                        // overwrite any earlier setting of the same key.
                        PosTestEnv.Exec(true, "insert or replace into t_system (branch_no, sys_var_id, sys_var_value) values ('', @p0, @p1)", tParam[0], tParam[1]);
                    }
                    //总部可连接时 FormStart 初始化两次：秤口只打开一次
                    int tOpeType;
                    // InitSystem is called twice on purpose; the file descriptor check below fails
                    // if the second call opens the port again.
                    Assert.True(PosInit.InitSystem(false, out tOpeType) && PosInit.InitSystem(false, out tOpeType));
                    Assert.True(WeighingDevice.Instance.IsWorking());
                    //秤口按设置的数据位、停止位、校验位打开
                    object tDriver = typeof(WeighingDevice).GetField("mIWeighingDeviceObj", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(WeighingDevice.Instance);
                    SerialPort tPort = (SerialPort)tDriver.GetType().GetField("mSerialPort", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tDriver);
                    Assert.Equal(7, tPort.DataBits);
                    Assert.Equal(StopBits.Two, tPort.StopBits);
                    Assert.Equal(Parity.Even, tPort.Parity);
                    Process tLs = Process.Start(new ProcessStartInfo("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd") { UseShellExecute = false, RedirectStandardOutput = true });
                    // On Linux /proc/<pid>/fd lists this process's open descriptors; exactly one
                    // must point at the pseudo-terminal.
                    Assert.Single(tLs.StandardOutput.ReadToEnd().Split('\n'), l => l.EndsWith(" " + tPty));

                    tMain.InputText = "F1";
                    // F1 is a function key bound to a weighed item, and FunKeyPLU returns 1 once
                    // it adds the line.
                    Assert.Equal(1, tMain.SaleBLL.FunKeyPLU(true, false));
                    tMain.CurRowIndex = 0;
                    // This waits up to 50 × 100 ms = 5 s for a first reading, since the script
                    // sends weights at 0.2 s intervals.
                    for (int i = 0; i < 50 && WeighingDevice.Instance.GetWeight() <= 0; i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.True(tMain.SaleBLL.DoWeight());
                    SaleFlowInfo tRow = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0];
                    Assert.Equal(1.234m, tRow.sale_qnty);
                    // 30.85 / 1.234 = 25, the price of the F1 item; the DJ theory below gives 0.76
                    // × 25 = 19.00.
                    Assert.Equal(30.85m, tRow.sale_money);

                    //非称重商品不能称重
                    tMain.InputText = "1001";
                    tMain.SaleBLL.FunKeyPLU(true, false);
                    tMain.CurRowIndex = 1;
                    // 1001 is not a weighed item, so DoWeight refuses its row.
                    Assert.False(tMain.SaleBLL.DoWeight());

                    //电子秤断开后报告未连接，不取上次的重量
                    tScale.Kill();
                    // This gives the device up to 5 s to notice that the script has exited.
                    for (int i = 0; i < 50 && WeighingDevice.Instance.IsWorking(); i++)
                    {
                        Thread.Sleep(100);
                    }
                    tMain.CurRowIndex = 0;
                    // Once the port is gone, DoWeight must fail instead of reusing the 1.234 read
                    // earlier.
                    Assert.False(tMain.SaleBLL.DoWeight());
                    Assert.False(WeighingDevice.Instance.IsWorking());
                }
            }
            finally
            {
                // The device is a singleton, so it is stopped here to keep the port from staying
                // open into other tests.
                WeighingDevice.Instance.Stop();
                if (!tScale.HasExited)
                {
                    tScale.Kill();
                }
            }
        }
    }

    [Theory]
    [InlineData("DJ-OS2X")]
    [InlineData("DJ-PS1")]
    public void DoWeightTakesTheDjScaleWeightAsQuantity(string aDeviceType)
    {
        //libSensorDll.so / libPS1DLL.so (stubs/scale/scale_dll.c) read SCALE_WEIGHT at each reading
        Environment.SetEnvironmentVariable("SCALE_WEIGHT", "0.760");
        try
        {
            using (SaleTests.TestFormMain tMain = SaleTests.StartSale())
            {
                foreach (string[] tParam in new[] { new[] { "WeighingDevice", aDeviceType }, new[] { "WeighingDevice.SerialPort", "COM1" },
                    new[] { "WeighingDevice.Speed", "9600" }, new[] { "WeighingDevice.DataBits", "8" },
                    new[] { "WeighingDevice.StopByte", "One" }, new[] { "WeighingDevice.CheckType", "None" } })
                {
                    PosTestEnv.Exec(true, "insert or replace into t_system (branch_no, sys_var_id, sys_var_value) values ('', @p0, @p1)", tParam[0], tParam[1]);
                }
                int tOpeType;
                Assert.True(PosInit.InitSystem(false, out tOpeType));
                Assert.True(WeighingDevice.Instance.IsWorking());

                tMain.InputText = "F1";
                Assert.Equal(1, tMain.SaleBLL.FunKeyPLU(true, false));
                tMain.CurRowIndex = 0;
                //DJ-OS2X 首次读数前等待约 2 秒，DJ-PS1 由重量回调送来读数
                for (int i = 0; i < 50 && WeighingDevice.Instance.GetWeight() <= 0; i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(tMain.SaleBLL.DoWeight());
                SaleFlowInfo tRow = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0];
                Assert.Equal(0.76m, tRow.sale_qnty);
                Assert.Equal(19.00m, tRow.sale_money);
            }
        }
        finally
        {
            WeighingDevice.Instance.Stop();
            // Clearing the variable keeps it from leaking into later tests in the same process.
            Environment.SetEnvironmentVariable("SCALE_WEIGHT", null);
        }
    }

    [Fact]
    public void ScaleOnAMissingPortGivesTheDriverError()
    {
        WeighingDevice tDevice = WeighingDevice.Instance;
        // The device is given its own notify handler before configuring, as the start-up path
        // does.
        tDevice.SetEventNotify(tDevice.WeighingEventNofity);
        string tResult = tDevice.SetDeviceParam("DH-PSX", "/nonexistent/scale", 9600, 8, "One", "None");
        // A missing port may be rejected either when the parameters are set or when Start runs;
        // the assert accepts the error from whichever step gives it.
        if (tResult == ErrorCode.SUCCESS)
        {
            tResult = tDevice.Start();
        }
        Assert.Equal(ErrorCode.OF_WEIGHING_DEVICE_ERROR_CONFIG, tResult);
    }
}
