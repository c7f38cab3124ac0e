/*
 * Opens FormZZPos, the touch sale screen, and drives it as a user would: it touches category, item
 * and basket controls found by name, then pays with FormZZCheckout. Results are checked on the
 * bill in SaleBillBLL.mCurSaleBillInfo and on the saved saleflow and payflow rows. Touch raises
 * OnClick through reflection and then pumps the message queue so the screen finishes updating
 * before the next assert. The open price test answers the price dialog through
 * SaleTests.Answering.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J15: the touch sale screen FormZZPos: category and item pages, basket lines (+, -, x), ZZ checkout and save.
/// </summary>
public class ZZSaleTests
{
    /// <summary>
    /// Touches a control as a click does (LHButtonPlus is a PictureBox, it has no PerformClick).
    /// </summary>
    private static void Touch(Control aControl)
    {
        // OnClick is protected on Control, so it is invoked through reflection on any control
        // type.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(aControl, new object[] { EventArgs.Empty });
        // Handlers may post further work, such as redrawing the item page, and DoEvents lets it
        // finish before the caller checks the screen.
        Application.DoEvents();
    }

    private static Control Find(Control aParent, string aName)
    {
        // The search reaches nested controls, and the first match is used; if no control has that
        // name, indexing [0] throws and fails the test.
        return aParent.Controls.Find(aName, true)[0];
    }

    [Fact]
    public void TouchSaleSavesAndSuccessPopupClosesByItself()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.SeedBasics();
        PosTestEnv.Exec(true, "insert into t_itemcls (item_clsno, item_clsname, cls_parent) values ('10', '饮料', '')");
        PosTestEnv.Exec(true, "insert into t_itemcls (item_clsno, item_clsname, cls_parent) values ('20', '面点', '')");
        PosTestEnv.Exec(true, "update t_item set item_clsno = '10' where item_no = '1001'");
        PosTestEnv.Exec(true, "update t_item set item_clsno = '20' where item_no = '1002'");
        AppInfo.strOperId = "1001";
        using (FormZZPos tZZ = new FormZZPos(1))
        {
            tZZ.Show();
            Application.DoEvents();
            Control tCls = Find(tZZ, "flpCls");
            Control tItems = Find(tZZ, "flpItem");
            Control tBasket = Find(tZZ, "flpBasket");
            // One category button is shown for each of the two seeded classes, and the first class
            // ('10', with 1001) is shown at start.
            Assert.Equal(2, tCls.Controls.Count);
            Assert.Equal("1001", tItems.Controls[0].Tag);
            Touch(tCls.Controls[1]);
            Assert.Equal("1002", tItems.Controls[0].Tag);
            Touch(tItems.Controls[0]);
            Touch(tCls.Controls[0]);
            Touch(tItems.Controls[0]);
            Assert.Equal(2, tBasket.Controls.Count);
            //+ + - on the first line (面包), then remove the second (可乐)
            Touch(Find(tBasket.Controls[0], "BtnAdd"));
            Touch(Find(tBasket.Controls[0], "BtnAdd"));
            Touch(Find(tBasket.Controls[0], "BtnSub"));
            // 1 + 1 + 1 − 1 = 2 pieces on the first line.
            Assert.Equal("2", ((LHGoodsItem)tBasket.Controls[0]).Num);
            Touch(Find(tBasket.Controls[1], "BtnClose"));
            Assert.Single(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            // Two pieces of 1002 at 6 each make 12.
            Assert.Equal(12m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_money);

            // The next flow number is read before checkout so it can be compared with the one the
            // sale is saved under.
            string tFlowNo = PosUtil.GetFlowNo();
            using (FormZZCheckout tPay = new FormZZCheckout(tZZ))
            {
                DateTime tStart = DateTime.Now;
                //the success popup counts down and closes itself, then DoPay returns
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 20m));
                // Under 20 seconds shows that the success popup closed by itself, with nothing in
                // the test closing it.
                Assert.True((DateTime.Now - tStart).TotalSeconds < 20);
                Assert.Equal(tFlowNo, tPay.RetFlowNo);
            }
            Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            Assert.Equal(1L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from saleflow where flow_no = @p0", tFlowNo)));
            // 20 paid − 12 owed = 8 change.
            Assert.Equal(8m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select chg_amt from payflow where flow_no = @p0", tFlowNo)));
        }
    }

    [Fact]
    public void TouchSaleAsksThePriceOfAnOpenPriceItem()
    {
        Assert.True(PosTestEnv.Start());
        PosTestEnv.SeedBasics();
        AppInfo.strOperId = "1001";
        using (FormZZPos tZZ = new FormZZPos(1))
        {
            tZZ.Show();
            Application.DoEvents();
            Form tOwner = null;
            //散装 9001 售价为0：像主界面一样输入价格
            tZZ.InputText = "9001";
            // The dialog handler records the owner, types 4.5 and confirms, while ZZ_FunKeyPLU
            // runs and must add one line.
            SaleTests.Answering(f => { tOwner = f.Owner; Find(f, "txtPrice").Text = "4.5"; f.DialogResult = DialogResult.OK; },
                () => Assert.Equal(1, tZZ.SaleBLL.ZZ_FunKeyPLU(true, false)));
            // The price dialog must be owned by the touch screen, not by another form.
            Assert.Same(tZZ, tOwner);
            Assert.Equal(4.5m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_money);
        }
    }
}
