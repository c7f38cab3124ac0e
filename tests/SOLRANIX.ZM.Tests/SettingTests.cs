/*
 * Tests the settings screen over the local t_system table and checks that InitSystem reads back
 * what it saves. TestFormSetting exposes the save and restore-default Click handlers and finds a
 * value box by the text of its label. Restart re-runs InitSystem and returns the PrintTitle value
 * SystemParam holds afterwards. A separate test checks the SysSetting right for two seeded
 * operators.
 */
using System;
using System.Windows.Forms;

using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.POS;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.SysParam;
using Xunit;

/// <summary>
/// J14: the settings screen (005 FormSetting) over the local system table that PosInit reads at start.
/// </summary>
public class SettingTests
{
    /// <summary>
    /// The settings screen with its save and restore-default buttons pressed as their Click handlers run.
    /// </summary>
    public class TestFormSetting : FormSetting
    {
        public void Save()
        {
            btn_Save_Click(btn_Save, EventArgs.Empty);
        }

        public void RestoreDefault()
        {
            btn_Default_Click(btn_Default, EventArgs.Empty);
        }

        /// <summary>
        /// The value box beside the parameter's label.
        /// </summary>
        public Control Box(string aLabel)
        {
            // Labels are named lblControl0, lblControl1 and so on, each paired with the txtControl
            // of the same index. The loop has no upper bound. When no label with the next index
            // exists, Assert.NotEmpty fails, so an unknown label ends the test instead of looping
            // forever.
            for (int i = 0; ; i++)
            {
                Control[] tLabels = Controls.Find("lblControl" + i, true);
                Assert.NotEmpty(tLabels);
                if (tLabels[0].Text == aLabel)
                {
                    return Controls.Find("txtControl" + i, true)[0];
                }
            }
        }
    }

    private static string Restart()
    {
        int tOpeType;
        // InitSystem reloads the system parameters, so its result shows what a real restart would
        // read from t_system.
        Assert.True(PosInit.InitSystem(false, out tOpeType));
        return SystemParam.Instance.GetSystemParams("ParamName", "PrintTitle").ParamValue;
    }

    [Fact]
    public void SavedValueIsReadAtRestartAndDefaultComesBack()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.SeedBasics();
        // An empty branch_no makes this row the default value that every branch sees.
        PosTestEnv.Exec(true, "insert into t_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values ('', 'PrintTitle', '小票抬头', '欢迎光临')");
        Assert.Equal("欢迎光临", Restart());

        using (TestFormSetting tForm = new TestFormSetting())
        {
            //本门店没有值时显示默认值
            Assert.Equal("欢迎光临", tForm.Box("小票抬头").Text);
            tForm.Box("小票抬头").Text = "本店欢迎您";
            // Saving stores the value for this branch. Restart then returns it in place of the
            // default.
            tForm.Save();
        }
        Assert.Equal("本店欢迎您", Restart());

        using (TestFormSetting tForm = new TestFormSetting())
        {
            Assert.Equal("本店欢迎您", tForm.Box("小票抬头").Text);
            // Restore-default only refills the box. The stored value stays until Save runs.
            tForm.RestoreDefault();
            Assert.Equal("欢迎光临", tForm.Box("小票抬头").Text);
            tForm.Save();
        }
        Assert.Equal("欢迎光临", Restart());
    }

    [Fact]
    public void CashierWithoutTheRightIsRefused()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.SeedBasics();
        // Of the seeded operators, 1002 lacks SysSetting and 1001 has it.
        Assert.False(PosUtil.HasOperAuth(AppInfo.GetOperator("1002"), OperAuth.SysSetting));
        Assert.True(PosUtil.HasOperAuth(AppInfo.GetOperator("1001"), OperAuth.SysSetting));
    }
}
