/*
 * Dialog that lists every held sale from the local hungbill table and lets the cashier pick one or
 * delete one. A row is picked with the OK button, Enter in the grid, or a double-click. Each path
 * checks that there is a current row with a flow number, stores that number in mFlowNo and closes
 * with OK. Deleting asks for confirmation, removes the held bill through DBManage.LocalDal, then
 * reloads the grid. The caller reads FlowNo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.JXC;

namespace SOLRANIX.ZM.POS
{
    public partial class FormHungOrder : FormChild
    {
        /// <summary>
        /// Stays null unless a row with a non-null flow-number cell was chosen, so FlowNo can be
        /// null after Cancel.
        /// </summary>
        private string mFlowNo;

        public FormHungOrder()
        {
            InitializeComponent();
            // The grid is filled as soon as the form is built, before it is shown.
            this.LoadHungBill();
        }

        #region 控件事件
        /// <summary>
        /// 删除选中的挂单(挂单头和挂单商品)
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no current row, or an empty flow-number cell, there is nothing to delete and no
            // prompt is shown.
            if (dgvSaleFlow.CurrentRow == null || dgvSaleFlow.CurrentRow.Cells[dgvSaleFlow.ColSaleFlowNo.Name].Value == null)
            {
                return;
            }
            string tFlowNo = dgvSaleFlow.CurrentRow.Cells[dgvSaleFlow.ColSaleFlowNo.Name].Value.ToString();
            // Only a Yes answer deletes; No or closing the box leaves the held bill.
            if (MessageBox.Show("删除挂单[" + tFlowNo + "]？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // The method name is used as it stands in the data layer.
            DBManage.LocalDal.HungBill_Delele(tFlowNo);
            // Reloading rebinds the grid so the deleted row disappears; the current row then moves
            // with the new data.
            this.LoadHungBill();
        }

        private void DgvSaleFlowKeyDown(object sender, KeyEventArgs e)
        {
            // Delete in the grid is forwarded to the delete button handler, so both paths behave
            // the same.
            if (e.KeyData == Keys.Delete)
            {
                btnDelete_Click(btnDelete, new EventArgs());
            }
            //表格自己处理回车（下一行），取单按钮（AcceptButton）收不到
            else if (e.KeyData == Keys.Enter)
            {
                // Marking the key handled keeps the grid from moving to the next row before the
                // pick is made.
                e.Handled = true;
                btnOK_Click(btnOK, new EventArgs());
            }
        }

        private void DgvSaleFlowDoubleClick(object sender, EventArgs e)
        {
            // A row without a flow number, or no current row, leaves the dialog open instead of
            // returning OK.
            if (dgvSaleFlow.CurrentRow != null && dgvSaleFlow.CurrentRow.Cells[dgvSaleFlow.ColSaleFlowNo.Name].Value != null)
            {
                mFlowNo = dgvSaleFlow.CurrentRow.Cells[dgvSaleFlow.ColSaleFlowNo.Name].Value.ToString();
                this.DialogResult = DialogResult.OK;
            }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Same rule as the double-click handlers: no current row or no flow number leaves the
            // dialog open.
            if (dgvSaleFlow.CurrentRow != null && dgvSaleFlow.CurrentRow.Cells[dgvSaleFlow.ColSaleFlowNo.Name].Value != null)
            {
                mFlowNo = dgvSaleFlow.CurrentRow.Cells[dgvSaleFlow.ColSaleFlowNo.Name].Value.ToString();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void DgvSaleFlowCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same check and result as btnOK_Click. Setting the same DialogResult a second time
            // changes nothing further.
            if (dgvSaleFlow.CurrentRow != null && dgvSaleFlow.CurrentRow.Cells[dgvSaleFlow.ColSaleFlowNo.Name].Value != null)
            {
                mFlowNo = dgvSaleFlow.CurrentRow.Cells[dgvSaleFlow.ColSaleFlowNo.Name].Value.ToString();

                this.DialogResult = DialogResult.OK;
            }
        }
        #endregion

        #region 数据访问
        /// <summary>
        /// 读出全部挂单
        /// </summary>
        private void LoadHungBill()
        {
            // No parameters are used, so all held bills are listed, ordered by flow_no. Each call
            // replaces the whole data source.
            dgvSaleFlow.DataSource = CDBHelper.Find("select * from hungbill order by flow_no", new DataParameter[0]);
        }

        /// <summary>
        /// Header texts in fixed column order; callers that map values by position depend on this
        /// order.
        /// </summary>
        public List<object> GetSaleFlowColums()
        {
            // Eight header texts, read by column name. Renaming a grid column in the designer
            // changes what is returned here.
            return new List<object>(new object[] { 
                    dgvSaleFlow.Columns[dgvSaleFlow.ColSaleFlowNo.Name].HeaderText, 
                    dgvSaleFlow.Columns[dgvSaleFlow.ColSaleItemCount.Name].HeaderText,
                    dgvSaleFlow.Columns[dgvSaleFlow.ColSaleAmt.Name].HeaderText,
                    dgvSaleFlow.Columns[dgvSaleFlow.ColLastHungTime.Name].HeaderText,
                    dgvSaleFlow.Columns[dgvSaleFlow.ColPOSNo.Name].HeaderText,
                    dgvSaleFlow.Columns[dgvSaleFlow.ColSaleType.Name].HeaderText,
                    dgvSaleFlow.Columns[dgvSaleFlow.Col.Name].HeaderText,
                    dgvSaleFlow.Columns[dgvSaleFlow.ColPosSaleFlow.Name].HeaderText
                });
        }
        public List<object> GetFlowNoColums()
        {
            // Always null at present.
            return null;
        }
        #endregion

        #region 属性
        public string FlowNo
        {
            get
            {
                // Null until a row with a flow number is chosen.
                return mFlowNo;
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
