/*
 * Defines a grid of eight fixed text columns for listing held sales. Each column is bound by
 * DataPropertyName to a column of the data source.
 */
using System.Windows.Forms;

namespace SOLRANIX.ZM.JXC
{
    /// <summary>
    /// 挂单(销售流水)列表：列按挂单表(hungbill)的字段绑定
    /// </summary>
    public class SaleFlowGridView : SOLRANIX.ZM.GarviLio.LHDataGridView
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the columns exist by the time
        /// AddRange adds them.
        /// </summary>
        public DataGridViewTextBoxColumn ColSaleFlowNo = NewColumn("ColSaleFlowNo", "流水号", "flow_no");
        public DataGridViewTextBoxColumn ColSaleItemCount = NewColumn("ColSaleItemCount", "商品数", "item_count");
        public DataGridViewTextBoxColumn ColSaleAmt = NewColumn("ColSaleAmt", "金额", "total_amount");
        public DataGridViewTextBoxColumn ColLastHungTime = NewColumn("ColLastHungTime", "挂单时间", "oper_date");
        public DataGridViewTextBoxColumn ColPOSNo = NewColumn("ColPOSNo", "收银机", "counter_no");
        public DataGridViewTextBoxColumn ColSaleType = NewColumn("ColSaleType", "销售方式", "vip_saleway");
        /// <summary>
        /// Col shows the member card number from vip_cardid.
        /// </summary>
        public DataGridViewTextBoxColumn Col = NewColumn("Col", "会员卡号", "vip_cardid");
        public DataGridViewTextBoxColumn ColPosSaleFlow = NewColumn("ColPosSaleFlow", "营业员", "sale_man");

        public SaleFlowGridView()
        {
            // With automatic columns off, only these eight columns appear after binding; source
            // columns that match no DataPropertyName are not shown.
            this.AutoGenerateColumns = false;
            this.MultiSelect = false;
            // The array order is the display order, left to right.
            this.Columns.AddRange(new DataGridViewColumn[] { ColSaleFlowNo, ColSaleItemCount, ColSaleAmt, ColLastHungTime, ColPOSNo, ColSaleType, Col, ColPosSaleFlow });
        }

        private static DataGridViewTextBoxColumn NewColumn(string aName, string aHeaderText, string aDataPropertyName)
        {
            DataGridViewTextBoxColumn tColumn = new DataGridViewTextBoxColumn();
            tColumn.Name = aName;
            tColumn.HeaderText = aHeaderText;
            // DataPropertyName must equal the source column name exactly, otherwise the cells stay
            // empty.
            tColumn.DataPropertyName = aDataPropertyName;
            return tColumn;
        }
    }
}
