/*
 * Binds a two-column detail table to the dgySale grid and moves the grid to the row whose stock
 * matches a typed barcode. The search box converts the barcode with BasicDataOps, confirms the
 * STOCK_ID column holds it, then walks the grid rows to select the match and set its current cell.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
	public partial class FormVipConsign : SOLRANIX.ZM.PosBase.FormChild
	{
		/// <summary>
		/// 寄存单明细(STOCK_ID 商品、UNIT_ID 单位)
		/// </summary>
		private DataTable mDataDetailTable;

		public FormVipConsign(string aFlowNo)
		{
			InitializeComponent();
			this.Text = "会员寄存 " + aFlowNo;
			mDataDetailTable = new DataTable();
			mDataDetailTable.Columns.Add("STOCK_ID", typeof(string));
			mDataDetailTable.Columns.Add("UNIT_ID", typeof(string));
			// The table starts empty with both columns as strings, and the search handler reads
			// the grid cells by these two names.
			dgySale.DataSource = mDataDetailTable;
		}

		private void lvPrompt_SelectedIndexChanged(Object aSender, EventArgs aEvent)
		{
		}

		private void lvPrompt_KeyDown(object sender, KeyEventArgs e)
		{

		}

		private void dgyStock_SelectionChanged(object aSender, EventArgs aEvent)
		{

		}

		private void dgySale_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

        private void txLocateGd_TextChanged(object sender, EventArgs e)
        {
			// Clearing the box below fires this handler again with empty text; there is nothing to find.
			if (txLocateGd.Text == "")
			{
				return;
			}
			string loStockId = BasicDataOps.BarcodeToStockId(txLocateGd.Text);

			// Quotes are doubled so the ID stays a literal in the filter expression, and a null ID
			// is searched as empty.
			System.Data.DataRow[] loFindResult = mDataDetailTable.Select("STOCK_ID='" + (loStockId ?? "").Replace("'", "''") + "'");
			if (loFindResult.Length == 0)
			{
				MessageBox.Show("订单中没有该商品，请检查是否输入错误.");
				txLocateGd.Text = "";
				return;

			}
			// i counts the loop position, so Rows[i] is the same row as dataRow.
			int i=0;
			foreach(DataGridViewRow dataRow in dgySale.Rows)
			{
				// The grid match joins the two cells, so STOCK_ID "A1" with UNIT_ID "02" gives
				// "A102", which must equal the converted ID.
				string loComStockId = dataRow.Cells["STOCK_ID"].Value.ToString()+dataRow.Cells["UNIT_ID"].Value.ToString();
				if (loComStockId == loStockId)
				{
					this.dgySale.CurrentRow.Selected = false;
					this.dgySale.Rows[i].Selected = true;
					int k=10;
					if (dataRow.Cells["STOCK_ID"].Value.ToString().StartsWith("51111"))
					{
						k = k+2;
					}
					// The current cell is set on the matched row, in column 10, or 12 for stock IDs
					// beginning "51111".
					dgySale.CurrentCell = dgySale.Rows[i].Cells[k];
					
					// The search stops at the first matching row.
					break;
				}
				i++;
			}
			
        }
	}
}
