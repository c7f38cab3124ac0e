/*
 * Builds the text lines of a POS sales receipt (header, column titles, detail rows, card balance
 * row, payment summary, WeChat order record and footer), each returned as its own
 * List<PrintString> for the caller to combine. PrintPaper wraps one PosPrint object and sends
 * nearly every row through PosPrint.GetStringFormat, which lays a left and a right text onto one
 * row and appends it to the list it is given; dividers, empty lines and overflow handling also
 * come from PosPrint. Which rows appear depends on system parameters looked up by group id, on
 * POSSetting.apply and on the UI language, and most labels come from a localized FrmPrint resource
 * table. The file also declares two IReadWriter implementations, one with native bindings to
 * Mwic_32.dll, a reversible character-shift encoding for short strings, the head and pay models
 * read by PrintHeader and PrintPayInfo, and a merger that cuts a line list down to four text lines
 * plus any barcode lines.
 */
using SOLRANIX.ZM.BLL;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Device
{
    public partial class PrintPaper
    {
        /// <summary>
        /// The shared printer helper that every section builder delegates to. It holds the auto
        /// offset, the current alignment and the PrintOutString queue, so changes one method makes
        /// here, such as alignment, are seen by later calls.
        /// </summary>
        private PosPrint posPrint;

        /// <summary>
        /// The printer is stored without a null check, and every method except GetRealString,
        /// GetTextAlign and the simple PrintHeaderDetail overload dereferences it.
        /// </summary>
        public PrintPaper(PosPrint myPrter)
        {
            posPrint = myPrter;
        }

        /// <summary>
        /// Strips alignment markers: if the whole string equals one of the three PosTextAlignment
        /// values (culture-aware, case-sensitive compare), an empty string is returned. Any other
        /// text, including null, is returned unchanged.
        /// </summary>
        public string GetRealString(string strPrint)
        {
            if (string.Compare(strPrint, PosTextAlignment.Center) == 0 ||
                string.Compare(strPrint, PosTextAlignment.Left) == 0 ||
                string.Compare(strPrint, PosTextAlignment.Right) == 0)
            {
                return "";
            }
            return strPrint;
        }

        /// <summary>
        /// Uses the printer's AutoOffset as the spacing between the left and right text. This is
        /// the overload used by almost every row in this class.
        /// </summary>
        public string GetStringFormat(string curString, string addStr, List<PrintString> listStr)
        {
            return GetStringFormat(curString, addStr, listStr, posPrint.AutoOffset);
        }

        /// <summary>
        /// The formatted row is appended to listStr inside PosPrint.GetStringFormat. The extra out
        /// value it produces is discarded here, and the returned row text is only a copy of what
        /// was appended.
        /// </summary>
        public string GetStringFormat(string curString, string addStr, List<PrintString> listStr, int offset)
        {
            string real = "";
            return posPrint.GetStringFormat(curString, addStr, listStr, out real, offset);
        }

        /// <summary>
        /// Maps an alignment marker to a WinForms ContentAlignment. Center gives MiddleCenter and
        /// Right gives MiddleRight; Left, null or any other text falls through to MiddleLeft.
        /// </summary>
        public ContentAlignment GetTextAlign(string strPrint)
        {
            if (string.Compare(strPrint, PosTextAlignment.Center) == 0)
            {
                return ContentAlignment.MiddleCenter;
            }
            if (string.Compare(strPrint, PosTextAlignment.Right) == 0)
            {
                return ContentAlignment.MiddleRight;
            }
            return ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Produces two rows for an immediate-print sale. The first holds quantity, amount still to
        /// collect and salesperson; the second holds the member's points, total amount, card
        /// balances, optional true amount and date. These are followed by a divider, then
        /// PosPrint's handling of rows that are too long.
        /// </summary>
        public List<PrintString> PrintAtOnceSaleRow(IPrintSale item, string strSaleMan)
        {
            BMethod bm = new BMethod();
            SysParamModel paramR18 = Shop.Common.PosPubParam.GetSysParamByGrpid("R18");

            List<PrintString> listStr = new List<PrintString>();
            string strRealLeft = "";
            string strRealRight = "";

            string strLeftString = "";
            string strRightString = "";

            // The paid amount printed here is StillGetAmt, formatted by FormatString.FormatPrice,
            // and not a raw total.
            strLeftString = "商品数量:" + item.sale_qty + "   付款金额:"  + Util.FormatString.FormatPrice(item.StillGetAmt);
            strRightString = "售货员: " + strSaleMan;
            GetStringFormat(strLeftString, strRightString, listStr);

            strLeftString = "";
            strRightString = "";

          

            // Both language branches build the same layout and differ only in the label text. In
            // the non-traditional branch the true-amount label is looked up from the saleWindow
            // resources, while the traditional-Chinese branch uses a literal label.
            if (LanguageHelper.GetLanguage() != LanguageEnum.FanTi)
            {
                // beg_total_amt, beg_first_money, beg_second_money and beg_true_amt are read
                // through .Value, so a null in any of them throws InvalidOperationException. There
                // is no try block here, so the exception reaches the caller. "N" formats with the
                // current culture's group separators and two decimals, e.g. 1234.5 becomes
                // 1,234.50.
                strLeftString = "当前积分:" + item.beg_point.ToString() + "  金额:" + item.beg_total_amt.Value.ToString("N");
                strRightString = "卡余额: " + item.beg_first_money.Value.ToString("N") + " " + item.beg_second_money.Value.ToString("N");

                // The true amount is appended only when it is strictly positive, so zero or
                // negative values leave the balance row shorter.
                if (item.beg_true_amt.Value > 0)
                {
                    string strtmp = LocalizationHelper.GetWindow("saleWindow", "True Amt");
                    strRightString = strRightString + "  "+strtmp+":" + item.beg_true_amt.Value.ToString("N");
                }
                // The card date is appended in ISO order yyyy-MM-dd in both language branches,
                // unlike PrintHeader, which switches to slashes for traditional Chinese.
                if (item.beg_date != null)
                {
                    strRightString = strRightString + "    " + item.beg_date.Value.ToString("yyyy-MM-dd");
                }
            }
            else
            {
                strLeftString = "也前積分:" + item.beg_point.ToString() + "  金額:" + item.beg_total_amt.Value.ToString("N");
                strRightString = "卡余額: " + item.beg_first_money.Value.ToString("N") + " " + item.beg_second_money.Value.ToString("N");

                if (item.beg_true_amt.Value > 0)
                {
                    strRightString = strRightString + "  實收:" + item.beg_true_amt.Value.ToString("N");
                }
                if (item.beg_date != null)
                {
                    strRightString = strRightString + "    " + item.beg_date.Value.ToString("yyyy-MM-dd");
                }
            }

            GetStringFormat(strLeftString, strRightString, listStr);
            // The divider goes in after both rows, and PrintForTooLong runs last so that it works
            // on the finished list.
            posPrint.PrintDivLine(listStr);
            posPrint.PrintForTooLong(listStr);
            return listStr;
        }

        /// <summary>
        /// Renders the sale detail in two full passes: every item's X line first, then every item's
        /// extended long line. For items A and B the order is A-x, B-x, A-long, B-long, not grouped
        /// by item. An empty list gives an empty result, and an element that is not an ISale throws
        /// InvalidCastException at the foreach.
        /// </summary>
        public List<PrintString> PrintDetail(IList listDetail)
        {
            List<PrintString> listStr = new List<PrintString>();

            foreach (ISale sale in listDetail)
            {
                posPrint.PrintXExLine(sale, listStr);
            }

            foreach (ISale sale in listDetail)
            {
                posPrint.PrintExLongLine(sale, listStr);
            }
            return listStr;
        }

        /// <summary>
        /// Builds the column-title block from the "order" section of the localized FrmPrint
        /// resource table. It pairs code/unique code, name/barcode, number/in-price,
        /// state/sale-price and count/amount, then adds a divider.
        /// </summary>
        public List<PrintString> PrintDetailTitle()
        {
            BMethod bm = new BMethod();
            List<PrintString> listStr = new List<PrintString>();
            string curLine = "";
            string realString = "";
            // The database connection is opened before the try block and closed in finally, so it
            // is released even when a resource lookup or cast throws.
            bm.ConnectDB();

            try
            {
                Form frmPrint = new FrmPrint();
                object objPrint = LocalizationHelper.Localization.GetObject("FrmPrint", "FrmPrint", frmPrint);
                // The localized FrmPrint resource object is cast straight to Hashtable. If it is
                // some other type, the cast throws and the method returns whatever rows were
                // already added.
                Hashtable hash = (Hashtable)objPrint;
                PrintInfo info = FrmPrint.GetPrintInfo(hash, "order");
                curLine = GetStringFormat(info.PosLineCode, info.PosUniqueCode, listStr);
                GetStringFormat(info.PosLineName, info.PosLineBarCode, listStr);
                curLine = GetStringFormat(info.PosLineNumber, info.PosLineInPrice, listStr);
                GetStringFormat(info.PosLineState, info.PosLinesSalePrice, listStr);

                // When parameter R2 is "1" the amount column title stands alone. Any other value
                // appends ":" and the Pss label to it, e.g. "Amount:Pss".
                if (Shop.Common.PosPubParam.GetSysParamByGrpid("R2").Param_value == "1")
                {
                    curLine = GetStringFormat(info.PosLineCount, info.PosLineAmount, listStr);
                }
                else
                {
                    curLine = GetStringFormat(info.PosLineCount, info.PosLineAmount + ":" + info.PosLinePss, listStr);
                }
                
                posPrint.PrintDivLine(listStr);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under a fixed tag naming this method. The
                // partly filled list is still returned, so a failure shows up as missing title
                // rows rather than an error.
                BLL.BMethod.WriteLog("POS打印明细标题（PrintDetailTitle）", ex.Message);
            }
            finally
            {
                bm.CloseDB();
            }

            return listStr;
        }
        //打印微信支付宝下单记录
        public List<PrintString> PrintWxOrderInfo(t_order_bill_weixin aWxOrder)
        {
        
            // Prints three rows for a WeChat/Alipay order: WeChat serial with a bill number from
            // GetVipCardNom("Orderno"), WeChat balance with member card, and terminal with pay
            // time. A divider follows. The connection is opened before these BMethod lookups and
            // closed in finally.
            BMethod bm = new BMethod();
            bm.ConnectDB();
            List<PrintString> listStr = new List<PrintString>();
            try
            {
             
                GetStringFormat("微信流水号：  "+aWxOrder.weixin_no, "单号："+bm.GetVipCardNom("Orderno"), listStr);
                GetStringFormat("微信余额: " + aWxOrder.wx_money.ToString(), "会员卡号: "+aWxOrder.vip_no, listStr);
                // paydate goes through Convert.ToDateTime, so a value that cannot be converted
                // throws. The catch below logs it, and the rows added before that point are
                // returned.
                GetStringFormat("终端号: " + aWxOrder.machine_no, "支付时间: " + bm.ConvertToReadDateTime(Convert.ToDateTime(aWxOrder.paydate)), listStr);
                posPrint.PrintDivLine(listStr);
            }
            catch (Exception ex)
            {
                BLL.BMethod.WriteLog("POS打印微信记录（PrintWxOrderInfo）", ex.Message);
            }
            finally
            {
                bm.CloseDB();
            }

            return listStr;
         

        }
        /// <summary>
        /// Builds the footer from the "footer" section of the FrmPrint resource table: footer texts
        /// 1 and 2 share one row and 3 and 4 share a second row. Errors are logged and the partial
        /// list is returned.
        /// </summary>
        public List<PrintString> PrintFooter()
        {
            BMethod bm = new BMethod();
            List<PrintString> listStr = new List<PrintString>();
            string curLine = "";
            string realString = "";
            bm.ConnectDB();
            try
            {
                Form frmPrint = new FrmPrint();
                object objPrint = LocalizationHelper.Localization.GetObject("FrmPrint", "FrmPrint", frmPrint);
                Hashtable hash = (Hashtable)objPrint;

                PrintInfo info = FrmPrint.GetPrintInfo(hash, "footer");
                curLine = GetStringFormat(info.PosPrinterFooter1, info.PosPrinterFooter2, listStr);
                curLine = GetStringFormat(info.PosPrinterFooter3, info.PosPrinterFooter4, listStr);
            }
            catch (Exception ex)
            {
                BLL.BMethod.WriteLog("POS打印页尾（PrintFooter）", ex.Message);
            }
            finally
            {
                bm.CloseDB();
            }

            return listStr;
        }

        /// <summary>
        /// Delegates to PosPrint.PrintEmptyLine for the trailing blank lines, wrapped in a
        /// connection open and close. Unlike the other builders it has no try/finally.
        /// </summary>
        public List<PrintString> PrintFooterEmptyLine()
        {
            BMethod bm = new BMethod();
            List<PrintString> listStr = new List<PrintString>();
            string realString = "";
            bm.ConnectDB();

            posPrint.PrintEmptyLine(listStr);

            bm.CloseDB();
            return listStr;
        }

        /// <summary>
        /// Same pattern as PrintFooterEmptyLine, but for blank lines at the top of the receipt,
        /// using PrintEmptyLineHead.
        /// </summary>
        public List<PrintString> PrintHeadEmptyLine()
        {
            BMethod bm = new BMethod();
            List<PrintString> listStr = new List<PrintString>();
            string realString = "";
            bm.ConnectDB();

            posPrint.PrintEmptyLineHead(listStr);

            bm.CloseDB();
            return listStr;
        }

        /// <summary>
        /// Builds the receipt header. An optional title row comes first, then bill details from
        /// headModel, which follow parameter R13 and POSSetting.apply, and a closing divider is
        /// always added unless an exception occurs first. A null headModel skips all bill detail
        /// rows but keeps the title and the divider.
        /// </summary>
        public List<PrintString> PrintHeader(bool isPrintTitle,t_sys_printer_head headModel)
        {
            BMethod bm = new BMethod();
            List<PrintString> listStr = new List<PrintString>();
            bm.ConnectDB();

            try
            {
                string curLine = "";

                SysParamModel paramR14 = Shop.Common.PosPubParam.GetSysParamByGrpid("R14");//卡余额弹出框
                // The title is printed only when the caller asks for it and parameter R14 is
                // exactly "0". Any other R14 value suppresses it.
                if (isPrintTitle && paramR14.Param_value == "0")
                {
                    Form frmPrint = new FrmPrint();
                    object objPrint = LocalizationHelper.Localization.GetObject("FrmPrint", "FrmPrint", frmPrint);
                    Hashtable hash = (Hashtable)objPrint;

                    PrintInfo info = FrmPrint.GetPrintInfo(hash, "head");

                    // A blank big-font entry goes onto the printer's own PrintOutString queue, not
                    // onto listStr. The effect lasts beyond this method's result list.
                    posPrint.PrintOutString.Add(new t_pos_printer_out { Text = "", BigFont = true });

                    // Titles under 55 bytes (as measured by ComFunc.GetSubSectionByteLength) use
                    // the automatic offset. Longer titles get an explicit offset of 58 minus the
                    // title and date byte lengths. For example, a 56-byte title with a 16-byte
                    // date gives 58 - 56 - 16 = -14.
                    if (ComFunc.GetSubSectionByteLength(info.PosPrinterTitle) < 55)
                    {
                        curLine = GetStringFormat(info.PosPrinterTitle, GetDateNowString(bm), listStr);//销售单TIMSE
                    }
                    else
                    {
                        string strDate = GetDateNowString(bm);
                        int strDateByte = ComFunc.GetSubSectionByteLength(strDate);
                        // The byte length comes from strDate, but the date text actually printed
                        // comes from a second GetDateNowString call on the next line.
                        int offset = 58 - ComFunc.GetSubSectionByteLength(info.PosPrinterTitle) - strDateByte;
                        curLine = GetStringFormat(info.PosPrinterTitle, GetDateNowString(bm),listStr,offset);//销售单TIMSE
                    }
                }

                if (headModel != null)
                {
                    SysParamModel paramR13 = Shop.Common.PosPubParam.GetSysParamByGrpid("R13");
                    

                    // The return-note row is considered only when R13 is "1". In that case flow_no
                    // must be non-empty: Substring(0, 1) throws on an empty or null value, and the
                    // catch below then ends the header early.
                    if (paramR13.Param_value == "1")
                    {
                        // A bill counts as a return when the first character of its flow number
                        // matches the SaleBillType/FtbranchOperation public code.
                        if (string.Compare(bm.GetPubCode("SaleBillType", "FtbranchOperation"), headModel.flow_no.Substring(0, 1)) == 0)
                        {
                            // Centering is set on the shared printer and reset to MiddleLeft
                            // further down once the return-note row is built.
                            posPrint.CurrentAlignment = ContentAlignment.MiddleCenter;
                            FontStyle curStyle = posPrint.CurrentFontStyle;

                            string strtmp = LocalizationHelper.GetWindow("tool_frmStock", "Return Note");
                            // In apply mode the row is a plain space-joined string dated
                            // yyyy-MM-dd, or yyyy/MM/dd for traditional Chinese. Otherwise it is
                            // laid out by GetStringFormat with BMethod's readable date-time.
                            if (POSSetting.apply)
                            {

                                if (LanguageHelper.GetLanguage() != LanguageEnum.FanTi)
                                {
                                    PrintHeaderDetail(listStr, strtmp + ":" + headModel.flow_no, headModel.oper_date.ToString("yyyy-MM-dd"));
                                }
                                else
                                {
                                    PrintHeaderDetail(listStr, strtmp + ":" + headModel.flow_no, headModel.oper_date.ToString("yyyy/MM/dd"));
                                }

                            }
                            else
                            {
                                curLine = GetStringFormat(strtmp + ":" + headModel.flow_no, bm.ConvertToReadDateTime(headModel.oper_date), listStr);
                            }
                        }
                    }
                    

                    // Left alignment is restored here whether or not the return-note row was
                    // printed, so every later row starts left-aligned.
                    posPrint.CurrentAlignment = ContentAlignment.MiddleLeft;
                    // Clears the static BMethodSaleNo.VipOutCardNo each time a header with a
                    // headModel is printed. Any other code reading that static sees an empty value
                    // afterwards.
                    BMethodSaleNo.VipOutCardNo="";

                    #region 如果是零售单里打印 就只有销售小票
                    if (POSSetting.apply)
                    {
                        // R13 = "0" gives the full four-row block with a divider between the
                        // second and third rows. Any other R13 value, not only "1", falls to the
                        // single cashier/date row.
                        if (paramR13.Param_value == "0")
                        {
                            if (LanguageHelper.GetLanguage() != LanguageEnum.FanTi)
                            {
                                // These rows are joined by PrintHeaderDetail with a single space,
                                // so they are not aligned into columns the way GetStringFormat
                                // rows are.
                                PrintHeaderDetail(listStr, "收货员:" + headModel.sale_man, "小票:" + headModel.flow_no);
                                PrintHeaderDetail(listStr, "工号:" + headModel.cashier_no, "VIP: " + headModel.HeadFlagStr);
                                posPrint.PrintDivLine(listStr);
                                PrintHeaderDetail(listStr, "收银员:" + bm.GetLoginUserName(), "日期:" + headModel.oper_date.ToString("yyyy-MM-dd"));
                            }
                            else
                            {
                                PrintHeaderDetail(listStr, "收貨員:" + headModel.sale_man, "小票:" + headModel.flow_no);
                                PrintHeaderDetail(listStr, "工號:" + headModel.cashier_no, "VIP: " + headModel.HeadFlagStr);
                                posPrint.PrintDivLine(listStr);
                                PrintHeaderDetail(listStr, "收銀員:" + bm.GetLoginUserName(), "日期:" + headModel.oper_date.ToString("yyyy/MM/dd"));
                            }
                        }
                        else
                        {
                            if (LanguageHelper.GetLanguage() != LanguageEnum.FanTi)
                            {
                                PrintHeaderDetail(listStr, "收银员:" + bm.GetLoginUserName(), "日期:" + headModel.oper_date.ToString("yyyy-MM-dd"));
                            }
                            else
                            {
                                PrintHeaderDetail(listStr, "收銀員:" + bm.GetLoginUserName(), "日期:" + headModel.oper_date.ToString("yyyy/MM/dd"));
                            }
                        }
                    }
                    #endregion
                    else
                    {
                        // Outside apply mode the labels come from LocalizationHelper.GetString.
                        // R13 = "0" prints branch, work/flow number, cashier/date ("d" format) and
                        // salesman/time ("t" format); any other value prints only cashier/date.
                        if (paramR13.Param_value == "0")
                        {
                            curLine = GetStringFormat(LocalizationHelper.GetString("BillBranchNo") + ":" + headModel.branch_no, LocalizationHelper.GetString("BillBranchName") + ":" + headModel.branch_name, listStr);
                            curLine = GetStringFormat(LocalizationHelper.GetString("BillWorkNo") + ":" + headModel.cashier_no, LocalizationHelper.GetString("BillFlowNo") + ":" + headModel.flow_no, listStr);
                            curLine = GetStringFormat(LocalizationHelper.GetString("BillCashierName") + ":" + headModel.cashier_name, LocalizationHelper.GetString("BillDate") + ":" + bm.ConvertToReadDateTime(headModel.oper_date, "d"), listStr);
                            curLine = GetStringFormat(LocalizationHelper.GetString("BillSaleMan") + ":" + headModel.sale_name, LocalizationHelper.GetString("BillTime") + ":" + bm.ConvertToReadDateTime(headModel.oper_date, "t"), listStr);
                        }
                        else
                        {
                            curLine = GetStringFormat(LocalizationHelper.GetString("BillCashierName") + ":" + headModel.cashier_name, LocalizationHelper.GetString("BillDate") + ":" + bm.ConvertToReadDateTime(headModel.oper_date, "d"), listStr);
                        }
                    }

                }
                // Added even when headModel is null, so the header always ends with a divider
                // unless an exception occurred earlier.
                posPrint.PrintDivLine(listStr);
            }
            catch (Exception ex)
            {
                BLL.BMethod.WriteLog("POS打印页头（PrintHeader）", ex.Message);
            }
            finally
            {
                bm.CloseDB();
            }

            return listStr;
        }

        /// <summary>
        /// Appends leftStr, a single space and rightStr as one PrintString, with no width padding
        /// or alignment. It always returns true.
        /// </summary>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr)
        {
            BMethod bm = new BMethod();
            listPrtStr.Add(new PrintString(leftStr + " " + rightStr));
            return true;
        }
        /// <summary>
        /// Unlike the three-argument overload, this one lays the two texts out through PosPrint
        /// with a caller-given offset.
        /// </summary>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr,int offset)
        {
            BMethod bm = new BMethod();

            string realString = "";
            string strOut = posPrint.GetStringFormat(leftStr, rightStr, listPrtStr, out realString, offset);
            // GetStringFormat already adds the formatted line to listPrtStr; the method returns
            // true regardless.
            return true;
        }

        /// <summary>
        /// Builds the payment summary. `from` chooses the layout: 1 or 4 give the full sale block,
        /// 2 gives a card-payment block, and any other value gives a totals block from fresh
        /// DisRmInfo and SaleInfo objects. The non-point-sale footnote may then follow for every
        /// value of `from`. Errors are logged and the rows built so far are returned.
        /// </summary>
        public List<PrintString> PrintPayInfo(IList listPayFlow,IPrintPay chgItem, t_sys_printer_pay printPay,int from)
        {
            BMethod bm = new BMethod();

            List<PrintString> listStr = new List<PrintString>();
            decimal dGetAmt = 0;
            try
            {
                // All parameter models are fetched once up front. Reading .Param_value later
                // assumes each lookup returned a non-null model; a null one throws and ends the
                // summary through the catch.
                SysParamModel paramR7 = Shop.Common.PosPubParam.GetSysParamByGrpid("R7");
                SysParamModel paramR25 = Shop.Common.PosPubParam.GetSysParamByGrpid("R25");
                SysParamModel paramR28 = Shop.Common.PosPubParam.GetSysParamByGrpid("R28");
                SysParamModel paramR29 = Shop.Common.PosPubParam.GetSysParamByGrpid("R29");
                SysParamModel paramR33 = Shop.Common.PosPubParam.GetSysParamByGrpid("R33");
                SysParamModel paramB59 = Shop.Common.PosPubParam.GetSysParamByGrpid("B59");

                string curLine = "";
                

                Form frmPrint = new FrmPrint();
                object objPrint = LocalizationHelper.Localization.GetObject("FrmPrint", "FrmPrint", frmPrint);
                Hashtable hash = (Hashtable)objPrint;

                PrintInfo info = FrmPrint.GetPrintInfo(hash, "pay");

                if (from == 1 || from ==4)
                {
                    // The item-count and total rows appear only when R7 is "1" and the
                    // registration type is not "3". When dis_amt is non-zero the first total is
                    // labelled as the price before discount, otherwise as the list total.
                    if (paramR7.Param_value == "1")
                    {
                        if (bm.GetRegdType() != "3")
                        {
                            curLine = GetStringFormat(info.PosPayItemCode + "：" + printPay.pos_sale_way.ToString(), FormatString.FormatRmbQty(printPay.total_qty), listStr);

                            if (printPay.dis_amt != 0)
                            {
                                curLine = GetStringFormat(info.PosPriceBeforeDiscount + "：" + FormatString.FormatPrice(printPay.source_amt), info.PosPayItemIpTotal + ":" + FormatString.FormatPrice(printPay.total_amt), listStr);
                            }
                            else
                            {
                                curLine = GetStringFormat(info.PosPayItemLmTotal + "：" + FormatString.FormatPrice(printPay.source_amt), info.PosPayItemIpTotal + ":" + FormatString.FormatPrice(printPay.total_amt), listStr);
                            }

                            // With B59 = "1" the three VIP rows are printed here, inside the
                            // summary. The vip_sale block further down requires B59 not to be "1",
                            // so the same VIP rows are never printed twice.
                            if (paramB59.Param_value == "1")
                            {
                                // The card-number test treats both null and "" as no member card.
                                if (printPay.vip_card_no != "" && printPay.vip_card_no != null)
                                {
                                    curLine = GetStringFormat(info.PosPayVipCardNom + "：" + printPay.vip_card_no, info.PosPayVipName + "：" + printPay.vip_name, listStr);
                                    curLine = GetStringFormat(info.OldPointmessage + "：" + printPay.vip_cur_point.ToString(), info.PosPayVipUseNum + ":" + printPay.vip_use_num.ToString(), listStr);
                                    curLine = GetStringFormat(info.UserdPointmessage + "：" + printPay.vip_remain_point.ToString(), info.PosPayVipEndDate + ":" + printPay.vip_end_date.ToString(), listStr);
                                }
                            }
                        }
                    }



                    // When After01 reports 1 for "ZS01", the pay flow is printed followed by a
                    // divider and three separate rows for cash received, change and big money. The
                    // cash-only row later in apply mode is skipped in that case.
                    if (list.After01("ZS01", listPayFlow) == 1)
                    {
                        curLine = GetStringFormat(posPrint.PrintPayFlow(printPay.dis_amt, listPayFlow, chgItem.pay_amt, false), "", listStr);

                        posPrint.PrintDivLine(listStr);
                        // Math.Round on a decimal with two digits uses banker's rounding, so a
                        // cash plus rmb_ex total of 10.125 prints as 10.12 and 10.135 prints as
                        // 10.14.
                        curLine = GetStringFormat(list.PrintPayFlowStr(Math.Round(chgItem.cash + chgItem.rmb_ex, 2), true, false), "", listStr);
                        curLine = GetStringFormat(list.PrintPayFlowStr(chgItem.chg_amt, true, false), "", listStr);
                        curLine = GetStringFormat(list.PrintPayFlowStr(chgItem.big_money, true, false), "", listStr);

                    }



                    if (paramR7.Param_value == "1")
                    {
                        // With R7 = "1" the pay flow is printed again, with 0 as the pay amount
                        // and the final flag set to true, unlike the ZS01 call above.
                        curLine = GetStringFormat(posPrint.PrintPayFlow(printPay.dis_amt, listPayFlow, 0, true), "", listStr);
                    }

                    // The VIP rows here use LocalizationHelper.GetString labels instead of the
                    // FrmPrint resource fields used in the B59 block.
                    if (printPay.vip_sale == true)
                    {
                        if (paramB59.Param_value != "1")
                        {

                            if (printPay.vip_card_no != "" && printPay.vip_card_no != null)
                            {
                                curLine = GetStringFormat(Util.LocalizationHelper.GetString("PosPayVipCardNom") + ":" + printPay.vip_card_no, Util.LocalizationHelper.GetString("PosPayVipName") + "：" + printPay.vip_name, listStr);
                                curLine = GetStringFormat(Util.LocalizationHelper.GetString("OldPointmessage") + ":" + printPay.vip_cur_point.ToString(), Util.LocalizationHelper.GetString("PosPayVipUseNum") + ":" + printPay.vip_use_num.ToString(), listStr);
                                curLine = GetStringFormat(Util.LocalizationHelper.GetString("UserdPointmessage") + ":" + printPay.vip_remain_point.ToString(), Util.LocalizationHelper.GetString("PosPayVipEndDate") + ":" + printPay.vip_end_date.ToString(), listStr);
                            }
                        }
                    }

                    // R25 = "1" adds the member's address, memo and mobile rows, but only when a
                    // card number is present.
                    if (paramR25.Param_value == "1")
                    {
                        if (printPay.vip_card_no != "" && printPay.vip_card_no != null)
                        {
                            curLine = GetStringFormat(Util.LocalizationHelper.GetString("PosPayVipAddress") + ":" + printPay.vip_address, Util.LocalizationHelper.GetString("PosPayVipMemo") + ":" + printPay.vip_memo, listStr);
                            curLine = GetStringFormat(Util.LocalizationHelper.GetString("PosPayVipMobile") + ":" + printPay.vip_mobile, "", listStr);
                        }
                    }

                    // This block sets dGetAmt, which is the received amount reused in the final
                    // change row. Example with true_amt 100 and pay_amt 30: under R28 with from =
                    // 4 the row shows 130 and 100 and dGetAmt is total_amt. With from = 1 it shows
                    // 100 and 70 and dGetAmt is 30. Without R28 it shows received 30 and pending
                    // 70.
                    if (paramR28.Param_value == "1")
                    {
                        if (from == 4)
                        {
                            dGetAmt = printPay.total_amt;
                            curLine = GetStringFormat(info.PosPayBorrowTotalMoney + ":" + FormatString.FormatPrice(chgItem.true_amt + chgItem.pay_amt), info.PosPayPandingGetTotalMoney + ":" + FormatString.FormatPrice(chgItem.true_amt), listStr);
                        }
                        else
                        {
                            dGetAmt = chgItem.pay_amt;
                            curLine = GetStringFormat(info.PosPayBorrowTotalMoney + ":" + FormatString.FormatPrice(chgItem.true_amt), info.PosPayPandingGetTotalMoney + ":" + FormatString.FormatPrice(chgItem.true_amt - chgItem.pay_amt), listStr);
                        }
                    }
                    else
                    {
                        dGetAmt = chgItem.pay_amt;
                        
                        curLine = GetStringFormat(info.PosPayGetTotalMoney + ":" + FormatString.FormatPrice(chgItem.pay_amt), info.PosPayPandingGetTotalMoney + ":" + FormatString.FormatPrice(chgItem.true_amt - chgItem.pay_amt), listStr);
                    }

                   

                    // A difference row is added only when After01 reports 1 for "ED01" and
                    // deff_amt is non-zero.
                    if (list.After01("ED01",listPayFlow)==1)
                    {
                        if (chgItem.deff_amt != 0)
                        {
                            curLine = GetStringFormat(info.PosPayDegMoney + ":" + FormatString.FormatRmbQty(chgItem.deff_amt), "", listStr);
                        }
                    }   

                    //根据POS控制显示单现金的实收和找零
                    if (POSSetting.apply)
                    {
                        if (list.After01("ZS01",listPayFlow) == 1)
                        {

                        }
                        else
                        {
                        curLine = GetStringFormat(info.PosPayRmbShowName + ":" + FormatString.FormatRmbQty(Math.Round(chgItem.cash + chgItem.rmb_ex, 2)), info.PosPayChgShowName + ":" + FormatString.FormatRmbQty(chgItem.chg_amt), listStr);
                        }
                    }
                    else
                    {
                        // Outside apply mode the cash row needs a positive cash amount. R33 = "1"
                        // pairs it with big money; otherwise it is paired with change only when
                        // udlll_amt is zero, and printed alone when it is not.
                        if (chgItem.cash > 0)
                        {
                            if (paramR33.Param_value == "1")
                            {
                                curLine = GetStringFormat(info.PosPayRmbShowName + ":" + FormatString.FormatRmbQty(Math.Round(chgItem.cash + chgItem.rmb_ex, 2)), info.PosPayBigShowName + ":" + FormatString.FormatRmbQty(chgItem.big_money), listStr);
                            }
                            else
                            {
                                if (chgItem.udlll_amt == 0)
                                {
                                    curLine = GetStringFormat(info.PosPayRmbShowName + ":" + FormatString.FormatRmbQty(Math.Round(chgItem.cash + chgItem.rmb_ex, 2)), info.PosPayChgShowName + ":" + FormatString.FormatRmbQty(chgItem.chg_amt), listStr);
                                }
                                else
                                {
                                    curLine = GetStringFormat(info.PosPayRmbShowName + ":" + FormatString.FormatRmbQty(Math.Round(chgItem.cash + chgItem.rmb_ex, 2)), "", listStr);
                                }
                            }
                        }
                    }
                    posPrint.PrintDivLine(listStr);

                    // The final received/change row appears when deff_amt is non-zero, or when
                    // chg_amt is non-zero and not equal to 9999999. For example, chg_amt 9999999
                    // with deff_amt 0 skips it. A positive big_money replaces change on the right
                    // side of the row.
                    if (chgItem.deff_amt != 0 || (chgItem.chg_amt != 0 && chgItem.chg_amt != 9999999))
                    {
                        if (chgItem.big_money <= 0)
                        {
                            curLine = GetStringFormat(info.PosPayGetTotalMoney + ":" + FormatString.FormatPrice(dGetAmt), info.PosPayChgShowName + ":" + FormatString.FormatRmbQty(chgItem.chg_amt), listStr);
                        }
                        else
                        {
                            curLine = GetStringFormat(info.PosPayGetTotalMoney + ":" + FormatString.FormatPrice(dGetAmt), info.PosPayBigShowName + ":" + FormatString.FormatRmbQty(chgItem.big_money), listStr);
                        }
                    }
                }
                else if(from == 2)
                {
                    curLine = GetStringFormat(info.PosPayItemCode + "：" + printPay.pos_sale_way.ToString(), FormatString.FormatRmbQty(printPay.total_qty), listStr);
                    curLine = GetStringFormat(posPrint.PrintCardPayFlow(listPayFlow, chgItem.pay_amt, false), "", listStr);
                }
                else
                {
                    DisRmInfo disTotalInfo = new DisRmInfo();
                    SaleInfo saleTotalInfo = new SaleInfo();

                    curLine = GetStringFormat(info.PosPayItemCode + "：" + printPay.pos_sale_way.ToString(), FormatString.FormatRmbQty(printPay.total_qty), listStr);
                    curLine = GetStringFormat(info.PosPayItemLmTotal + "：" + FormatString.FormatPrice(disTotalInfo.totalsh_sum), info.PosPayItemIpTotal + ":" + FormatString.FormatPrice(saleTotalInfo.sale_total_amt), listStr);

                    curLine = GetStringFormat(info.PosPayRmbShowName + ":" + FormatString.FormatPrice(disTotalInfo.totalsh_sum), info.PosPayChgShowName + ":" + FormatString.FormatRmbQty(0), listStr);
                    curLine = GetStringFormat(FormatString.FormatRmbQty(Math.Round(disTotalInfo.totalsh_sum, 2)), info.PosPayChgShowName + ":" + FormatString.FormatRmbQty(0), listStr);

                    curLine = GetStringFormat(info.PosPayGetTotalMoney + ":" + FormatString.FormatPrice(saleTotalInfo.sale_total_amt), info.PosPayPandingGetTotalMoney + ":" + FormatString.FormatPrice(saleTotalInfo.sale_total_amt), listStr);
                }
                // The non-point-sale footnote, with a blank line above and below, is added for a
                // non-VIP sale unless R29 is "1" or POSSetting.WCPOS21Flag is true.
                if (paramR29.Param_value != "1" && POSSetting.WCPOS21Flag != true)
                {
                    if (printPay.vip_sale == false)
                    {
                        posPrint.PrintEmptyLine(listStr);
                        curLine = GetStringFormat(Util.LocalizationHelper.GetString("PosPayVipNoPointSaleMemo"), "", listStr);
                        posPrint.PrintEmptyLine(listStr);
                    }
                }
            }
            catch (Exception ex)
            {
                BLL.BMethod.WriteLog("POS打印付款信息（PrintPayInfo）", ex.Message);
            }

            return listStr;
        }
    }
    /// <summary>
    /// Implements IReadWriter and declares stdcall P/Invoke bindings to Mwic_32.dll for the reader
    /// (init, exit, version, status, beep), SLE4442 card memory and PIN functions, hex/ASCII
    /// conversion and SAM slot access.
    /// </summary>
    public class RW_SLE4442 : IReadWriter
    {
        private string comPort;
        private int baudRate;
        private string rwPassword;
        private int deviceHandle;
        public void BlankOut(string cardId)
        {
        }

        public decimal GetCardAmt()
        {
            decimal result = 0m;
            return result;
        }

        public string GetCardId(out string aError)
        {
            aError = null;
            string result = null;
            return result;
        }

        public string GetCardPass()
        {
            string result = null;
            return result;
        }

        public void Init(string port, int baudrate, string devRwPass)
        {

        }

        public void MakCard(string cardId)
        {
        }

        public void SetCardAmt(string cardId, decimal amount)
        {
        }

        public void SetCardId(string cardId)
        {
        }

        public void SetCardPass(string cardId, string password)
        {

        }

        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Every binding sets SetLastError, so Marshal.GetLastWin32Error can be read right after a
        /// call. byte[] buffers are blittable, so they are pinned, and writes by the native side
        /// are visible to the caller. They must be allocated at the needed length before the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "ic_init", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int32 ic_init(Int16 poud, Int32 baud);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "ic_usbinit", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int32 ic_usbinit();

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "ic_exit", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 ic_exit(Int32 icdev);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "srd_ver", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 srd_ver(Int32 icdev, Int32 len, byte[] ver);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "get_status", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 get_status(Int32 icdev, ref Int16 number);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "dv_beep", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 dv_beep(Int32 icdev, Int16 time);

        //SLE4442 CARD
        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "chk_4442", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 chk_4442(Int32 icdev);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "rsct_4442", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 rsct_4442(Int32 icdev, ref Int16 counter);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "swr_4442", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 swr_4442(Int32 icdev, Int16 offset, Int16 len, byte[] w_string);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "srd_4442", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 srd_4442(Int32 icdev, Int16 offset, Int16 len, byte[] r_string);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "csc_4442", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 csc_4442(Int32 icdev, Int16 len, byte[] p_string);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "wsc_4442", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 wsc_4442(Int32 icdev, Int16 len, byte[] p_string);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "rsc_4442", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 rsc_4442(Int32 icdev, Int16 len, byte[] p_string);

        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "asc_hex", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 asc_hex(byte[] asc, byte[] hex, Int32 length);

        // convert hex code to assic, such as hex to asc("1234",hex,2)
        //{0x12,0x34} -> {'1','2','3','4'}
        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "hex_asc", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 hex_asc(byte[] hex, byte[] asc, Int32 length);

        // To reset the SAM card, cardSet meaning: 0X0B -- reset the SAM card in slot 1, perform PPS automatically , baud rate from 9600 to 38400
        //receive_data[] is the response data; response is ASCII; len is the length of response
        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "sam_slt_reset", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 sam_slt_reset(Int32 icdev, byte cardSet, ref Int16 len, byte[] receive_data);

        //To exchange the data with the SAM card. CardType meaning: at the moment, only using 0, indicate the SAM card be with the same type as the last reset
        //send_cmd[] is the command sent to SAM card ASCII codes; sLen is the length of sendcmd data
        //receive_data[] is the response data; response is hexadecimal. rLen is the length of response
        //Sample: send_cmd = "00A4000002DF01"; sLen = 14
        [System.Runtime.InteropServices.DllImport("Mwic_32.dll", EntryPoint = "sam_slt_protocol", ExactSpelling = true, SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern Int16 sam_slt_protocol(Int32 icdev, byte CardType, Int16 sLen, byte[] send_cmd, ref  Int16 rLen, byte[] receive_data);

        /// <summary>
        /// A public short that starts at 0 and is not changed anywhere in this class.
        /// </summary>
        public short Status = 0;
    }
    /// <summary>
    /// A second IReadWriter implementation that holds a device id, a 6-byte key buffer, a native
    /// handle compared against -1, and static string encode/decode helpers.
    /// </summary>
    public class RW_X86_MW_RF35LT_M1 : IReadWriter
    {
        private Int32 ic_dev;
        /// <summary>
        /// Six bytes long, which matches the fixed six-byte loop in GetKeySum.
        /// </summary>
        private byte[] my_key = new byte[6];
        private IntPtr m_handle;
        /// <summary>
        /// Set to -1, the value Win32 uses for INVALID_HANDLE_VALUE.
        /// </summary>
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        private readonly byte[] DEFAULT_AUTH_KEY;
        private readonly Byte SECTOR_1_BLOCK_0;
        private short StandardErrorCode;

        public void BlankOut(string cardId)
        {
        }

        public decimal GetCardAmt()
        {
            decimal result = 0m;
            return result;
        }

        public string GetCardId(out string aError)
        {
            aError = null;
            string result = null;
            return result;
        }

        public string GetCardPass()
        {
            string result = null;
            return result;
        }

        public void Init(string port, int baudrate, string devRwPass)
        {
            
        }

        public void MakCard(string cardId)
        {
        }

        /// <summary>
        /// Adds the first six bytes of key as unsigned values, so the result lies between 0 and
        /// 1530. A key shorter than six bytes throws IndexOutOfRangeException, and bytes past the
        /// sixth are ignored.
        /// </summary>
        private uint GetKeySum(byte[] key)
        {
            uint sum = 0u;
            for (int i = 0; i < 6; i++)
            {
                sum += key[i];
            }
            return sum;
        }

        public void SetCardAmt(string cardId, decimal amount)
        {
        }

        public void SetCardId(string cardId)
        {
        }

        public bool SetCardNumber(string cardId, int cardNum)
        {
            return true;
        }

        public void SetCardPass(string cardId, string password)
        {
        }

        /// <summary>
        /// Reverses Encrypt: each two-hex-digit pair at pair index i is parsed and reduced by ((i +
        /// 1) % 9 + 1) * 3. For example, "47" at index 0 gives 0x47 - 6 = 65, which is 'A'. An odd
        /// trailing character is ignored because the loop runs Length / 2 times. Padding pairs are
        /// decoded like any other pair.
        /// </summary>
        public static string Decrypt(string source)
        {
            string result = "";
            for (int i = 0; i < source.Length / 2; i++)
            {
                // byte.Parse throws FormatException on a non-hex pair. A pair whose value is
                // smaller than its shift gives a negative int, and the unchecked char cast wraps
                // it to a high code unit.
                char ch = (char)(byte.Parse(source.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber) - (byte)(((i + 1) % 9 + 1) * 3));
                result += ch.ToString();
            }
            return result;
        }

        /// <summary>
        /// Shifts each character up by ((i + 1) % 9 + 1) * 3, a cycle of 6, 9, ..., 27, then 3 at i
        /// = 8, and writes it as two uppercase hex digits. Output shorter than 12 characters is
        /// padded by appending the text "89". For example, "A" becomes "47" followed by "89" five
        /// times, "478989898989".
        /// </summary>
        public static string Encrypt(string source)
        {
            string result = "";
            for (int i = 0; i < source.Length; i++)
            {
                // The (byte) cast keeps only the low 8 bits, so a character whose shifted code
                // passes 255 wraps around and cannot be recovered by Decrypt.
                byte value = (byte)(source[i] + (byte)(((i + 1) % 9 + 1) * 3));
                result += value.ToString("x2").ToUpper();
            }
            // For input of six or more characters the result is already 12 or more characters
            // long, padCount is zero or negative, and no padding is added.
            int padCount = 12 - result.Length;
            for (int i = 0; i < padCount; i++)
            {
                // Concatenating the int 89 onto a string appends the two characters "8" and "9".
                // Each pass adds two characters, which keeps the hex pairs even.
                result += 89;
            }
            return result;
        }

        public bool SetIcrwPass()
        {
            return true;
        }

        public override string ToString()
        {
            return "";
        }
    }
}
namespace SOLRANIX.ZM.Device
{
    /// <summary>
    /// One entry in PosPrint.PrintOutString, holding a text and a big-font flag. PrintHeader adds
    /// an empty big-font entry before the title.
    /// </summary>
    public class t_pos_printer_out
    {
        public bool BigFont = false;
        public string Text = "";
    }
    /// <summary>
    /// Bill header data consumed by PrintHeader. When R13 is "1", flow_no must have at least one
    /// character because its first character is compared with a return-bill code.
    /// </summary>
    public class t_sys_printer_head
    {
        public string branch_name
        {
            get;
            set;
        }

        public string branch_no
        {
            get;
            set;
        }

        public string cashier_name
        {
            get;
            set;
        }

        public string cashier_no
        {
            get;
            set;
        }

        public string flow_no
        {
            get;
            set;
        }

        public string HeadFlagStr
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable, so it defaults to DateTime.MinValue when not set. PrintHeader formats it
        /// as yyyy-MM-dd, yyyy/MM/dd, or "d"/"t" through BMethod.
        /// </summary>
        public DateTime oper_date
        {
            get;
            set;
        }

        public string sale_man
        {
            get;
            set;
        }

        public string sale_name
        {
            get;
            set;
        }

        public string store_name
        {
            get;
            set;
        }

        public string store_no
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Payment summary data consumed by PrintPayInfo. Its amounts feed the total rows, and the
    /// vip_* fields feed the member rows printed only when vip_card_no is neither null nor empty.
    /// </summary>
    public class t_sys_printer_pay
    {
        /// <summary>
        /// Non-zero dis_amt switches the first total label to the before-discount text and is
        /// passed to PosPrint.PrintPayFlow.
        /// </summary>
        public decimal dis_amt
        {
            get;
            set;
        }

        public int pos_sale_way
        {
            get;
            set;
        }

        public decimal source_amt
        {
            get;
            set;
        }

        public decimal total_amt
        {
            get;
            set;
        }

        public decimal total_qty
        {
            get;
            set;
        }

        public string vip_address
        {
            get;
            set;
        }

        public string vip_card_no
        {
            get;
            set;
        }

        public decimal vip_cur_point
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable; when it has no value, ToString returns an empty string, so the end-date row
        /// prints just its label.
        /// </summary>
        public DateTime? vip_end_date
        {
            get;
            set;
        }

        public string vip_memo
        {
            get;
            set;
        }

        public string vip_mobile
        {
            get;
            set;
        }

        public string vip_name
        {
            get;
            set;
        }

        public decimal vip_remain_point
        {
            get;
            set;
        }

        /// <summary>
        /// False (the default) both skips the vip_sale VIP block and enables the non-point-sale
        /// footnote in PrintPayInfo.
        /// </summary>
        public bool vip_sale
        {
            get;
            set;
        }

        public int vip_use_num
        {
            get;
            set;
        }
    }
}

/// <summary>
/// Trims a list of receipt lines to every barcode-only line plus the first four text lines, keeping
/// their original order.
/// </summary>
internal class PrintStringMerger
{
    public List<SOLRANIX.ZM.Device.PrintString> MergePrintStrings(List<SOLRANIX.ZM.Device.PrintString> printLines, List<SOLRANIX.ZM.Device.PrintString> sourceLines)
    {
        // An empty input skips the filtering and returns the same list instance.
        if (printLines.Count > 0)
        {
            try
            {
                List<SOLRANIX.ZM.Device.PrintString> merged = new List<SOLRANIX.ZM.Device.PrintString>();
                int textLineCount = 0;
                foreach (SOLRANIX.ZM.Device.PrintString current in printLines)
                {
                    // A line counts as barcode-only when it has a barcode and no output text. Such
                    // lines are always kept and do not count toward the text limit.
                    bool isBarCodeOnly = current.BarCode.Length > 0 && current.StrOut.Length == 0;
                    if (isBarCodeOnly)
                    {
                        merged.Add(current);
                    }
                    else
                    {
                        // Only the first four text lines are kept. With six text lines and one
                        // barcode line the result has five entries.
                        if (textLineCount < 4)
                        {
                            merged.Add(current);
                        }
                        // Counts every text line, kept or dropped, so a fifth or later text line
                        // is never added even if barcode lines come between them.
                        textLineCount++;
                    }
                }
                return merged;
            }
            catch
            {
            }
        }
        // Also reached after the empty catch, for example when a BarCode or StrOut is null, in
        // which case the original list is returned unfiltered.
        return printLines;
    }

    public void Reset()
    {
    }
}
