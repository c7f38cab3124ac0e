/*
 * Tests FormLogin against the operators seeded by PosTestEnv.SeedBasics: 1001 with password 1234
 * and 1002 with 5678. AppInfo.strOperId is set only by a successful CheckLogin. FailCount grows
 * for a wrong operator or password but not for an empty operator. A lock-screen form built with an
 * operator id keeps Escape from closing it and accepts only that operator.
 */
using System.Reflection;
using System.Windows.Forms;

using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J2: FormLogin checks the operator and password against the local operator table.
/// </summary>
public class LoginTests
{
    [Fact]
    public void LoginChecksOperatorAndPasswordAndCountsFailures()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.SeedBasics();
        AppInfo.strOperId = "";
        using (FormLogin tForm = new FormLogin())
        {
            // An empty operator is rejected without counting as a failure; the next two calls
            // bring FailCount to 2.
            Assert.False(tForm.CheckLogin("", "1234"));
            Assert.Equal(0, tForm.FailCount);
            Assert.False(tForm.CheckLogin("9999", "1234"));
            Assert.False(tForm.CheckLogin("1001", "0000"));
            Assert.Equal(2, tForm.FailCount);
            Assert.Equal("", AppInfo.strOperId);
            Assert.True(tForm.CheckLogin("1001", "1234"));
            Assert.Equal("1001", AppInfo.strOperId);
        }
    }

    [Fact]
    public void LockScreenAcceptsOnlyTheLockedOperatorAndEscDoesNotUnlock()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.SeedBasics();
        AppInfo.strOperId = "1001";
        using (FormLogin tForm = new FormLogin("1001"))
        {
            tForm.Show();
            object[] tArgs = { new Message(), Keys.Escape };
            // ProcessCmdKey is called by reflection; it returns true for Escape, so the key counts
            // as handled and the form stays visible.
            Assert.True((bool)typeof(FormLogin).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tForm, tArgs));
            Assert.True(tForm.Visible);
            // A valid login by another operator still fails on a screen locked for 1001.
            Assert.False(tForm.CheckLogin("1002", "5678"));
            Assert.Equal("1001", AppInfo.strOperId);
            Assert.True(tForm.CheckLogin("1001", "1234"));
        }
    }
}
