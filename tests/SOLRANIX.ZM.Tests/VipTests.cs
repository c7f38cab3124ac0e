/*
 * Drives member sales through SaleTests.StartSale and FormCheckOut, and checks the results in both
 * the bill held in SaleBillBLL.mCurSaleBillInfo and the database read back with PosTestEnv.Scalar.
 * StartVipSale seeds members, a member price, points rules, a points pay way and a coupon for each
 * test. Add, SwitchVip and Points each wrap one step that the tests repeat. Some steps must come
 * in order: a card is swiped before a sale is paid by points, given as an exchange or given a
 * coupon. A checkout clears the member from the bill, so the second sale in a test swipes the card
 * again.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J9: member card state and prices, points at checkout, paying with points, coupons, points exchange.
/// </summary>
public class VipTests
{
    /// <summary>
    /// Members (V001 valid with 100 points, V002 stopped, V003 expired), a member type, a member price for item 1001,
    /// the points rules (1 point per 1 RMB; exchange at 50 points a piece), the points pay way (100 points = 1 RMB)
    /// and a coupon Q100 (2 RMB off from 5 RMB).
    /// </summary>
    private static SaleTests.TestFormMain StartVipSale()
    {
        // Every test builds on the plain sale setup, so item 1001 sells at 3.5 and item 1002 at 6,
        // as the totals below show.
        SaleTests.TestFormMain tMain = SaleTests.StartSale();
        PosTestEnv.Exec(true, "insert into viptype (type_id, type_name) values ('1', '金卡')");
        PosTestEnv.Exec(true, "insert into vipinfo (card_id, card_no, card_type, vip_name, card_status, branch_no, price_type, acc_num, now_acc_num) values ('V001', 'N001', '1', '张三', '0', '0001', 1, 100, 100)");
        // V002 has card_status '2' where the valid card has '0';
        // UnknownStoppedAndExpiredCardsAreRefused relies on it being refused.
        PosTestEnv.Exec(true, "insert into vipinfo (card_id, card_no, card_type, vip_name, card_status, branch_no, price_type) values ('V002', 'N002', '1', '李四', '2', '0001', 1)");
        // An end date in 2000 puts V003 past its validity whatever day the test runs.
        PosTestEnv.Exec(true, "insert into vipinfo (card_id, card_no, card_type, vip_name, card_status, branch_no, price_type, vip_end_date) values ('V003', 'N003', '1', '王五', '0', '0001', 1, @p0)", new DateTime(2000, 1, 1));
        // Only 1001 gets a member price, so 1002 keeps its normal price of 6 on a member bill.
        PosTestEnv.Exec(true, "update t_item set vip_price = 3 where item_no = '1001'");
        PosTestEnv.Exec(true, "insert into vipset (vip_type, jf_type, vip_item_cls, vip_amt, vip_num, low_amt, high_amt) values ('1', '0', '', 1, 1, 0, 999999)");
        PosTestEnv.Exec(true, "insert into vipset (vip_type, jf_type, vip_item_cls, vip_amt, vip_num, low_amt, high_amt) values ('1', '2', '', 50, 1, 0, 999999)");
        PosTestEnv.Exec(true, "insert into t_payway (pay_way, pay_name, rate) values ('JF', '积分', 100)");
        // The validity window from 2000 to 2099 keeps the coupon date out of the way, so only the
        // 5 RMB threshold and is_use decide whether it applies.
        PosTestEnv.Exec(true, "insert into vipcoupon (plan_no, card_id, flow_code, face_amt, over_amt, begin_date, end_date, is_use) values ('P1', 'V001', 'Q100', 2, 5, @p0, @p1, '0')",
            new DateTime(2000, 1, 1), new DateTime(2099, 12, 31));
        return tMain;
    }

    private static void Add(SaleTests.TestFormMain aMain, string aCode)
    {
        aMain.InputText = aCode;
        // Enter is what adds the typed code as a bill line, and the assert fails the test at once
        // if the code is not accepted.
        Assert.True(aMain.PressKey(Keys.Enter));
    }

    private static bool SwitchVip(SaleTests.TestFormMain aMain, string aCardId)
    {
        aMain.InputText = aCardId;
        // The card id goes through InputText, as a keyed entry does; the result tells whether the
        // card was accepted.
        return aMain.SaleBLL.DoSwitchVipState();
    }

    private static decimal Points(string aCardId)
    {
        // This reads now_acc_num, the running points balance, rather than the points log, so it
        // reflects both earned and spent points.
        return Convert.ToDecimal(PosTestEnv.Scalar(true, "select now_acc_num from vipinfo where card_id = @p0", aCardId));
    }

    [Fact]
    public void MemberCardSwitchesBillToMemberPrices()
    {
        using (SaleTests.TestFormMain tMain = StartVipSale())
        {
            Add(tMain, "1001");
            Assert.Equal(3.5m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_price);
            // Switching reprices the line already on the bill from 3.5 to 3 and empties the input
            // box.
            Assert.True(SwitchVip(tMain, "V001"));
            Assert.Equal("V001", SaleBillBLL.mCurSaleBillInfo.Vip_Code);
            Assert.Equal("", tMain.InputText);
            Assert.Equal(3m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_price);
            //会员状态下加入的商品也按会员价，没有会员价的按售价
            Add(tMain, "1001");
            Add(tMain, "1002");
            Assert.Equal(3m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[1].sale_price);
            // 3 + 3 + 6 = 12: two 1001 lines at member price and one 1002 at its normal price.
            Assert.Equal(12m, SaleTests.Total());
            //再次刷卡不重复按会员价
            Assert.True(SwitchVip(tMain, "V001"));
            // A second swipe of the same card must leave the total at 12, not apply the member
            // price again.
            Assert.Equal(12m, SaleTests.Total());
        }
    }

    [Fact]
    public void UnknownStoppedAndExpiredCardsAreRefused()
    {
        using (SaleTests.TestFormMain tMain = StartVipSale())
        {
            Add(tMain, "1001");
            Assert.False(SwitchVip(tMain, "NOSUCH"));
            Assert.False(SwitchVip(tMain, "V002"));
            Assert.False(SwitchVip(tMain, "V003"));
            Assert.True(string.IsNullOrEmpty(SaleBillBLL.mCurSaleBillInfo.Vip_Code));
            // The total stays at the normal 3.5 because none of the three cards switched the bill.
            Assert.Equal(3.5m, SaleTests.Total());
        }
    }

    [Fact]
    public void CheckoutSavesPointsAndSecondSalePaysWithThem()
    {
        using (SaleTests.TestFormMain tMain = StartVipSale())
        {
            //第一单：9元，积 9 分
            Assert.True(SwitchVip(tMain, "V001"));
            Add(tMain, "1001");
            Add(tMain, "1002");
            string tFlowNo;
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                // 3 (member price of 1001) + 6 = 9 paid with 10 in cash; at 1 point per RMB that
                // earns 9, so the balance goes from 100 to 109.
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 10m));
                tFlowNo = tPay.RetFlowNo;
            }
            Assert.Equal(109m, Points("V001"));
            // The points log holds the earned 9 against the sale's flow number, and
            // GetCardIdByFlowNo finds the card from that same flow.
            Assert.Equal(9m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select sum(acc_num) from vipacclist where flow_no = @p0 and card_id = 'V001'", tFlowNo)));
            Assert.Equal("V001", new SaleBillBLL().GetCardIdByFlowNo(tFlowNo));
            // Checkout ends member mode, which is why the second sale swipes the card again.
            Assert.True(string.IsNullOrEmpty(SaleBillBLL.mCurSaleBillInfo.Vip_Code));

            //第二单：6元，用 109 分付 1.09 元，其余现金
            Assert.True(SwitchVip(tMain, "V001"));
            Add(tMain, "1002");
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                //积分付款窗：逐键输入 109 分，回车折成 1.09 元
                using (FormPayByVipScore tForm = new FormPayByVipScore(new VipBLL().GetModelByCardId("V001"), tPay.UnPayAmt, 0))
                {
                    tForm.Show();
                    Control tScore = tForm.Controls.Find("txtScore", true)[0];
                    // The key handler is private, so it is called through reflection with the text
                    // already updated, as typing would leave it.
                    MethodInfo tKeyUp = typeof(FormPayByVipScore).GetMethod("TxtScoreKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                    tForm.ActiveControl = tScore;
                    foreach (char tDigit in "109")
                    {
                        tScore.Text += tDigit;
                        // Casting a digit char to Keys gives the matching digit key (D1, D0, D9);
                        // the assert checks that digit keys leave focus in the score box.
                        tKeyUp.Invoke(tForm, new object[] { tScore, new KeyEventArgs((Keys)tDigit) });
                        Assert.Same(tScore, tForm.ActiveControl);
                    }
                    // Enter changes the typed 109 points at 100 points per RMB into 1.09 and
                    // closes the form with OK.
                    tKeyUp.Invoke(tForm, new object[] { tScore, new KeyEventArgs(Keys.Enter) });
                    Assert.Equal(DialogResult.OK, tForm.DialogResult);
                    Assert.Equal(1.09m, tForm.ReturnMoney);
                }
                // 1.10 is worth 110 points, more than the 109 held, so it is refused.
                Assert.False(tPay.DoPay(FormCheckOut.PAY_WAY_VIP_SCORE, 1.10m));
                // 1.09 is taken but DoPay still returns false because the bill is not settled: 6 −
                // 1.09 leaves 4.91.
                Assert.False(tPay.DoPay(FormCheckOut.PAY_WAY_VIP_SCORE, 1.09m));
                Assert.Equal(4.91m, tPay.UnPayAmt);
                // With all 109 points spent, even 0.01 (1 point) is refused.
                Assert.False(tPay.DoPay(FormCheckOut.PAY_WAY_VIP_SCORE, 0.01m));
                // 5 in cash covers the remaining 4.91 and completes the sale.
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 5m));
                tFlowNo = tPay.RetFlowNo;
            }
            Assert.Equal(1.09m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select pay_amount from payflow where flow_no = @p0 and pay_way = 'JF'", tFlowNo)));
            // 109 − 109 spent + 6 earned on the 6 bill = 6.
            Assert.Equal(6m, Points("V001"));
        }
    }

    [Fact]
    public void PointsNeedAMember()
    {
        using (SaleTests.TestFormMain tMain = StartVipSale())
        {
            Add(tMain, "1002");
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                // With no card swiped the points pay way is refused and the whole 6 stays unpaid.
                Assert.False(tPay.DoPay(FormCheckOut.PAY_WAY_VIP_SCORE, 1m));
                Assert.Equal(6m, tPay.UnPayAmt);
            }
        }
    }

    [Fact]
    public void CouponDiscountsTheBillAndIsUsedOnce()
    {
        using (SaleTests.TestFormMain tMain = StartVipSale())
        {
            Assert.True(SwitchVip(tMain, "V001"));
            Add(tMain, "1001");
            //未满 5 元不能用
            tMain.InputText = "Q100";
            // The bill is only 3 at this point, below the coupon's 5 threshold.
            Assert.False(tMain.SaleBLL.DoRebate());
            Add(tMain, "1002");
            tMain.InputText = "NOSUCH";
            Assert.False(tMain.SaleBLL.DoRebate());
            tMain.InputText = "Q100";
            // After adding 1002 the bill is 3 + 6 = 9, which reaches 5, and the 2 off brings it to
            // 7.
            Assert.True(tMain.SaleBLL.DoRebate());
            Assert.Equal(7m, SaleTests.Total());
            tMain.InputText = "Q100";
            // The same coupon cannot be applied twice to one bill.
            Assert.False(tMain.SaleBLL.DoRebate());
            string tFlowNo;
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                Assert.Equal(7m, tPay.UnPayAmt);
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 7m));
                tFlowNo = tPay.RetFlowNo;
            }
            // Checkout marks the coupon used and stores the flow number it was used on.
            Assert.Equal("1", PosTestEnv.Scalar(true, "select is_use from vipcoupon where flow_code = 'Q100'"));
            Assert.Equal(tFlowNo, PosTestEnv.Scalar(true, "select flow_no from vipcoupon where flow_code = 'Q100'"));
            // The saved sale lines add up to 7, so the 2 discount is carried into the line amounts
            // and not only into the payment.
            Assert.Equal(7m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select sum(sale_money) from saleflow where flow_no = @p0", tFlowNo)));

            //已用的券不能再用
            Assert.True(SwitchVip(tMain, "V001"));
            Add(tMain, "1002");
            tMain.InputText = "Q100";
            // Once is_use is set, a later bill cannot use the coupon again.
            Assert.False(tMain.SaleBLL.DoRebate());
        }
    }

    [Fact]
    public void PointsExchangeNeedsEnoughPoints()
    {
        using (SaleTests.TestFormMain tMain = StartVipSale())
        {
            Assert.True(SwitchVip(tMain, "V001"));
            Add(tMain, "1002");
            Add(tMain, "1002");
            Add(tMain, "1002");
            // The exchange acts on the row chosen by CurRowIndex.
            tMain.CurRowIndex = 0;
            // Exchanging one piece costs 50 of the 100 points and makes the line free.
            Assert.True(tMain.SaleBLL.DoGift());
            Assert.Equal(0m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_money);
            // A line already exchanged cannot be exchanged again.
            Assert.False(tMain.SaleBLL.DoGift());
            //换购的行不能再改数量（积分按换购时的数量扣）
            Assert.False(tMain.SaleBLL.ZZ_DoSetNum(0, 3));
            tMain.CurRowIndex = 1;
            // The second exchange spends the remaining 50 points.
            Assert.True(tMain.SaleBLL.DoGift());
            tMain.CurRowIndex = 2;
            // With 0 points left the third line is refused and stays at 6, so the bill total is 6.
            Assert.False(tMain.SaleBLL.DoGift());
            Assert.Equal(6m, SaleTests.Total());
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 6m));
            }
            //100 - 100 换购 + 6 积分
            Assert.Equal(6m, Points("V001"));
        }
    }

    [Fact]
    public void ExchangedLineStaysFreeWhenItsPromotionGrows()
    {
        using (SaleTests.TestFormMain tMain = StartVipSale())
        {
            //1002 两件起特价 5 元
            PosTestEnv.Exec(true, "insert into t_plan_master (plan_no, row_id, plan_name, rule_no, rule_condition, rule_result, plu_flag, branch_no, begin_date, end_date, vip_type) values ('P5', 1, 'P5', 'SDTJ', 'SUM(ITEM.QTY)>=2', '', '0', '0001', @p0, @p1, '')",
                DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd"));
            PosTestEnv.Exec(true, "insert into t_plan_detail (plan_no, row_id, plu_type, plu_no, group_no, sale_qnty, sale_price) values ('P5', 1, 'I', '1002', 0, 0, 5)");
            Assert.True(SwitchVip(tMain, "V001"));
            Add(tMain, "1002");
            Add(tMain, "1002");
            tMain.CurRowIndex = 0;
            Assert.True(tMain.SaleBLL.DoGift());
            // The third 1002 lifts the quantity to the promotion's threshold and reprices the
            // lines; the exchanged line must still stay at 0.
            Add(tMain, "1002");
            Assert.Equal(0m, SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[0].sale_money);
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                // The two paid lines at the promotion price of 5 make 10, earning 10 points.
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 10m));
            }
            //100 - 50 换购 + 10 积分
            Assert.Equal(60m, Points("V001"));
        }
    }
}
