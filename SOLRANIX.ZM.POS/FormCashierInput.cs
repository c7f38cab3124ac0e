/*
 * Collects a salesman number and hands the matching salesman record back to the caller. A
 * key-press handler lets only digits and control keys through. Enter looks up the trimmed number:
 * on a match the record is kept and the form closes with OK through a callback given to Thread2;
 * otherwise a message is shown and the form stays open. Callers read the result through RetSaleMan
 * after the dialog returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.Setting;
using System.Transactions;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.VIP;
using SOLRANIX.ZM.POS;


namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 营业员和小票备注输入
    /// </summary>
    public partial class FormCashierInput : FormChild
    {
        /// <summary>
        /// 输入的营业员
        /// </summary>
        private SaleManInfo mSaleMan;

        public FormCashierInput()
        {
            InitializeComponent();
        }

        #region 退出

        private void ConfirmCallback(object sender, EventArgs e)
        {
            // The cast expects this form type as sender; TxtKeyDown gives this form to Thread2
            // together with the callback.
            FormCashierInput varFormCashierInput = (FormCashierInput)sender;
            varFormCashierInput.DialogResult = DialogResult.OK;
        }

        private void TxtKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter in any wired text box confirms via a posted callback, not directly,
                // once CheckSaleMan finds the salesman.
                if (this.CheckSaleMan())
                {
                    new Thread2().Start(this, new EventHandler(this.ConfirmCallback));
                }
            }
        }

        /// <summary>
        /// 按编号查营业员，没有时提示并留在窗体
        /// </summary>
        private bool CheckSaleMan()
        {
            string tSaleManId = txtSaleMan.Text.Trim();
            // Surrounding spaces are dropped first, so an entry of only spaces counts as empty.
            if (tSaleManId == "")
            {
                labMessage.Text = "请输入营业员编号";
                return false;
            }
            SaleManBLL tSaleManBLL = new SaleManBLL();
            DataTable tDT = tSaleManBLL.GetDataTable(tSaleManId);
            // A null table and a table with no rows both count as not found; selecting the text
            // lets the next entry replace the wrong number.
            if (tDT == null || tDT.Rows.Count == 0)
            {
                labMessage.Text = "营业员[" + tSaleManId + "]不存在";
                txtSaleMan.SelectAll();
                return false;
            }
            // Only row 0 is used when several rows match, and a later failed lookup leaves an
            // earlier match in mSaleMan.
            mSaleMan = tSaleManBLL.GetModelFromDataTable(tDT, 0);
            return true;
        }
        #endregion

        //限制只能输入为数字
        private void NumberKeyPress(object sender, KeyPressEventArgs e)
        {

            // Control characters such as Backspace still pass so the box stays editable; any other
            // non-digit is dropped by setting Handled.
            if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #region 属性
        public SaleManInfo RetSaleMan
        {
            get
            {
                // Null until CheckSaleMan has succeeded at least once.
                return mSaleMan;
            }
        }
        #endregion
        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            base.Dispose(disposing);
        }


        private void ReleaseResources()
        {
        }
        #endregion

    }
}
