/*
 * Tests promotion plans: each test opens a sale, adds items A, B, C and E to the item DB, and
 * writes a t_plan_master row with Plan and its t_plan_detail rows with Detail. Items are entered
 * through the sale screen, and the bill's total is read after each step. Some rules change the
 * total as soon as items or quantities change. Others act only in Tot through
 * DoMarketingBeforeTOT. Plan dates are set relative to today, so each date case holds on any day
 * the tests run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.POS;
using Xunit;

/// <summary>
/// J12: promotion plans in the item DB applied by the sale screen as items are entered and before the total.
/// Items: A 10 (cls 0101, brand B1), B 20 (0102, B1), C 30 (0201, B2), E 15 (0103, B1).
/// </summary>
public class MarketingTests
{
    private static SaleTests.TestFormMain Start()
    {
        SaleTests.TestFormMain tMain = SaleTests.StartSale();
        // Each entry is code, price, class and brand; the code also serves as the item's
        // sub-number and name.
        foreach (string tItem in new[] { "A,10,0101,B1", "B,20,0102,B1", "C,30,0201,B2", "E,15,0103,B1" })
        {
            string[] tCols = tItem.Split(',');
            PosTestEnv.Exec(true, "insert into t_item (item_no, item_subno, item_name, item_clsno, item_brand, sale_price, price, measure_flag) values (@p0, @p0, @p0, @p1, @p2, @p3, @p3, 0)",
                tCols[0], tCols[2], tCols[3], decimal.Parse(tCols[1]));
        }
        return tMain;
    }

    /// <summary>
    /// A plan valid from today+aBeginDays to today+aEndDays; plu_flag '1' = all items, else t_plan_detail.
    /// </summary>
    private static void Plan(string aPlanNo, string aRule, string aCondition, string aResult, string aPluFlag,
        int aBeginDays = -1, int aEndDays = 0, string aBranchNo = "0001", string aVipType = "")
    {
        // Begin and end dates are written as yyyy-MM-dd strings; aBeginDays -1 with aEndDays 0
        // gives a plan that ends today.
        PosTestEnv.Exec(true, "insert into t_plan_master (plan_no, row_id, plan_name, rule_no, rule_condition, rule_result, plu_flag, branch_no, begin_date, end_date, vip_type) values (@p0, 1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
            aPlanNo, aRule, aCondition, aResult, aPluFlag, aBranchNo,
            DateTime.Today.AddDays(aBeginDays).ToString("yyyy-MM-dd"), DateTime.Today.AddDays(aEndDays).ToString("yyyy-MM-dd"), aVipType);
    }

    private static void Detail(string aPlanNo, string aPluType, string aPluNo, decimal aQty = 0, decimal aPrice = 0, int aGroupNo = 0)
    {
        PosTestEnv.Exec(true, "insert into t_plan_detail (plan_no, row_id, plu_type, plu_no, group_no, sale_qnty, sale_price) values (@p0, 1, @p1, @p2, @p3, @p4, @p5)",
            aPlanNo, aPluType, aPluNo, aGroupNo, aQty, aPrice);
    }

    /// <summary>
    /// Enters item codes as the cashier does and returns the bill's total.
    /// </summary>
    private static decimal Scan(SaleTests.TestFormMain aMain, params string[] aCodes)
    {
        foreach (string tCode in aCodes)
        {
            aMain.InputText = tCode;
            // Every Enter must be accepted, or the test stops here.
            Assert.True(aMain.PressKey(Keys.Enter));
        }
        return SaleTests.Total();
    }

    /// <summary>
    /// Sets the quantity of line aRow (DoInputNum) and returns the bill's total.
    /// </summary>
    private static decimal Qty(SaleTests.TestFormMain aMain, int aRow, decimal aQty)
    {
        // DoInputNum changes the quantity of the line chosen through CurRowIndex.
        aMain.CurRowIndex = aRow;
        aMain.InputText = aQty.ToString();
        Assert.True(aMain.SaleBLL.DoInputNum(false));
        return SaleTests.Total();
    }

    /// <summary>
    /// The promotions before the total (DoSettlement) and the bill's total.
    /// </summary>
    private static decimal Tot(SaleTests.TestFormMain aMain)
    {
        // Applies the promotions that act only before the total, then reads the total.
        Assert.True(aMain.SaleBLL.DoMarketingBeforeTOT(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow));
        return SaleTests.Total();
    }

    /// <summary>
    /// The current bill's lines, used to check plan_no and pref_amt per line.
    /// </summary>
    private static List<SaleFlowInfo> Lines
    {
        get { return SaleBillBLL.mCurSaleBillInfo.List_SaleFlow; }
    }

    [Fact]
    public void MMJS_AllItemsThreePiecesLessTenAtTotal()
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P1", "MMJS", "SUM(ALL.QTY)>=3", "MONEY=10", "1");
            Scan(tMain, "A", "B");
            // Two pieces give A 10 + B 20 = 30, below the 3-piece condition, so there is no
            // discount.
            Assert.Equal(30m, Tot(tMain));
            Scan(tMain, "C");
            // Three pieces give 60 - 10 = 50. A second Tot also gives 50, so the discount is not
            // taken twice.
            Assert.Equal(50m, Tot(tMain));
            Assert.Equal(50m, Tot(tMain));
            Assert.All(Lines, r => Assert.Equal("P1", r.plan_no));
            // The 10 off is spread over the three lines' pref_amt.
            Assert.Equal(10m, Lines[0].pref_amt + Lines[1].pref_amt + Lines[2].pref_amt);
            tMain.CurRowIndex = 2;
            tMain.SaleBLL.DoDelItemFromSaleList();
            // Deleting C leaves two pieces, so the discount is removed and the total is back to
            // 30.
            Assert.Equal(30m, Tot(tMain));
        }
    }

    /// <summary>
    /// Three of A make 30, or 20 with the plan. The plan applies only if today is within its dates,
    /// its branch or t_plan_branch includes 0001, and, for a member plan, the bill's card type
    /// equals vip_type.
    /// </summary>
    [Theory]
    [InlineData(-1, 0, "0001", null, "", null, 20)]      //最后一天
    [InlineData(0, 5, "0001", null, "", null, 20)]       //第一天
    [InlineData(-10, -1, "0001", null, "", null, 30)]    //已过期
    [InlineData(1, 10, "0001", null, "", null, 30)]      //未开始
    [InlineData(-1, 0, "0002", null, "", null, 30)]      //别的门店
    [InlineData(-1, 0, "0002", "0001", "", null, 20)]    //t_plan_branch 含本店
    [InlineData(-1, 0, "0001", null, "V1", null, 30)]    //会员方案, 非会员
    [InlineData(-1, 0, "0001", null, "V1", "V2", 30)]    //会员方案, 别的会员类型
    [InlineData(-1, 0, "0001", null, "V1", "V1", 20)]    //会员方案, 该类型会员
    public void PlansApplyOnlyInTheirDatesBranchesAndVipTypes(int aBeginDays, int aEndDays, string aBranchNo, string aPlanBranch, string aVipType, string aCardType, decimal aTotal)
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P1", "MMJS", "SUM(ALL.QTY)>=3", "MONEY=10", "1", aBeginDays, aEndDays, aBranchNo, aVipType);
            if (aPlanBranch != null)
            {
                PosTestEnv.Exec(true, "insert into t_plan_branch (plan_no, branch_no) values ('P1', @p0)", aPlanBranch);
            }
            if (aCardType != null)
            {
                PosTestEnv.Exec(true, "insert into vipinfo (card_id, card_no, card_type, vip_name, card_status, branch_no, price_type) values ('V9', 'N9', @p0, '会员', '0', '0001', 1)", aCardType);
                // The bill's member code is the card_id of the card inserted above.
                SaleBillBLL.mCurSaleBillInfo.Vip_Code = "V9";
            }
            Scan(tMain, "A");
            Qty(tMain, 0, 3);
            Assert.Equal(aTotal, Tot(tMain));
        }
    }

    /// <summary>
    /// Only A is listed. Nine A make 90, below 100, so 90 + B 20 = 110; ten A make 100, so 100 - 20
    /// + 20 = 100.
    /// </summary>
    [Theory]
    [InlineData(9, 110)]     //A 90 + B 20
    [InlineData(10, 100)]    //A 100 - 20 + B 20
    public void MMJZS_ListedItemsAmountReachedLessTwenty(decimal aQtyA, decimal aTotal)
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P2", "MMJZS", "SUM(ALL.AMT)>=100", "MONEY=20", "0");
            Detail("P2", "I", "A");
            Scan(tMain, "A", "B");
            Qty(tMain, 0, aQtyA);
            Assert.Equal(aTotal, Tot(tMain));
            // B is not in the plan, so its line carries no plan number.
            Assert.Equal("", Lines[1].plan_no ?? "");
        }
    }

    /// <summary>
    /// Class "01" matches A's class 0101 and B's class 0102 but not C's 0201. With two B, 10 + 40 =
    /// 50 reaches 50, so 45 + C 30 = 75.
    /// </summary>
    [Theory]
    [InlineData(1, 60)]      //分类01: 10 + 20
    [InlineData(2, 75)]      //分类01: (10 + 40) * 0.9 + C 30
    public void MMZK_ClassAmountReachedTenPercentOff(decimal aQtyB, decimal aTotal)
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P3", "MMZK", "SUM(ALL.AMT)>=50", "RATE=90", "0");
            Detail("P3", "C", "01");
            Scan(tMain, "A", "B", "C");
            Qty(tMain, 1, aQtyB);
            Assert.Equal(aTotal, Tot(tMain));
        }
    }

    [Fact]
    public void MMXJ_BrandPiecesStepDiscount()
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            // Brand B1 pieces: 2 give 95 %, 3 or more give 90 %.
            Plan("P4", "MMXJ", "", "2=95;3=90", "0");
            Detail("P4", "B", "B1");
            Assert.Equal(10m, Scan(tMain, "A"));
            // A + B = 30 for two B1 pieces, and 30 × 0.95 = 28.5.
            Assert.Equal(28.5m, Scan(tMain, "B"));
            // A second A makes three B1 pieces: 40 × 0.9 = 36.
            Assert.Equal(36m, Scan(tMain, "A"));
            // C is brand B2 and is added at full price: 36 + 30 = 66.
            Assert.Equal(66m, Scan(tMain, "C"));
            tMain.CurRowIndex = 2;
            tMain.SaleBLL.DoDelItemFromSaleList();
            // Deleting the second A leaves two B1 pieces: 28.5 + C 30 = 58.5.
            Assert.Equal(58.5m, SaleTests.Total());
        }
    }

    [Fact]
    public void SDTJ_SpecialPriceFromTwoPieces()
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P5", "SDTJ", "SUM(ITEM.QTY)>=2", "", "0");
            Detail("P5", "I", "A", 0, 8);
            Assert.Equal(10m, Scan(tMain, "A"));
            // From two pieces A sells at 8, so 2 × 8 = 16; going back to one piece restores 10.
            Assert.Equal(16m, Qty(tMain, 0, 2));
            Assert.Equal("P5", Lines[0].plan_no);
            Assert.Equal(10m, Qty(tMain, 0, 1));
        }
    }

    [Fact]
    public void ZJZK_TwoOfTheListedItemsTwentyPercentOff()
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P6", "ZJZK", "SUM(ALL.QTY)>=2", "RATE=80", "0");
            Detail("P6", "I", "A");
            Detail("P6", "I", "B");
            // Only A of the two listed items is present, so A 10 + C 30 = 40 with no discount.
            Assert.Equal(40m, Scan(tMain, "A", "C"));
            // A and B make two listed pieces: (10 + 20) × 0.8 = 24, plus C 30 = 54.
            Assert.Equal(54m, Scan(tMain, "B"));
        }
    }

    [Fact]
    public void ZJTJ_TwoAGiveBAtFive()
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P7", "ZJTJ", "", "", "0");
            Detail("P7", "I", "A", 2, 0);
            Detail("P7", "I", "B", 1, 5);
            // Buying two A gives B for 5. One A and one B get no promotion: 30.
            Assert.Equal(30m, Scan(tMain, "A", "B"));
            // Two A and one B: 20 + 5 = 25.
            Assert.Equal(25m, Qty(tMain, 0, 2));
            // Only one B gets the 5, so two A + 5 + 20 = 45.
            Assert.Equal(45m, Qty(tMain, 1, 2));
            // Back to one A, the offer ends: 10 + 40 = 50.
            Assert.Equal(50m, Qty(tMain, 0, 1));
        }
    }

    [Fact]
    public void OSTJ_CheapestOfThreeInClassFree()
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P8", "OSTJ", "", "QTY=3;RATE=0", "0");
            Detail("P8", "C", "01");
            // Only A and B are in class 01, fewer than three, so the total stays 60.
            Assert.Equal(60m, Scan(tMain, "A", "B", "C"));
            // E (class 0103) makes three in class 01; the cheapest, A 10, becomes free: 75 - 10 =
            // 65.
            Assert.Equal(65m, Scan(tMain, "E"));
        }
    }

    [Fact]
    public void TJZH_GroupsCompleteAtComboPrices()
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P9", "TJZH", "", "", "0");
            Detail("P9", "I", "A", 1, 8, 1);
            Detail("P9", "I", "B", 1, 9, 1);
            Detail("P9", "I", "C", 1, 4, 2);
            // B alone stays at 20. B with C totals 13, which is B's 9 plus C's 4, so the totals
            // show that A or B fills group 1 and C fills group 2.
            Assert.Equal(20m, Scan(tMain, "B"));
            Assert.Equal(13m, Scan(tMain, "C"));
        }
    }

    [Fact]
    public void PromotedSaleIsSavedWithItsPlan()
    {
        using (SaleTests.TestFormMain tMain = Start())
        {
            Plan("P1", "MMJS", "SUM(ALL.QTY)>=3", "MONEY=10", "1");
            Scan(tMain, "A", "B", "C");
            Assert.Equal(50m, Tot(tMain));
            string tFlowNo = PosUtil.GetFlowNo();
            using (FormCheckOut tPay = new FormCheckOut(tMain, false, null, null, null))
            {
                // The checkout starts from the discounted 50, and paying it in cash finishes the
                // sale.
                Assert.Equal(50m, tPay.UnPayAmt);
                Assert.True(tPay.DoPay(FormCheckOut.COIN_RMB, 50m));
            }
            // All three saved lines carry plan P1; their pref_amt adds up to 10 and their
            // sale_money to 50.
            Assert.Equal(3L, Convert.ToInt64(PosTestEnv.Scalar(false, "select count(*) from saleflow where flow_no = @p0 and plan_no = 'P1'", tFlowNo)));
            Assert.Equal(10m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select sum(pref_amt) from saleflow where flow_no = @p0", tFlowNo)));
            Assert.Equal(50m, Convert.ToDecimal(PosTestEnv.Scalar(false, "select sum(sale_money) from saleflow where flow_no = @p0", tFlowNo)));
        }
    }
}
