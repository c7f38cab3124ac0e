/*
 * Drives the cashier commands through the POS classes themselves on a freshly started database:
 * discount, price change, supervisor authorisation, hang and recall, refund by flow number,
 * salesman, non-sales income, ticket-print switch, serial numbers, bill query, handover, and
 * password change. Bill lines are put straight into the shared SaleBillBLL.mCurSaleBillInfo list
 * with the Line helper. Each test starts again with StartPos, because that list and AppInfo are
 * static state shared by every class under test. Dialogs are built but never shown; their private
 * check methods and text boxes are reached by reflection through Call and Field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// The cashier commands (J4, J6-J8, J13) through the program's own classes, on data put into a fresh
/// POS folder; dialogs are driven through their check methods and properties, never ShowDialog.
/// </summary>
public class CommandsTests
{
    /// <summary>
    /// A fresh POS with two items, a cashier without rights (limit 80%), a supervisor with every right,
    /// a salesman and the cash pay way.
    /// </summary>
    private static void StartPos()
    {
        // Start gives a fresh database. The inserts use "insert or replace", so re-running
        // StartPos never fails on duplicate keys.
        Assert.True(PosTestEnv.Start());
        // Item 1001 has min_price 5, which is what stops the price change to 4 further down.
        PosTestEnv.Exec(true, "insert or replace into t_item (item_no, item_name, price, sale_price, min_price, status) values ('1001', '可乐', 10, 10, 5, '1')");
        PosTestEnv.Exec(true, "insert or replace into t_item (item_no, item_name, price, sale_price, min_price, status) values ('1002', '饼干', 20, 20, 0, '1')");
        // The cashier's limit_discount of 80 is the floor for percentage discounts: 90 passes, 70
        // is refused.
        PosTestEnv.Exec(true, "insert or replace into t_operator (oper_id, oper_name, oper_pw, cash_grant, limit_discount) values ('01', '收银员', '111', '00000000000000000000', 80)");
        PosTestEnv.Exec(true, "insert or replace into t_operator (oper_id, oper_name, oper_pw, cash_grant) values ('99', '主管', '999', '11111111111111111111')");
        PosTestEnv.Exec(true, "insert or replace into saleman (sale_man_id, sale_man_name, branch_no) values ('07', '张三', '0001')");
        PosTestEnv.Exec(true, "insert or replace into t_payway (pay_way, pay_name, rate) values ('RMB', '人民币', 1)");
        // The cashier 01 is made the current operator. Saved payments and the handover queries for
        // "01" rely on this.
        AppInfo.strOperId = "01";
        // Ticket printing is switched on, so saves write the receipt file and the switch test
        // starts from true.
        PayBLL.mPrintTicket = true;
    }

    /// <summary>
    /// Builds a line with one price in all three price fields and sale_money = qty × price (2 × 10
    /// = 20). It appends the line to the current bill, then sets flow_id to the new count, making
    /// it the line's 1-based position.
    /// </summary>
    private static SaleFlowInfo Line(string aItemNo, decimal aQty, decimal aPrice)
    {
        SaleFlowInfo tRow = new SaleFlowInfo();
        tRow.item_no = aItemNo;
        tRow.item_name = aItemNo == "1001" ? "可乐" : "饼干";
        tRow.sale_qnty = aQty;
        tRow.sale_price = aPrice;
        tRow.source_price = aPrice;
        tRow.price = aPrice;
        tRow.sale_money = aQty * aPrice;
        SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Add(tRow);
        tRow.flow_id = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count;
        return tRow;
    }

    /// <summary>
    /// Sums sale_money over the current bill. This is the total the discount, recall and handover
    /// checks compare against.
    /// </summary>
    private static decimal Total()
    {
        decimal tTotal = 0;
        SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.ForEach(r => tTotal += r.sale_money);
        return tTotal;
    }

    /// <summary>
    /// A single cash payment at rate 1, so pay_amount and convert_amt are the same figure.
    /// </summary>
    private static List<PayflowInfo> Cash(decimal aAmt)
    {
        return new List<PayflowInfo> { new PayflowInfo { pay_way = "RMB", pay_name = "人民币", coin_no = "RMB", coin_rate = 1, pay_amount = aAmt, convert_amt = aAmt } };
    }

    private static object Call(object aObj, string aMethod, params object[] aArgs)
    {
        // The method is looked up by name alone, public or not. An overloaded name would make
        // GetMethod throw AmbiguousMatchException, and a missing one leads to a
        // NullReferenceException.
        return aObj.GetType().GetMethod(aMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(aObj, aArgs);
    }

    private static T Field<T>(object aObj, string aName)
    {
        // Only non-public instance fields are searched, which is where the dialogs keep their text
        // boxes and labels.
        return (T)aObj.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aObj);
    }

    [Fact]
    public void DiscountAndChangePrice_ChangeAmounts_AndOutOfRangeIsRefused()
    {
        StartPos();
        OperatorInfo tCashier = AppInfo.GetOperator("01");
        // A PayBLL with no main form is enough for DoDiscount, DoChangePrice and SaveData as used
        // in these tests.
        PayBLL tPayBLL = new PayBLL((FormMain)null, null);
        SaleFlowInfo tRow1 = Line("1001", 2, 10);
        Line("1002", 1, 20);

        //单品九折、整单折让5元
        Assert.True(tPayBLL.DoDiscount(tCashier, tRow1, 0, 90));
        // Type 0 is a percentage of the line: 2 × 10 at 90% gives 18.
        Assert.Equal(18m, tRow1.sale_money);
        // Type 1 with no line takes an amount off the whole bill: 18 + 20 = 38, less 5 gives 33.
        Assert.True(tPayBLL.DoDiscount(tCashier, null, 1, 5));
        Assert.Equal(33m, Total());

        //低于操作员最低折扣80%、超出0-100的折扣被拒绝，金额不变
        Assert.False(tPayBLL.DoDiscount(tCashier, null, 0, 70));
        Assert.False(tPayBLL.DoDiscount(tCashier, null, 0, 120));
        // An amount off of 40, more than the 33 total, is refused as well. All three refusals
        // leave the total at 33.
        Assert.False(tPayBLL.DoDiscount(tCashier, null, 1, 40));
        Assert.Equal(33m, Total());

        //调价：新单价，低于最低售价被拒绝
        Assert.True(tPayBLL.DoChangePrice(tRow1, 0, 8));
        Assert.Equal(16m, tRow1.sale_money);
        // 4 is below item 1001's min_price of 5, so the price stays at 8.
        Assert.False(tPayBLL.DoChangePrice(tRow1, 0, 4));
        Assert.Equal(8m, tRow1.sale_price);

        //折扣窗体的输入检查
        using (FormDiscountInput tForm = new FormDiscountInput())
        {
            // 150 is outside 0–100 and fails the form's check. 85 passes and is read back as a
            // type-0 (percentage) discount of 85.
            Field<TextBox>(tForm, "txtValue").Text = "150";
            Assert.False((bool)Call(tForm, "CheckInput"));
            Field<TextBox>(tForm, "txtValue").Text = "85";
            Assert.True((bool)Call(tForm, "CheckInput"));
            Assert.Equal(0, tForm.DiscountType);
            Assert.Equal(85m, tForm.DiscountValue);
        }
    }

    [Fact]
    public void AccessAuth_SupervisorPasswordIsChecked()
    {
        StartPos();
        OperatorInfo tCashier = AppInfo.GetOperator("01");
        // The cashier lacks the whole-bill discount right, which is why this dialog must accept a
        // supervisor instead.
        Assert.False(PosUtil.HasOperAuth(tCashier, OperAuth.AllDiscount));
        using (FormAccessAuth tForm = new FormAccessAuth(OperAuth.AllDiscount))
        {
            Field<TextBox>(tForm, "txtOperId").Text = "99";
            Field<TextBox>(tForm, "txtPassword").Text = "000";
            // The supervisor's id with a wrong password is refused, RetOperator stays null, and
            // the message label is filled in.
            Assert.False((bool)Call(tForm, "CheckOper"));
            Assert.Null(tForm.RetOperator);
            Assert.NotEqual("", Field<Label>(tForm, "labMessage").Text);
            //回车与确定按钮一样先检查密码
            Field<TextBox>(tForm, "txtPassword").Text = "000";
            // The key handler is called directly with Enter. With the wrong password it must not
            // close the dialog with OK.
            Call(tForm, "TxtPasswordKeyDown", tForm, new KeyEventArgs(Keys.Enter));
            Assert.NotEqual(DialogResult.OK, tForm.DialogResult);

            //收银员自己没有该权限
            Field<TextBox>(tForm, "txtOperId").Text = "01";
            Field<TextBox>(tForm, "txtPassword").Text = "111";
            // The cashier's own correct password still fails, because the check also requires the
            // requested right.
            Assert.False((bool)Call(tForm, "CheckOper"));

            Field<TextBox>(tForm, "txtOperId").Text = "99";
            Field<TextBox>(tForm, "txtPassword").Text = "999";
            Assert.True((bool)Call(tForm, "CheckOper"));
            Assert.Equal("99", tForm.RetOperator.oper_id);
            // With a valid supervisor, Enter alone closes the dialog with OK.
            Call(tForm, "TxtPasswordKeyDown", tForm, new KeyEventArgs(Keys.Enter));
            Assert.Equal(DialogResult.OK, tForm.DialogResult);
        }
    }

    [Fact]
    public void HangBill_AppearsInList_AndIsRecalledWhole()
    {
        StartPos();
        SaleBLL tSaleBLL = new SaleBLL((FormMain)null);
        Line("1001", 2, 10);
        Line("1002", 1, 20);
        SaleBillBLL.mCurSaleBillInfo.Sale_Man = "07";
        // A fresh database has no hung bill.
        Assert.False(tSaleBLL.haveHangBill());

        // Hanging stores the bill and clears the current one.
        Assert.True((bool)Call(tSaleBLL, "HangBill"));
        Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
        Assert.True(tSaleBLL.haveHangBill());
        // Only one bill is hung, so the single flow_no in hungbill is its number.
        string tFlowNo = Convert.ToString(PosTestEnv.Scalar(false, "select flow_no from hungbill"));
        using (FormHungOrder tForm = new FormHungOrder())
        {
            // The hung-order list shows one row per hung bill, not one per line.
            Assert.Equal(1, ((System.Data.DataTable)Field<DataGridView>(tForm, "dgvSaleFlow").DataSource).Rows.Count);
        }

        // The salesman is cleared so the recall has to bring "07" back from the stored bill.
        SaleBillBLL.mCurSaleBillInfo.Sale_Man = "";
        // The recall restores both lines in their order (2 × 10 + 1 × 20 = 40) and the salesman.
        // It also removes the hung rows, so the same number cannot be recalled twice.
        Assert.True((bool)Call(tSaleBLL, "RecallHungBill", tFlowNo));
        Assert.Equal(2, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count);
        Assert.Equal("1001", SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].item_no);
        Assert.Equal(40m, Total());
        Assert.Equal("07", SaleBillBLL.mCurSaleBillInfo.Sale_Man);
        Assert.False(tSaleBLL.haveHangBill());
        Assert.Equal(0L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from hungflow")));
        Assert.False((bool)Call(tSaleBLL, "RecallHungBill", tFlowNo));
    }

    [Fact]
    public void Refund_ByFlowNo_IsSaved_AndUnknownOrReturnedIsRefused()
    {
        StartPos();
        SaleBLL tSaleBLL = new SaleBLL((FormMain)null);
        Line("1001", 2, 10);
        Line("1002", 1, 20);
        // SaveData stores the current 40.00 bill with the given payments and returns its new flow
        // number.
        string tFlowNo = new PayBLL((FormMain)null, null).SaveData(Cash(40));
        Assert.NotNull(tFlowNo);

        using (FormRefundFlowNoInput tForm = new FormRefundFlowNoInput())
        {
            // The refund dialog accepts only a flow number that exists in the saved sales.
            Field<TextBox>(tForm, "txtFlowNo").Text = "999999";
            Assert.False(tForm.CheckFlowNo());
            Field<TextBox>(tForm, "txtFlowNo").Text = tFlowNo;
            Assert.True(tForm.CheckFlowNo());
        }
        Assert.False((bool)Call(tSaleBLL, "LoadRefundBill", "999999"));

        //原单商品作为退货行，像销售一样保存
        Assert.True((bool)Call(tSaleBLL, "LoadRefundBill", tFlowNo));
        List<SaleFlowInfo> tRetList = new List<SaleFlowInfo>(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
        Assert.Equal(2, tRetList.Count);
        // Every line loaded from the original sale is marked with sell_way "B".
        Assert.All(tRetList, r => Assert.Equal("B", r.sell_way));
        // The refund bill is saved through the same SaveData as a sale. AddRetRecord then ties the
        // original flow number to the refund's number and lines.
        string tRetFlowNo = new PayBLL((FormMain)null, null).SaveData(Cash(40));
        Assert.NotNull(tRetFlowNo);
        Assert.True(new SaleRetBLL().AddRetRecord(PosInit.mBranchNo, tFlowNo, tRetFlowNo, tRetList));
        Assert.Equal(2L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from saleflow where flow_no = @p0 and sell_way = 'B'", tRetFlowNo)));

        //已退的商品不能再退
        Assert.False((bool)Call(tSaleBLL, "LoadRefundBill", tFlowNo));
        // Once all lines of the original are recorded as returned, loading it again fails and
        // leaves the bill empty.
        Assert.Empty(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
    }

    [Fact]
    public void Salesman_IsCheckedAndKeptOnFollowingLines()
    {
        StartPos();
        using (FormCashierInput tForm = new FormCashierInput())
        {
            Field<TextBox>(tForm, "txtSaleMan").Text = "88";
            // An unknown salesman id is refused and RetSaleMan stays null.
            Assert.False((bool)Call(tForm, "CheckSaleMan"));
            Assert.Null(tForm.RetSaleMan);
            Field<TextBox>(tForm, "txtSaleMan").Text = "07";
            Assert.True((bool)Call(tForm, "CheckSaleMan"));
            Assert.Equal("07", tForm.RetSaleMan.sale_id);
            Assert.Equal("张三", tForm.RetSaleMan.sale_name);
            SaleBillBLL.mCurSaleBillInfo.Sale_Man = tForm.RetSaleMan.sale_id;
        }
        SaleBLL tSaleBLL = new SaleBLL((FormMain)null);
        // AddItemByCode returns 1 for each item it finds and adds. Each new line takes the bill's
        // Sale_Man, so both carry "07".
        Assert.Equal(1, (int)Call(tSaleBLL, "AddItemByCode", "1001"));
        Assert.Equal(1, (int)Call(tSaleBLL, "AddItemByCode", "1002"));
        Assert.All(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow, r => Assert.Equal("07", r.sale_man));
    }

    [Fact]
    public void CheckAccount_NetOfChangeLessRefunds_FromLastHandover()
    {
        StartPos();
        PayBLL tPayBLL = new PayBLL((FormMain)null, null);
        //现金付100找零41.10、银行卡5.00、退货27.30
        Line("1001", 1, 58.9m);
        // NewPayFlow is given 100 tendered against 58.90 due. The handover total then counts only
        // the 58.90 kept, not the tender.
        tPayBLL.SaveData(new List<PayflowInfo> { PayBLL.NewPayFlow(new PayWayInfo { pay_way = "RMB", pay_name = "人民币", rate = 1 }, 100, 58.9m) });
        Line("1002", 1, 5);
        tPayBLL.SaveData(new List<PayflowInfo> { PayBLL.NewPayFlow(new PayWayInfo { pay_way = "CARD", pay_name = "银行卡", rate = 1 }, 5, 5) });
        // Setting sell_way to "B" after adding makes this line a return, so its 27.30 is
        // subtracted: 58.90 + 5.00 − 27.30 = 36.60.
        Line("1001", 1, 27.3m).sell_way = "B";
        tPayBLL.SaveData(Cash(27.3m));

        //对账如 DoCheckAccount：上次交班到最后一笔付款；交班后下次只含新的付款
        PayFlowBLL tPayFlowBLL = new PayFlowBLL();
        // A handover covers payments from the last handover up to the cashier's last payment on
        // this POS, printed 32 characters wide. ChangeAccount records the handover, which moves
        // the next start forward. The lambda returns the total line.
        Func<string> tHandOver = () =>
        {
            DateTime tStart = tPayFlowBLL.GetLastAccountTime(PosInit.mBranchNo, PosInit.mPosId, "01");
            DateTime tEnd = tPayFlowBLL.GetLastTimeOfPos(PosInit.mBranchNo, PosInit.mPosId, "01");
            List<string> tLines = tPayFlowBLL.GetAccountReport(PosInit.mBranchNo, "", PosInit.mPosId, "01", "收银员", tStart, tEnd, 32, "");
            Assert.True(tPayFlowBLL.ChangeAccount(PosInit.mBranchNo, "01", PosInit.mPosId, tStart, tEnd, 0));
            return tLines.Find(l => l.StartsWith("合计"));
        };
        Assert.EndsWith(" 36.60", tHandOver());
        Line("1002", 1, 10);
        tPayBLL.SaveData(Cash(10));
        // After the handover only the new 10.00 payment falls inside the next range.
        Assert.EndsWith(" 10.00", tHandOver());
    }

    [Fact]
    public void CheckAccount_HandoverSavesCashLessRefunds_ReportShowsBranchName()
    {
        StartPos();
        // Operator 99 becomes current. The branch row is inserted before InitSystem so the branch
        // name is loaded at start-up.
        AppInfo.strOperId = "99";
        //从总部下载的机构，启动时读入
        PosTestEnv.Exec(true, "insert into t_branch (branch_no, branch_name) values ('0001', '总店')");
        int tOpeType;
        Assert.True(PosInit.InitSystem(false, out tOpeType));
        PayBLL tPayBLL = new PayBLL((FormMain)null, null);
        //现金付50找零14.40（收35.60），现金退货17.30：交班现金18.30
        Line("1001", 1, 35.6m);
        tPayBLL.SaveData(new List<PayflowInfo> { PayBLL.NewPayFlow(new PayWayInfo { pay_way = "RMB", pay_name = "人民币", rate = 1 }, 50, 35.6m) });
        Line("1002", 1, 17.3m).sell_way = "B";
        // The return is paid back in cash, so the cash handed over is 35.60 − 17.30 = 18.30.
        tPayBLL.SaveData(Cash(17.3m));
        // Answering answers the confirmation with Yes, which lets DoCheckAccount print the report
        // and save the handover.
        SaleTests.Answering(f => f.DialogResult = DialogResult.Yes, () => Assert.True(new SaleBLL((FormMain)null).DoCheckAccount()));
        Assert.Equal(18.30m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select sale_amt from pos_account")));
        // The printed report gives the branch number with the name loaded by InitSystem.
        Assert.Contains("机构: 0001 总店", File.ReadAllText(Path.Combine(PosTestEnv.Dir, "Device", "printer.txt"), System.Text.Encoding.GetEncoding("GB2312")));
    }

    [Fact]
    public void NotSalesIncome_NextSaleTakesANewFlowNo()
    {
        StartPos();
        // Non-sales income takes a flow number of its own, so the sale saved after it must receive
        // a different one.
        string tIncomeNo = (string)Call(new SaleBLL((FormMain)null), "SaveNotSalesIncome", 50m);
        Line("1001", 1, 10);
        Assert.NotEqual(tIncomeNo, new PayBLL((FormMain)null, null).SaveData(Cash(10)));
    }

    [Fact]
    public void OtherCommands_QueryPasswordPrintSerialIncomeAccount()
    {
        StartPos();
        SaleBLL tSaleBLL = new SaleBLL((FormMain)null);

        //打印开关
        Assert.True(tSaleBLL.DoSwitchTicketPrint());
        Assert.False(PayBLL.mPrintTicket);
        Assert.True(tSaleBLL.DoSwitchTicketPrint());
        Assert.True(PayBLL.mPrintTicket);

        //商品查询
        Assert.Equal("可乐", ((SaleFlowInfo)Call(tSaleBLL, "FindItem", "1001")).item_name);
        // An unknown item code gives null, not an empty line.
        Assert.Null(Call(tSaleBLL, "FindItem", "none"));

        //序列号：不能为空、本单不能重复
        SaleFlowInfo tRow1 = Line("1001", 1, 10);
        SaleFlowInfo tRow2 = Line("1002", 1, 20);
        // An empty serial number is refused. A serial already on another line of the same bill is
        // refused, and row1 keeps "SN001".
        Assert.False((bool)Call(tSaleBLL, "SetSerialsNo", tRow1, ""));
        Assert.True((bool)Call(tSaleBLL, "SetSerialsNo", tRow1, "SN001"));
        Assert.False((bool)Call(tSaleBLL, "SetSerialsNo", tRow2, "SN001"));
        Assert.Equal("SN001", tRow1.serials_no);

        //单据查询
        string tFlowNo = new PayBLL((FormMain)null, null).SaveData(Cash(30));
        Assert.Contains("可乐", (string)Call(tSaleBLL, "GetSaleBillText", tFlowNo));
        // The bill query gives null for a flow number that was never saved.
        Assert.Null(Call(tSaleBLL, "GetSaleBillText", "999999"));

        //非销售收款：只有付款流水
        string tIncomeNo = (string)Call(tSaleBLL, "SaveNotSalesIncome", 50m);
        Assert.NotNull(tIncomeNo);
        Assert.Equal(0L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from saleflow where flow_no = @p0", tIncomeNo)));
        Assert.Equal(50m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select sum(pay_amount) from payflow where flow_no = @p0", tIncomeNo)));

        //对账：本收银员的收款合计，交班后记入 pos_account
        PayFlowBLL tPayFlowBLL = new PayFlowBLL();
        DateTime tStart = tPayFlowBLL.GetLastAccountTime(PosInit.mBranchNo, PosInit.mPosId, "01");
        DateTime tEnd = tPayFlowBLL.GetLastTimeOfPos(PosInit.mBranchNo, PosInit.mPosId, "01");
        List<string> tLines = tPayFlowBLL.GetAccountReport(PosInit.mBranchNo, "", PosInit.mPosId, "01", "收银员", tStart, tEnd, 32, "");
        Assert.NotNull(tLines);
        // The cashier's total is the 30 sale plus the 50 income, which is 80.00. ChangeAccount
        // with that amount writes one pos_account row for cashier 01.
        Assert.Contains(tLines, l => l.StartsWith("合计") && l.EndsWith("80.00"));
        Assert.True(tPayFlowBLL.ChangeAccount(PosInit.mBranchNo, "01", PosInit.mPosId, tStart, tEnd, 80m));
        Assert.Equal(1L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from pos_account where cashier_id = '01'")));

        //修改密码：原密码错误被拒绝；总部未连接时不能修改
        using (FormModifyPwd tForm = new FormModifyPwd("01"))
        {
            Field<TextBox>(tForm, "txtOldPwd").Text = "000";
            Field<TextBox>(tForm, "txtNewPwd").Text = "222";
            Field<TextBox>(tForm, "txtConfirmPwd").Text = "222";
            // In turn: wrong old password, then new and confirm differing, then a correct request.
            // The last fails as well, and the stored password stays "111".
            Assert.False((bool)Call(tForm, "SavePwd"));
            Field<TextBox>(tForm, "txtOldPwd").Text = "111";
            Field<TextBox>(tForm, "txtConfirmPwd").Text = "333";
            Assert.False((bool)Call(tForm, "SavePwd"));
            Field<TextBox>(tForm, "txtConfirmPwd").Text = "222";
            Assert.False((bool)Call(tForm, "SavePwd"));
        }
        Assert.Equal("111", AppInfo.GetOperator("01").oper_pw);
    }
}
