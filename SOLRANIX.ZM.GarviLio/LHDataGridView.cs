/*
 * A read-only, full-row-select DataGridView styled from EDGVListVar that recomputes column
 * visibility each time data binding completes. The other added properties are plain holders; only
 * ShowCells and BanCells affect behaviour in this class.
 */
using System;
using System.Windows.Forms;

namespace SOLRANIX.ZM.GarviLio
{
    /// <summary>
    /// 数据表格：外观取自 EDGVListVar；绑定数据后按 BanCells 隐藏列、按 ShowCells 只显示所列的列
    /// </summary>
    public class LHDataGridView : DataGridView
    {
        public LHDataGridView()
            : base()
        {
            this.BackgroundColor = EDGVListVar.DgvBackColor;
            this.BorderStyle = EDGVListVar.DgvBorderStyle;
            this.AlternatingRowsDefaultCellStyle.BackColor = EDGVListVar.DgvRowColor;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        #region 属性
        /// <summary>
        /// 表格所在的面板
        /// </summary>
        public Panel BasePanel { get; set; }

        /// <summary>
        /// 不隐藏默认的序号列
        /// </summary>
        public bool DefaultNoColumnHide { get; set; }

        /// <summary>
        /// 所在窗体编号
        /// </summary>
        public string FormId { get; set; }

        /// <summary>
        /// 打印编号(DbDictionary主键)
        /// </summary>
        public string SysPrintId { get; set; }

        /// <summary>
        /// 数据表名
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 隐藏的列名
        /// </summary>
        public string[] BanCells { get; set; }

        /// <summary>
        /// 显示的列名，为空时显示全部(除 BanCells)
        /// </summary>
        public string[] ShowCells { get; set; }

        /// <summary>
        /// 合计的列名
        /// </summary>
        public string[] SumCells { get; set; }
        #endregion

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            foreach (DataGridViewColumn tColumn in this.Columns)
            {
                // A null ShowCells leaves every column eligible, while a non-null list, even an
                // empty one, keeps only exact, case-sensitive name matches. BanCells then
                // overrides ShowCells: with ShowCells {A, B} and BanCells {B}, only A stays
                // visible.
                bool tVisible = ShowCells == null || Array.IndexOf(ShowCells, tColumn.Name) >= 0;
                if (BanCells != null && Array.IndexOf(BanCells, tColumn.Name) >= 0)
                {
                    tVisible = false;
                }
                // Visibility is assigned to every column on each binding, so any visibility set by
                // hand before a rebind is overwritten.
                tColumn.Visible = tVisible;
            }
        }
    }
}
