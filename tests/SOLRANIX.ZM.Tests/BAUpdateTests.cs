/*
 * Tests the updater's FormMain on a star-separated argument string: reading single keys from it,
 * checking a three-byte file's MD5 against the hash in the string, and refusing to copy from an
 * empty unzip folder. The test writes the file and creates the folder beside the test assembly,
 * since FormMain looks for them in the base directory.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using BA_Update;
using Xunit;

public class BAUpdateTests
{
    private static string Param(string aMd5)
    {
        // Each field is "*KEY=value". Only the MD5 varies, so the same builder gives both a
        // matching and a non-matching argument. TOTAL_BYTES=3 agrees with the three bytes written
        // below.
        return "*URL=http://127.0.0.1:8765/update.zip*MD5=" + aMd5 + "*TOTAL_BYTES=3*VERSION_NO=_V02*RELEASE_DATE=2024-01-01*EXE_NAME=BA_App.exe";
    }

    [Fact]
    public void ParsesArgumentAndChecksMd5()
    {
        string tZip = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FormMain.UPDATE_FILE_NAME);
        File.WriteAllBytes(tZip, new byte[] { 1, 2, 3 });
        string tMd5;
        using (MD5 tHash = MD5.Create())
        {
            // BitConverter gives upper-case hex pairs joined by dashes, such as "AB-CD". Dropping
            // the dashes and lower-casing gives the plain 32-character digest placed in the
            // argument.
            tMd5 = BitConverter.ToString(tHash.ComputeHash(File.ReadAllBytes(tZip))).Replace("-", "").ToLower();
        }
        using (FormMain tForm = new FormMain(Param(tMd5)))
        {
            Assert.Equal("BA_App.exe", tForm.GetParamFromString(Param(tMd5), "EXE_NAME"));
            Assert.Equal("http://127.0.0.1:8765/update.zip", tForm.GetParamFromString(Param(tMd5), "URL"));
            // A key that does not occur in the string gives null, not an empty string.
            Assert.Null(tForm.GetParamFromString(Param(tMd5), "NONE"));
            // The parameters are read into the form before CheckMD5, which then hashes the file
            // against the MD5 read here.
            tForm.GetUpdateParam();
            Assert.True(tForm.CheckMD5());
        }
        // This digest does not match the three bytes, so the same file must now fail the check.
        using (FormMain tForm = new FormMain(Param("00000000000000000000000000000000")))
        {
            tForm.GetUpdateParam();
            Assert.False(tForm.CheckMD5());
        }
    }

    /// <summary>
    /// 解压目录里既无文件也无子目录（空升级包）时拷贝报失败，不抛异常让升级程序崩溃
    /// </summary>
    [Fact]
    public void CopyOfEmptyPackageFails()
    {
        string tUnzip = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FormMain.UNZIP_FILE_PATH);
        // The folder is created empty. The finally block removes it recursively so the other tests
        // never find it.
        Directory.CreateDirectory(tUnzip);
        try
        {
            using (FormMain tForm = new FormMain(Param("00000000000000000000000000000000")))
            {
                Assert.False(tForm.CopyFile());
            }
        }
        finally
        {
            Directory.Delete(tUnzip, true);
        }
    }
}
