/*
 * Reads and writes sale flow rows in the main table t_opr_salflow_m and the detail table
 * T_OPR_SALFLOW_D. Each method that queries creates its own SqlHelper and runs one parameterized
 * scalar query, and the "?"-prefixed parameter names must match the SQL text character for
 * character. SaleFlow_GetInsertSql and SaleFlow_GetInsertParam work as a pair: called with the
 * same aIndex, the statement names exactly the 41 parameters the array supplies, in the same
 * order. SaleFlow_Exists is built on SaleFlow_GetCountOfFlowNo, and several other methods return
 * 0, false, null or an empty string without querying.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    public class SS_SaleFlowDAL
    {
        /// <summary>
        /// Returns 0 for any branch and flow number without querying. SaleFlow_Exists reads this
        /// count, so any change here changes what Exists reports.
        /// </summary>
        public int SaleFlow_GetCountOfFlowNo(string aBranchNo, string aFlowNo)
        {
            int tRet = 0;
            return tRet;
        }

        /// <summary>
        /// True only when the count is above zero. With the count returning 0 as written, every
        /// call gives false.
        /// </summary>
        public bool SaleFlow_Exists(string aBranchNo, string aFlowNo)
        {
            bool tRet = false;
            tRet = (SaleFlow_GetCountOfFlowNo(aBranchNo, aFlowNo) > 0);
            return tRet;
        }

        /// <summary>
        /// Returns the highest FlowNo this POS has written today, or the zero-filled default when
        /// there is none. FlowNo is compared as text, and with the layout described below every
        /// matching row shares the same ten leading characters (POS id and date), so the order
        /// comes from the last four digits. Example: today's rows end in 0003 and 0007, so MAX
        /// picks the one ending in 0007.
        /// </summary>
        public string SaleFlow_GetMaxFlowNoOfToday(string aPosId)
        {
            string tRet = null;
            string tStrSql;
            SqlHelper tSqlHelper = new SqlHelper("");
            // MAX over no matching rows is NULL, and IFNULL swaps in ?DefaultFlowNo so the cast
            // below gets a string. The WHERE text comes from XSqlHelper, with ?SearchText as the
            // LIKE pattern. A FlowNo is the POS id, the date (yyMMdd) and a four-digit number, so
            // aPosId must be four characters long, or it can never equal the slice at position 1.
            tStrSql =
                "SELECT IFNULL(MAX(f.FlowNo), ?DefaultFlowNo) " +  //记录为null时，返回：aPosId + 0000000000
                        XSqlHelper.genSingleParamSqlNVarChar("FROM t_opr_salflow_m as f", "f.FlowNo", "Like", "?SearchText", "C") +
                "   AND SUBSTRING(f.FlowNo, 1, 4) = ?aPosId" +
                " AND SUBSTRING(f.FlowNo, 5, 6) = ?aToday";
            // The default is the POS id followed by ten zeros, so aPosId "0001" gives
            // "00010000000000". ?SearchText is "%", so the LIKE accepts any FlowNo and only the
            // two SUBSTRING tests narrow the rows. The date is TDateTime.Now() in yyMMdd form,
            // six characters to match the six-character slice.
            tRet = (string)tSqlHelper.ExecuteScalar(tStrSql,
                new SqlParameter("?SearchText", "%"),
                new SqlParameter("?DefaultFlowNo", aPosId + "0000000000"),
                new SqlParameter("?aPosId", aPosId),
                new SqlParameter("?aToday", TDateTime.Now().ToString("yyMMdd")));
            return tRet;
        }

        #region GetDetailDataTable

        /// <summary>
        /// Returns null for any flow number, and no detail rows are read.
        /// </summary>
        public DataTable Saleflow_GetDetailDataTable(string aFlowNo)
        {
            DataTable tRet = null;
            return tRet;
        }

        #endregion
        #region GetRetDataTable

        /// <summary>
        /// Returns null for any branch and flow number without querying.
        /// </summary>
        public DataTable SaleFlow_GetRetDataTable(string aBranchNo, string aFlowNo)
        {
            DataTable tRet = null;
            return tRet;
        }

        #endregion

        #region GetReturnNum


        /// <summary>
        /// Returns the total quantity of aItemNo across detail rows whose main row, joined on
        /// sheetNo, has flow number aFlowNo and SheetType '00'. aBranchNo plays no part in the
        /// query, so matching rows from any branch are summed. Example: two matching detail rows
        /// with qty 2 and 3 give 5, and no match gives 0.
        /// </summary>
        public decimal Saleflow_GetItemNum(string aBranchNo, string aFlowNo, string aItemNo)
        {
            decimal tRet;
            string tStrSql;
            SqlHelper tSqlHelper;

            // IFNULL turns the NULL that SUM gives over no rows into 0, so the value handed to
            // Convert.ToDecimal below is always a number.
            tStrSql = "SELECT IFNULL(SUM(qty),0) AS Qty from t_opr_salflow_m m INNER JOIN t_opr_salflow_d d ON m.sheetNo = d.sheetNo " +
                      "WHERE FlowNo = ?aFlowNo AND ItemNo = ?aItemNo AND SheetType = '00'";
            tSqlHelper = new SqlHelper("");
            // Convert.ToDecimal accepts whichever numeric type the provider returns for the SUM,
            // so the decimal result does not depend on the exact column type.
            tRet = Convert.ToDecimal(tSqlHelper.ExecuteScalar(tStrSql,
                        new SqlParameter("?aFlowNo", aFlowNo),
                        new SqlParameter("?aItemNo", aItemNo)));
            return tRet;

        }

        #endregion

        /// <summary>
        /// Returns null for any branch and flow number, and no main-table rows are read.
        /// </summary>
        public DataTable SaleFlow_GetDataTable(string aBranchNo, string aFlowNo)
        {
            DataTable tRet = null;
            return tRet;
        }
        /// <summary>
        /// Also returns null whatever the inputs, the same as SaleFlow_GetDataTable.
        /// </summary>
        public DataTable SaleFlow_GetDataTableMini(string aBranchNo, string aFlowNo)
        {
            DataTable tRet = null;
            return tRet;
        }

        

        #region GetInsertParam
        /// <summary>
        /// Builds the 41 parameters for one SaleFlowInfo row, in the same order as the columns in
        /// SaleFlow_GetInsertSql. A positive aIndex is appended to every name, so aIndex 3 gives
        /// "?BranchNo3" through "?ItemCheckoutBarcode3", which matches SaleFlow_GetInsertSql(3). A
        /// null St or Bt is sent as an empty string, and every other field is passed as it stands.
        /// Adding a column means editing both lists here and both statements in
        /// SaleFlow_GetInsertSql, keeping the names and the order in step.
        /// </summary>
        public SqlParameter[] SaleFlow_GetInsertParam(SaleFlowInfo aModel, int aIndex)
        {
            SqlParameter[] tRet;
            // The test is strictly greater than zero, so 0 and every negative index share the
            // unsuffixed names that match the t_opr_salflow_m statement. A detail row therefore
            // needs an index of 1 or more.
            if (aIndex > 0)
                tRet = new SqlParameter[] { 
                    /*  1 */ new SqlParameter("?BranchNo" + aIndex , aModel.BranchNo),
                    /*  2 */ new SqlParameter("?FlowNo"   + aIndex , aModel.FlowNo),
                    /*  3 */ new SqlParameter("?POSNo"    + aIndex , aModel.POSNo),
                    /*  4 */ new SqlParameter("?WorkDate" + aIndex, aModel.WorkDate),
                    /*  5 */ new SqlParameter("?UserNo"   + aIndex , aModel.UserNo),
                    /*  6 */ new SqlParameter("?SerialNo" + aIndex , aModel.SerialNo),
                    /*  7 */ new SqlParameter("?BarCode"  + aIndex , aModel.BarCode),
                    /*  8 */ new SqlParameter("?ItemNo"   + aIndex , aModel.ItemNo),
                    /*  9 */ new SqlParameter("?ColorNo"  + aIndex , aModel.ColorNo),
                    /* 10 */ new SqlParameter("?SizeNo"  + aIndex , aModel.SizeNo),
                    /* 11 */ new SqlParameter("?St"      + aIndex , (aModel.St == null? "" : aModel.St)),
                    /* 12 */ new SqlParameter("?Bt"      + aIndex , (aModel.Bt == null? "" : aModel.Bt)),
                    /* 13 */ new SqlParameter("?Qty"     + aIndex , aModel.Qty),
                    /* 14 */ new SqlParameter("?Price"   + aIndex , aModel.Price),
                    /* 15 */ new SqlParameter("?Amount"  + aIndex , aModel.Amount),
                    /* 16 */ new SqlParameter("?TaxRate" + aIndex , aModel.TaxRate),
                    /* 17 */ new SqlParameter("?RtlPrice" + aIndex , aModel.RtlPrice),
                    /* 18 */ new SqlParameter("?RtlMoney"   + aIndex , aModel.RtlMoney),
                    /* 19 */ new SqlParameter("?ConsumerMoney" + aIndex , aModel.ConsumerMoney),
                    /* 20 */ new SqlParameter("?ConsumerPrice"   + aIndex , aModel.ConsumerPrice),
                    /* 21 */ new SqlParameter("?ConsumerTime"  + aIndex , aModel.ConsumerTime),
                    /* 22 */ new SqlParameter("?ConsumerCount"  + aIndex , aModel.ConsumerCount),
                    /* 23 */ new SqlParameter("?ConsumerBase"  + aIndex , aModel.ConsumerBase),
                    /* 24 */ new SqlParameter("?SatisfyFlag" + aIndex , aModel.SatisfyFlag),
                    /* 25 */ new SqlParameter("?ConsumerScore"   + aIndex , aModel.ConsumerScore),
                    /* 26 */ new SqlParameter("?BatchNo" + aIndex , aModel.BatchNo),
                    /* 27 */ new SqlParameter("?DisBeforeMoney"  + aIndex , aModel.DisBeforeMoney),
                    /* 28 */ new SqlParameter("?BillDiscMoney"  + aIndex , aModel.BillDiscMoney),
                    /* 29 */ new SqlParameter("?UnDiscountMoney"  + aIndex , aModel.UnDiscountMoney),
                    /* 30 */ new SqlParameter("?DisAfterMoney"   + aIndex , aModel.DisAfterMoney),
                    /* 31 */ new SqlParameter("?RtlAfterMoney"  + aIndex , aModel.RtlAfterMoney),
                    /* 32 */ new SqlParameter("?IsVipPrice"  + aIndex , aModel.IsVipPrice),
                    /* 33 */ new SqlParameter("?HandInputDisc"   + aIndex , aModel.HandInputDisc),
                    /* 34 */ new SqlParameter("?SectionNo"   + aIndex , aModel.SectionNo),
                    /* 35 */ new SqlParameter("?SaleMoney"  + aIndex , aModel.SaleMoney),
                    /* 36 */ new SqlParameter("?TaxedMoney" + aIndex , aModel.TaxedMoney),
                    /* 37 */ new SqlParameter("?SoMoney"  + aIndex, aModel.SoMoney),
                    /* 38 */ new SqlParameter("?CostMoney" + aIndex , aModel.CostMoney),
                    /* 39 */ new SqlParameter("?CostPrice" + aIndex , aModel.CostPrice),
                    /* 40 */ new SqlParameter("?ReceiveNo"  + aIndex , aModel.ReceiveNo),
                    /* 41 */ new SqlParameter("?ItemCheckoutBarcode"  + aIndex , aModel.ItemCheckoutBarcode)
                };
            else
                tRet = new SqlParameter[] { 
                    /*  1 */ new SqlParameter("?BranchNo" , aModel.BranchNo),
                    /*  2 */ new SqlParameter("?FlowNo"   , aModel.FlowNo),
                    /*  3 */ new SqlParameter("?POSNo"    , aModel.POSNo),
                    /*  4 */ new SqlParameter("?WorkDate", aModel.WorkDate),
                    /*  5 */ new SqlParameter("?UserNo"   , aModel.UserNo),
                    /*  6 */ new SqlParameter("?SerialNo" , aModel.SerialNo),
                    /*  7 */ new SqlParameter("?BarCode"  , aModel.BarCode),
                    /*  8 */ new SqlParameter("?ItemNo"   , aModel.ItemNo),
                    /*  9 */ new SqlParameter("?ColorNo"  , aModel.ColorNo),
                    /* 10 */ new SqlParameter("?SizeNo"  , aModel.SizeNo),
                    /* 11 */ new SqlParameter("?St"      , (aModel.St == null? "" : aModel.St)),
                    /* 12 */ new SqlParameter("?Bt"      , (aModel.Bt == null? "" : aModel.Bt)),
                    /* 13 */ new SqlParameter("?Qty"     , aModel.Qty),
                    /* 14 */ new SqlParameter("?Price"   , aModel.Price),
                    /* 15 */ new SqlParameter("?Amount"  , aModel.Amount),
                    /* 16 */ new SqlParameter("?TaxRate" , aModel.TaxRate),
                    /* 17 */ new SqlParameter("?RtlPrice" , aModel.RtlPrice),
                    /* 18 */ new SqlParameter("?RtlMoney"   , aModel.RtlMoney),
                    /* 19 */ new SqlParameter("?ConsumerMoney" , aModel.ConsumerMoney),
                    /* 20 */ new SqlParameter("?ConsumerPrice"   , aModel.ConsumerPrice),
                    /* 21 */ new SqlParameter("?ConsumerTime"  , aModel.ConsumerTime),
                    /* 22 */ new SqlParameter("?ConsumerCount"  , aModel.ConsumerCount),
                    /* 23 */ new SqlParameter("?ConsumerBase"  , aModel.ConsumerBase),
                    /* 24 */ new SqlParameter("?SatisfyFlag" , aModel.SatisfyFlag),
                    /* 25 */ new SqlParameter("?ConsumerScore"   , aModel.ConsumerScore),
                    /* 26 */ new SqlParameter("?BatchNo" , aModel.BatchNo),
                    /* 27 */ new SqlParameter("?DisBeforeMoney"  , aModel.DisBeforeMoney),
                    /* 28 */ new SqlParameter("?BillDiscMoney"  , aModel.BillDiscMoney),
                    /* 29 */ new SqlParameter("?UnDiscountMoney"  , aModel.UnDiscountMoney),
                    /* 30 */ new SqlParameter("?DisAfterMoney"   , aModel.DisAfterMoney),
                    /* 31 */ new SqlParameter("?RtlAfterMoney"  , aModel.RtlAfterMoney),
                    /* 32 */ new SqlParameter("?IsVipPrice"  , aModel.IsVipPrice),
                    /* 33 */ new SqlParameter("?HandInputDisc"   , aModel.HandInputDisc),
                    /* 34 */ new SqlParameter("?SectionNo"   , aModel.SectionNo),
                    /* 35 */ new SqlParameter("?SaleMoney"  , aModel.SaleMoney),
                    /* 36 */ new SqlParameter("?TaxedMoney" , aModel.TaxedMoney),
                    /* 37 */ new SqlParameter("?SoMoney"  , aModel.SoMoney),
                    /* 38 */ new SqlParameter("?CostMoney" , aModel.CostMoney),
                    /* 39 */ new SqlParameter("?CostPrice" , aModel.CostPrice),
                    /* 40 */ new SqlParameter("?ReceiveNo"  , aModel.ReceiveNo),
                    /* 41 */ new SqlParameter("?ItemCheckoutBarcode"  , aModel.ItemCheckoutBarcode)
                };
            // Both branches hold the same 41 values in the same order. Only the names differ, by
            // the suffix.
            return tRet;
        }
        #endregion

        #region GetInsertSql
        /// <summary>
        /// Returns the INSERT text that pairs with SaleFlow_GetInsertParam for the same aIndex.
        /// Each statement ends in ";", so detail statements for indexes 1, 2 and 3 can be joined
        /// into one text whose merged parameter arrays have no name clash. Using the same index
        /// twice in one text would produce two parameters with one name. Example: aIndex 2 yields
        /// "INSERT INTO T_OPR_SALFLOW_D SET BranchNo = ?BranchNo2 ... ,ItemCheckoutBarcode =
        /// ?ItemCheckoutBarcode2;".
        /// </summary>
        public string SaleFlow_GetInsertSql(int aIndex)
        {
            string tRet;
            // A positive aIndex gives an INSERT of one T_OPR_SALFLOW_D row in SET form, using the
            // suffixed names, so several detail rows of one sale can go in one command. Zero or a
            // negative index gives an INSERT into t_opr_salflow_m with unsuffixed names, whose
            // column list and VALUES list must keep the same 41 entries in the same order.
            if (aIndex > 0)
                tRet = "INSERT INTO T_OPR_SALFLOW_D" +
                  " SET  BranchNo        = ?BranchNo" + aIndex +
                  "     ,FlowNo          = ?FlowNo" + aIndex +
                  "     ,POSNo           = ?POSNo" + aIndex + 
                  "     ,WorkDate        = ?WorkDate" + aIndex +
                  "     ,UserNo          = ?UserNo" + aIndex +
                  "     ,SerialNo        = ?SerialNo" + aIndex +
                  "     ,BarCode         = ?BarCode" + aIndex +
                  "     ,ItemNo          = ?ItemNo" + aIndex +
                  "     ,ColorNo         = ?ColorNo" + aIndex +
                  "     ,SizeNo          = ?SizeNo" + aIndex +
                  "     ,St              = ?St" + aIndex +
                  "     ,Bt              = ?Bt" + aIndex +
                  "     ,Qty             = ?Qty" + aIndex +
                  "     ,Price           = ?Price" + aIndex +
                  "     ,Amount          = ?Amount" + aIndex +
                  "     ,TaxRate         = ?TaxRate" + aIndex +
                  "     ,RtlPrice        = ?RtlPrice" + aIndex +
                  "     ,RtlMoney        = ?RtlMoney" + aIndex +
                  "     ,ConsumerMoney   = ?ConsumerMoney" + aIndex +
                  "     ,ConsumerPrice   = ?ConsumerPrice" + aIndex +
                  "     ,ConsumerTime    = ?ConsumerTime" + aIndex +
                  "     ,ConsumerCount   = ?ConsumerCount" + aIndex +
                  "     ,ConsumerBase    = ?ConsumerBase" + aIndex +
                  "     ,SatisfyFlag     = ?SatisfyFlag" + aIndex +
                  "     ,ConsumerScore   = ?ConsumerScore" + aIndex +
                  "     ,BatchNo         = ?BatchNo" + aIndex +
                  "     ,DisBeforeMoney  = ?DisBeforeMoney" + aIndex +
                  "     ,BillDiscMoney   = ?BillDiscMoney" + aIndex +
                  "     ,UnDiscountMoney = ?UnDiscountMoney" + aIndex +
                  "     ,DisAfterMoney   = ?DisAfterMoney" + aIndex +
                  "     ,RtlAfterMoney   = ?RtlAfterMoney" + aIndex +
                  "     ,IsVipPrice      = ?IsVipPrice" + aIndex +
                  "     ,HandInputDisc   = ?HandInputDisc" + aIndex +
                  "     ,SectionNo       = ?SectionNo" + aIndex +
                  "     ,SaleMoney       = ?SaleMoney" + aIndex +
                  "     ,TaxedMoney      = ?TaxedMoney" + aIndex +
                  "     ,SoMoney         = ?SoMoney" + aIndex +
                  "     ,CostMoney       = ?CostMoney" + aIndex +
                  "     ,CostPrice       = ?CostPrice" + aIndex +
                  "     ,ReceiveNo       = ?ReceiveNo" + aIndex +
                  "     ,ItemCheckoutBarcode = ?ItemCheckoutBarcode" + aIndex +
                  ";";
            else
                tRet = 
                  " INSERT INTO  t_opr_salflow_m(" +
                  " BranchNo" +
                  " ,FlowNo" +
                  " ,POSNo" +
                  " ,WorkDate" +
                  " ,UserNo" +
                  " ,SerialNo" +
                  " ,BarCode" +
                  " ,ItemNo" +
                  " ,ColorNo" +
                  " ,SizeNo" +
                  " ,St" +
                  " ,Bt" +
                  " ,Qty" +
                  " ,Price" +
                  " ,Amount" +
                  " ,TaxRate" +
                  " ,RtlPrice" +
                  " ,RtlMoney" +
                  " ,ConsumerMoney" +
                  " ,ConsumerPrice" +
                  " ,ConsumerTime" +
                  " ,ConsumerCount" +
                  " ,ConsumerBase" +
                  " ,SatisfyFlag" +
                  " ,ConsumerScore" +
                  " ,BatchNo" +
                  " ,DisBeforeMoney" +
                  " ,BillDiscMoney" +
                  " ,UnDiscountMoney" +
                  " ,DisAfterMoney" +
                  " ,RtlAfterMoney" +
                  " ,IsVipPrice" +
                  " ,HandInputDisc" +
                  " ,SectionNo" +
                  " ,SaleMoney" +
                  " ,TaxedMoney" +
                  " ,SoMoney" +
                  " ,CostMoney" +
                  " ,CostPrice" +
                  " ,ReceiveNo" +
                  " ,ItemCheckoutBarcode" +
                  " ) VALUES (" +
                  " ?BranchNo" +
                  " ,?FlowNo" +
                  " ,?POSNo" +
                  " ,?WorkDate" +
                  " ,?UserNo" +
                  " ,?SerialNo" +
                  " ,?BarCode" +
                  " ,?ItemNo" +
                  " ,?ColorNo" +
                  " ,?SizeNo" +
                  " ,?St" +
                  " ,?Bt" +
                  " ,?Qty" +
                  " ,?Price" +
                  " ,?Amount" +
                  " ,?TaxRate" +
                  " ,?RtlPrice" +
                  " ,?RtlMoney" +
                  " ,?ConsumerMoney" +
                  " ,?ConsumerPrice" +
                  " ,?ConsumerTime" +
                  " ,?ConsumerCount" +
                  " ,?ConsumerBase" +
                  " ,?SatisfyFlag" +
                  " ,?ConsumerScore" +
                  " ,?BatchNo" +
                  " ,?DisBeforeMoney" +
                  " ,?BillDiscMoney" +
                  " ,?UnDiscountMoney" +
                  " ,?DisAfterMoney" +
                  " ,?RtlAfterMoney" +
                  " ,?IsVipPrice" +
                  " ,?HandInputDisc" +
                  " ,?SectionNo" +
                  " ,?SaleMoney" +
                  " ,?TaxedMoney" +
                  " ,?SoMoney" +
                  " ,?CostMoney" +
                  " ,?CostPrice" +
                  " ,?ReceiveNo" +
                  " ,?ItemCheckoutBarcode" +
                  " );";
            return tRet;
        }
        #endregion

        /// <summary>
        /// Returns the largest FlowNo recorded for aBranchNo across every POS and date. This
        /// differs from SaleFlow_GetMaxFlowNoOfToday, which narrows to one POS id and one day.
        /// </summary>
        public string SaleFlow_GetMaxFlowNo(string aBranchNo)
        {
            string tRet = null;
            string tStrSql;
            SqlHelper tSqlHelper = new SqlHelper("");
            // There is no POS or date filter. Since the POS id leads the text, a FlowNo starting
            // "0002" beats any FlowNo starting "0001" whatever its date, and within one POS id the
            // later date wins before the four-digit number is compared.
            tStrSql = "SELECT MAX(FlowNo) FROM t_opr_salflow_m where branchno = ?aBranchNo";
            // There is no IFNULL default here, so a branch with no rows gives a database NULL
            // rather than a zero-filled number.
            tRet = (string)tSqlHelper.ExecuteScalar(tStrSql,
                new SqlParameter("?aBranchNo", aBranchNo));
            return tRet;
        }

        /// <summary>
        /// Returns an empty string for any list and transaction, including an empty or null list,
        /// and no rows are written.
        /// </summary>
        public string SaleFlow_Save(List<SaleFlowInfo> aListSaleflow, IDbTransaction aTrans)
        {
            string tRet = "";
            return tRet;
        }
        public SS_SaleFlowDAL()
        {
        }
    }
}
