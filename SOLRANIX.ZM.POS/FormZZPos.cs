/*
 * Drives a touch sale screen with three parts: a paged strip of big categories, a paged grid of
 * item buttons for the chosen category, and a basket of LHGoodsItem rows rebuilt from the current
 * sale bill. Item buttons and the Enter key both put an item code in the input box and hand off to
 * SaleBLL.ZZ_FunKeyPLU, while the basket's minus, plus and close buttons pass a row index to
 * SaleBLL. The form keeps page and category state in its own fields. The basket reads the static
 * SaleBillBLL.mCurSaleBillInfo, so it shows only what that list held at the last RefreshSaleList
 * call. On load the unfinished sale is restored before the basket is first drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 条码秤，正正小票机使用的触摸销售界面：类别页、商品页、购物篮(LHGoodsItem)
    /// </summary>
    public partial class FormZZPos : Form
    {
        public static readonly string CLASS_NAME = "FormZZPos";

        /// <summary>
        /// 每页类别数、每页商品数
        /// </summary>
        private const int CLS_PAGE_SIZE = 6;
        private const int ITEM_PAGE_SIZE = 20;

        /// <summary>
        /// Created in the constructor with this form and the sale type, and disposed when the form
        /// closes.
        /// </summary>
        private SaleBLL mSaleBLL;
        private ItemPageBLL mItemPageBLL = new ItemPageBLL();

        /// <summary>
        /// 类别页、商品页（页号从0开始）
        /// </summary>
        private int mClsPageIndex = 0;
        /// <summary>
        /// Total category count reported by the last page query, used to decide whether a next page
        /// exists.
        /// </summary>
        private int mClsCount = 0;
        /// <summary>
        /// Category whose items are shown; empty means none is chosen yet, which makes LoadClsPage
        /// pick the first category of its page.
        /// </summary>
        private string mCurClsNo = "";
        private int mItemPageIndex = 0;
        /// <summary>
        /// Item count of the current category from the last query; 45 items give three pages.
        /// </summary>
        private int mItemCount = 0;

        /// <summary>
        /// 调用构造器
        /// </summary>
        /// <param name="aType">1:条码秤（鲜食条码）</param>
        public FormZZPos(int aType)
        {
            InitializeComponent();
            //购物篮与商品行（按字体缩放后）同宽
            using (LHGoodsItem lItem = new LHGoodsItem())
            {
                // Sizes the left panel from a throwaway row control so basket rows fit with 30
                // pixels to spare; the using block disposes the sample row at once.
                panelLeft.Width = lItem.Width + 30;
            }
            // The form passes itself to SaleBLL along with aType.
            mSaleBLL = new SaleBLL(this, aType);
            // The handlers are attached after SaleBLL exists, since both of them use it.
            this.Load += new EventHandler(this.FormZZPos_Load);
            this.FormClosed += new FormClosedEventHandler(this.FormZZPos_FormClosed);
        }

        #region 属性

        /// <summary>
        /// 输入框内容（扫描条码/商品按钮的商品编码）
        /// </summary>
        public string InputText
        {
            get { return textBox_Input.Text; }
            set { textBox_Input.Text = value; }
        }

        /// <summary>
        /// 销售业务
        /// </summary>
        public SaleBLL SaleBLL
        {
            get { return mSaleBLL; }
        }

        #endregion

        #region 窗体事件

        /// <summary>
        /// 断电恢复：上次未结算的销售；显示类别和商品
        /// </summary>
        private void FormZZPos_Load(object sender, EventArgs e)
        {
            // Restoring first lets RefreshSaleList draw the recovered rows; LoadClsPage also fills
            // the item grid because no category is chosen yet.
            mSaleBLL.RestoreCurSale();
            LoadClsPage();
            RefreshSaleList();
            textBox_Input.Focus();
        }

        private void FormZZPos_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After this the form must not call into SaleBLL.
            mSaleBLL.Dispose();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is caught here before the input box sees it, so a typed or scanned code is
            // submitted by Enter.
            if (keyData == Keys.Enter)
            {
                try
                {
                    mSaleBLL.ZZ_FunKeyPLU(true, false);
                }
                catch (Exception ex)
                {
                    //Mono的消息循环不捕获ProcessCmdKey中的异常：交给程序的异常处理(FormError)
                    Application.OnThreadException(ex);
                }
                //回到输入框，未加入的编码选中，下一次输入或扫描替换它
                textBox_Input.Focus();
                textBox_Input.SelectAll();
                // Returning true marks Enter as handled so it goes no further; other keys take the
                // normal path.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region 类别、商品页

        /// <summary>
        /// 显示一页大类，没有选中类别时选第一个
        /// </summary>
        public void LoadClsPage()
        {
            // The out parameter fills mClsCount with the total category count, not only this
            // page's count.
            List<ClsShowInfo> lList = mItemPageBLL.GetBigClsListWithPage(AppInfo.strOperId, mClsPageIndex, CLS_PAGE_SIZE, out mClsCount);
            // Old buttons are disposed before the new page is added.
            ClearControls(flpCls);
            foreach (ClsShowInfo lCls in lList)
            {
                LHButtonPlus lButton = NewTouchButton(lCls.item_clsname, lCls.item_clsno, new Size(110, 56));
                lButton.Click += new EventHandler(this.ClsButton_Click);
                flpCls.Controls.Add(lButton);
            }
            btnClsPrev.Enabled = mClsPageIndex > 0;
            // Next is enabled only when this page is full and more categories remain. With 14
            // categories, page 1 holds 6 and 12 < 14 enables Next; page 2 holds 2 and disables it.
            btnClsNext.Enabled = lList.Count == CLS_PAGE_SIZE && (mClsPageIndex + 1) * CLS_PAGE_SIZE < mClsCount;
            //没有类别时显示全部商品
            if (mCurClsNo == "")
            {
                mCurClsNo = lList.Count > 0 ? lList[0].item_clsno : "";
                mItemPageIndex = 0;
                LoadItemPage();
            }
        }

        /// <summary>
        /// 显示当前类别的一页商品
        /// </summary>
        public void LoadItemPage()
        {
            // mItemCount is passed by ref and comes back as the category's total item count.
            List<ItemShowInfo> lList = mItemPageBLL.GetItemListWithPage(PosInit.mBranchNo, mCurClsNo, "", mItemPageIndex, ITEM_PAGE_SIZE, ref mItemCount);
            ClearControls(flpItem);
            foreach (ItemShowInfo lItem in lList)
            {
                LHButtonPlus lButton = NewTouchButton(lItem.item_name, lItem.item_no, new Size(130, 70));
                lButton.Click += new EventHandler(this.ItemButton_Click);
                flpItem.Controls.Add(lButton);
            }
            // Ceiling division: 45 items give (45 + 19) / 20 = 3 pages, 40 give 2, and 0 give 0.
            int lPageCount = (mItemCount + ITEM_PAGE_SIZE - 1) / ITEM_PAGE_SIZE;
            // Shows 0/0 when there are no items, otherwise the 1-based page, such as 1/3.
            labelItemPage.Text = (lPageCount == 0 ? 0 : mItemPageIndex + 1) + "/" + lPageCount;
            btnItemPrev.Enabled = mItemPageIndex > 0;
            btnItemNext.Enabled = mItemPageIndex + 1 < lPageCount;
        }

        private void ClsButton_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the category number set in NewTouchButton; choosing a
            // category always starts at its first page.
            mCurClsNo = Convert.ToString(((Control)sender).Tag);
            mItemPageIndex = 0;
            LoadItemPage();
        }

        /// <summary>
        /// 触摸商品：按商品编码加入购物篮
        /// </summary>
        private void ItemButton_Click(object sender, EventArgs e)
        {
            // Touching an item goes through the same ZZ_FunKeyPLU path as pressing Enter, with the
            // item code in the input box.
            InputText = Convert.ToString(((Control)sender).Tag);
            mSaleBLL.ZZ_FunKeyPLU(true, false);
            textBox_Input.Focus();
        }

        private void btnClsPrev_Click(object sender, EventArgs e)
        {
            // The Prev and Next buttons are enabled only when that page exists, which keeps the
            // page indexes in range.
            mClsPageIndex--;
            LoadClsPage();
        }

        private void btnClsNext_Click(object sender, EventArgs e)
        {
            mClsPageIndex++;
            LoadClsPage();
        }

        private void btnItemPrev_Click(object sender, EventArgs e)
        {
            mItemPageIndex--;
            LoadItemPage();
        }

        private void btnItemNext_Click(object sender, EventArgs e)
        {
            mItemPageIndex++;
            LoadItemPage();
        }

        /// <summary>
        /// 触摸按钮
        /// </summary>
        private static LHButtonPlus NewTouchButton(string aText, string aTag, Size aSize)
        {
            // Each button gets its own Font, and Tag carries the code that the click handlers read
            // back.
            LHButtonPlus rButton = new LHButtonPlus();
            rButton.MyFont = new Font("Microsoft YaHei", 12F);
            rButton.MyForeColor = Color.Black;
            rButton.MyText = aText;
            rButton.Tag = aTag;
            rButton.Size = aSize;
            rButton.Margin = new Padding(3);
            return rButton;
        }

        /// <summary>
        /// 清除并释放容器里的按钮/商品行
        /// </summary>
        private static void ClearControls(Control aParent)
        {
            // Disposing a control removes it from its parent's Controls, so taking index 0 until
            // the count is 0 empties the container and releases each control.
            while (aParent.Controls.Count > 0)
            {
                aParent.Controls[0].Dispose();
            }
        }

        #endregion

        #region 购物篮

        /// <summary>
        /// 刷新购物篮、合计、流水号
        /// </summary>
        public void RefreshSaleList()
        {
            // Rows are numbered from 1 in the index field, and GetGoodsItemIndex turns that number
            // back into the list position.
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            decimal lTotal = 0;
            decimal lQty = 0;
            // Layout is suspended while rows are removed and added, so the panel lays out once.
            flpBasket.SuspendLayout();
            ClearControls(flpBasket);
            for (int i = 0; i < lList.Count; i++)
            {
                SaleFlowInfo lRow = lList[i];
                LHGoodsItem lItem = new LHGoodsItem();
                lItem.AutoScaleMode = AutoScaleMode.None;
                lItem.index = (i + 1).ToString();
                lItem.ItemName = lRow.item_name;
                lItem.Price1 = lRow.item_no;
                lItem.Price2 = lRow.source_price.ToString("0.00");
                lItem.Price3 = lRow.sale_price.ToString("0.00");
                // The quantity keeps up to three decimals and drops trailing zeros, so 1.500 shows
                // as 1.5 and 2 shows as 2.
                lItem.Num = lRow.sale_qnty.ToString("0.###");
                lItem.Amt = lRow.sale_money.ToString("0.00");
                lItem.BtnSubClick = new EventHandler(this.GoodsItemSub_Click);
                lItem.BtnAddClick = new EventHandler(this.GoodsItemAdd_Click);
                lItem.BtnCloseClick = new EventHandler(this.GoodsItemClose_Click);
                flpBasket.Controls.Add(lItem);
                // The totals are summed from the rows rather than read from the bill.
                lTotal += lRow.sale_money;
                lQty += lRow.sale_qnty;
            }
            flpBasket.ResumeLayout();
            if (flpBasket.Controls.Count > 0)
            {
                // Scrolls so the last row is visible.
                flpBasket.ScrollControlIntoView(flpBasket.Controls[flpBasket.Controls.Count - 1]);
            }
            labelTotal.Text = "合计: " + lTotal.ToString("0.00");
            labelCount.Text = "件数: " + lQty.ToString("0.###");
            labelOper.Text = "收银员: " + AppInfo.strOperId;
            // The flow number is fetched again on each refresh.
            labelFlowNo.Text = "流水号: " + PosUtil.GetFlowNo();
        }

        /// <summary>
        /// 商品行的Index（0开始）
        /// </summary>
        private static int GetGoodsItemIndex(object sender)
        {
            // sender is a button inside an LHGoodsItem, so its Parent is the row; index "3" gives
            // list position 2. The cast requires the button to sit directly in a row.
            return int.Parse(((LHGoodsItem)((Control)sender).Parent).index) - 1;
        }

        /// <summary>
        /// 商品行的按钮事件里会重建购物篮，所以放到事件结束后执行
        /// </summary>
        private void GoodsItemSub_Click(object sender, EventArgs e)
        {
            int lIndex = GetGoodsItemIndex(sender);
            // A quantity of 1 would become 0, which the check below ignores; removing a row is
            // left to the close button.
            decimal lQty = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[lIndex].sale_qnty - 1;
            if (lQty > 0)
            {
                // lIndex and lQty are captured at click time for the deferred call.
                this.BeginInvoke((MethodInvoker)delegate { mSaleBLL.ZZ_DoSetNum(lIndex, lQty); });
            }
        }

        private void GoodsItemAdd_Click(object sender, EventArgs e)
        {
            int lIndex = GetGoodsItemIndex(sender);
            // Adds one to the current quantity; no upper limit is checked here.
            decimal lQty = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow[lIndex].sale_qnty + 1;
            this.BeginInvoke((MethodInvoker)delegate { mSaleBLL.ZZ_DoSetNum(lIndex, lQty); });
        }

        private void GoodsItemClose_Click(object sender, EventArgs e)
        {
            int lIndex = GetGoodsItemIndex(sender);
            this.BeginInvoke((MethodInvoker)delegate { mSaleBLL.ZZ_DoDelItemFromSaleList(lIndex); });
        }

        private void btnSettle_Click(object sender, EventArgs e)
        {
            // Settlement is handed to SaleBLL, and focus then returns to the input box for the
            // next scan.
            mSaleBLL.ZZ_DoSettlement();
            textBox_Input.Focus();
        }

        #endregion
    }
}
