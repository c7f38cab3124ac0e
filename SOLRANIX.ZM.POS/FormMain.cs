/*
 * The cashier's main sale screen. The constructor creates the sale and payment business objects
 * and loads the PLU shortcut table. On load, any unsettled sale is restored. Every key passes
 * through ProcessCmdKey into ProcessKey: Enter adds the typed item, Up and Down move the selected
 * row, PLU keys add a preset item, and mapped function keys go to DoFunction, which calls SaleBLL
 * or PayBLL. The grid, totals and header labels are always rebuilt from the shared static
 * SaleBillBLL.mCurSaleBillInfo, so any command that changes that bill is shown by the next
 * RefreshSaleList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 收银主界面：销售明细、合计、输入框；功能键调用SaleBLL的命令
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// Used as the source tag in log entries written by this form.
        /// </summary>
        public static readonly string CLASS_NAME = "FormMain";

        private SaleBLL mSaleBLL;
        private PayBLL mPayBLL;

        /// <summary>
        /// PLU快捷键（键名 → 商品编码）
        /// </summary>
        private Dictionary<string, string> mDicPluKey = new Dictionary<string, string>();

        public FormMain()
        {
            InitializeComponent();
            // The form passes itself to SaleBLL; the Dispose method in the designer part disposes
            // this object.
            mSaleBLL = new SaleBLL(this);
            mPayBLL = new PayBLL(this, null);
            int lCount = 0;
            // Only the first page of up to 1000 PLU key rows is read; lCount receives the count by
            // reference.
            DataTable lDT = new PluKeyBLL().GetDataTableWithPage(0, 1000, ref lCount);
            // If the table is null the map stays empty, so no PLU shortcuts work, but sale entry
            // still does.
            if (lDT != null)
            {
                foreach (DataRow lRow in lDT.Rows)
                {
                    // Assigning through the indexer means a repeated plu_key keeps the item_no of
                    // the last row read.
                    mDicPluKey[Convert.ToString(lRow["plu_key"])] = Convert.ToString(lRow["item_no"]);
                }
            }
            // Subscribed here, so FormMain_Load restores the saved sale only when the window
            // loads, after the map is ready.
            this.Load += new EventHandler(this.FormMain_Load);
        }

        #region 属性

        /// <summary>
        /// 输入框内容
        /// </summary>
        public string InputText
        {
            get { return textBox_Input.Text; }
            set { textBox_Input.Text = value; }
        }

        /// <summary>
        /// 当前选中行（0开始），没有时为-1
        /// </summary>
        public int CurRowIndex
        {
            // Returns -1 for an empty grid.
            get { return dgvSale.CurrentRow == null ? -1 : dgvSale.CurrentRow.Index; }
            set
            {
                // Out-of-range values are ignored. Up on row 0 asks for -1 and Down on the last
                // row asks for Rows.Count, so the selection stays put and never wraps.
                if (value >= 0 && value < dgvSale.Rows.Count)
                {
                    dgvSale.CurrentCell = dgvSale.Rows[value].Cells[0];
                }
            }
        }

        /// <summary>
        /// 销售业务
        /// </summary>
        public SaleBLL SaleBLL
        {
            get { return mSaleBLL; }
        }

        #endregion

        /// <summary>
        /// 断电恢复：上次未结算的销售
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            mSaleBLL.RestoreCurSale();
            RefreshSaleList();
        }

        /// <summary>
        /// 刷新销售明细、合计、流水号
        /// </summary>
        public void RefreshSaleList()
        {
            // The grid is a copy of this shared list. It is rebuilt in full each time, never
            // edited row by row.
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            //加入了商品时新行为当前行，否则保持原来的当前行
            int lIndex = lList.Count > dgvSale.Rows.Count ? -1 : CurRowIndex;
            // The old current row must be read before this point, because clearing the rows drops
            // the current row.
            dgvSale.Rows.Clear();
            decimal lTotal = 0;
            decimal lQty = 0;
            foreach (SaleFlowInfo lRow in lList)
            {
                // Quantity drops trailing zeros up to three decimals (2.500 shows as "2.5").
                // Prices and money show two decimals.
                dgvSale.Rows.Add(lRow.flow_id, lRow.item_no, lRow.item_name, lRow.sale_qnty.ToString("0.###"),
                    lRow.sale_price.ToString("0.00"), lRow.sale_money.ToString("0.00"));
                lTotal += lRow.sale_money;
                lQty += lRow.sale_qnty;
            }
            // With an empty list no row is selected.
            if (lList.Count > 0)
            {
                CurRowIndex = lIndex < 0 || lIndex >= lList.Count ? lList.Count - 1 : lIndex;
            }
            labelTotal.Text = "合计: " + lTotal.ToString("0.00");
            labelCount.Text = "件数: " + lQty.ToString("0.###");
            labelOper.Text = "收银员: " + AppInfo.strOperId;
            labelFlowNo.Text = "流水号: " + PosUtil.GetFlowNo();
            // An empty Vip_Code clears the member label; otherwise a masked member number is
            // shown.
            labelVip.Text = SaleBillBLL.mCurSaleBillInfo.Vip_Code == "" ? "" : "会员: " + PosUtil.GetHideVipNo(SaleBillBLL.mCurSaleBillInfo.Vip_Code, "");
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        public void ShowMessage(string aMessage)
        {
            labelMessage.Text = aMessage;
        }

        /// <summary>
        /// 作废全部商品（询问和整单作废权限在 PayBLL.AskCancelItems）
        /// </summary>
        public bool POS作废全部商品()
        {
            // With nothing to cancel it returns false and leaves Vip_Code and the stored sale
            // untouched.
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count == 0)
            {
                ShowMessage("没有商品");
                return false;
            }
            SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Clear();
            SaleBillBLL.mCurSaleBillInfo.Vip_Code = "";
            // The stored current-sale rows are also deleted, so the next RestoreCurSale does not
            // bring the items back.
            new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo).DeleteCurSaleFrow();
            LhLog.Info(LogType.BllLog, CLASS_NAME, "cancel bill, operator " + AppInfo.strOperId);
            RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 按键处理中的未处理异常交给程序的异常处理(Application.ThreadException，显示FormError)：
        /// Mono的消息循环不捕获按键预处理(ProcessCmdKey)中的异常，异常会结束整个程序
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                return ProcessKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                // The exception is routed to the application's handler. Returning true marks the
                // key as handled, so it is not processed again.
                Application.OnThreadException(ex);
                textBox_Input.Focus();
                return true;
            }
        }

        /// <summary>
        /// 回车加入商品，PLU快捷键，功能键
        /// </summary>
        private bool ProcessKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // Enter, Up and Down are checked before the PLU and function maps, so those maps
                // cannot take these keys.
                case Keys.Enter:
                    mSaleBLL.FunKeyPLU(true, false);
                    textBox_Input.Focus();
                    return true;
                case Keys.Up:
                    CurRowIndex = CurRowIndex - 1;
                    return true;
                case Keys.Down:
                    CurRowIndex = CurRowIndex + 1;
                    return true;
            }
            // The map keys must match the text of Keys.ToString for the pressed key, including any
            // modifier names.
            string lKey = keyData.ToString();
            string lItemNo;
            if (mDicPluKey.TryGetValue(lKey, out lItemNo))
            {
                // The item code is written into the input box, then the same add path as Enter
                // runs.
                InputText = lItemNo;
                mSaleBLL.FunKeyPLU(true, false);
                textBox_Input.Focus();
                return true;
            }
            FunctionInfo lFunc;
            if (PosInit.mDicPosKeyFun.TryGetValue(lKey, out lFunc))
            {
                // Clears any earlier message before the function shows its own.
                ShowMessage("");
                DoFunction(lFunc.FuncId);
                return true;
            }
            // Keys that are not mapped fall through to normal handling, such as typing into the
            // input box.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 执行功能键
        /// </summary>
        /// <param name="aFuncId">功能编号（SaleBLL的命令名）</param>
        public void DoFunction(string aFuncId)
        {
            LhLog.Debug(LogType.BllLog, CLASS_NAME, "function " + aFuncId);
            // The operator is looked up once and passed to the PayBLL operations, which take it as
            // an argument.
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            switch (aFuncId)
            {
                case "DoSettlement": mSaleBLL.DoSettlement(false); break;
                // The argument is true when the input box is blank after trimming.
                case "DoInputNum": mSaleBLL.DoInputNum(InputText.Trim() == ""); break;
                case "DoDelItemFromSaleList": mSaleBLL.DoDelItemFromSaleList(); break;
                case "CancelAllBill": mPayBLL.CancelAllBill(lOper); break;
                case "Discount": mPayBLL.Discount(lOper); break;
                case "ChangePrice": mPayBLL.ChangePrice(lOper); break;
                case "DoBargain": mSaleBLL.DoBargain(); break;
                case "DoSuspendBill": mSaleBLL.DoSuspendBill(); break;
                case "DoSuspendBillPay": mSaleBLL.DoSuspendBillPay(); break;
                case "DoRefund": mSaleBLL.DoRefund(); break;
                case "DoExchangeGood": mSaleBLL.DoExchangeGood(); break;
                case "DoInputSaler": mSaleBLL.DoInputSaler(); break;
                case "DoSwitchVipState": mSaleBLL.DoSwitchVipState(); break;
                case "DoQueryVip": mSaleBLL.DoQueryVip(); break;
                case "DoRebate": mSaleBLL.DoRebate(); break;
                case "DoGift": mSaleBLL.DoGift(); break;
                case "DoDepositReceive": mSaleBLL.DoDepositReceive(); break;
                case "DoDepositRefund": mSaleBLL.DoDepositRefund(); break;
                case "DoBookingGoods": mSaleBLL.DoBookingGoods(); break;
                case "DoGetOrder": mSaleBLL.DoGetOrder(); break;
                case "DoSaveSaleAsOrder": mSaleBLL.DoSaveSaleAsOrder(); break;
                case "DoSettlementOnline":
                    //微信订单：输入订单号，取本店的微信订单结算当前销售单
                    using (FormGetDepositSheetNo lForm = new FormGetDepositSheetNo(true))
                    {
                        // The order is fetched and settled only when the dialog returns OK, and
                        // only for the default branch.
                        if (lForm.ShowDialog(this) == DialogResult.OK)
                        {
                            mSaleBLL.DoSettlementOnline(OrderBillWeixinBLL.Instance.GetModelList(lForm.RetSheetNo, GlobalInfo.DefaultBranch.BranchNo));
                        }
                    }
                    break;
                case "DoQueryCust": mSaleBLL.DoQueryCust(); break;
                case "DoWeight": mSaleBLL.DoWeight(); break;
                case "DoQueryItem": mSaleBLL.DoQueryItem(); break;
                case "DoQueryStock": mSaleBLL.DoQueryStock(true); break;
                case "DoQureySaleBill": mSaleBLL.DoQureySaleBill(); break;
                case "DoCheckAccount": mSaleBLL.DoCheckAccount(); break;
                case "DoModifyOperPwd": mSaleBLL.DoModifyOperPwd(); break;
                case "DoSwitchTicketPrint": mSaleBLL.DoSwitchTicketPrint(); break;
                case "DoCheckSeirals": mSaleBLL.DoCheckSeirals(); break;
                case "DoNotSalesIncome": mSaleBLL.DoNotSalesIncome(); break;
                case "DoOpenCashBox": mSaleBLL.DoOpenCashBox(); break;
                case "DoSysSetting": mSaleBLL.DoSysSetting(); break;
                case "Lock":
                    // Lock opens the login dialog for the current operator; its result is not
                    // checked.
                    using (FormLogin lForm = new FormLogin(AppInfo.strOperId))
                    {
                        lForm.ShowDialog(this);
                    }
                    break;
                case "Exit":
                    // Exit closes the form only when the current sale has no items; otherwise
                    // nothing happens.
                    if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count == 0)
                    {
                        this.Close();
                    }
                    break;
            }
            // Every call ends here, including unknown function ids, so the grid shows any change a
            // command made and focus returns to the input box.
            RefreshSaleList();
            textBox_Input.Focus();
        }
    }
}
