/*
 * Gathers grid helpers: GetAlignment maps an EAlignType to a cell alignment, and
 * SetDataGridViewColumns sets a grid's hidden and shown columns from configuration queries on the
 * local database. The column setup runs three queries in order: hidden column numbers for the
 * table and form, their names, and then the shown column names.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Util;
using System;
using System.Data;
using System.Windows.Forms;

namespace SOLRANIX.ZM.Setting
{
    /**
     用于收集页面上的各种控件合集处理控件奥
         **/
    public static class UiUtil
    {
        /**
         列表对齐
             **/
        public static DataGridViewContentAlignment GetAlignment(EAlignType direction)
        {
            // Left and Right map to their middle alignments; every other value gives MiddleCenter.
            if (EAlignType.Left == direction)
            {
                return DataGridViewContentAlignment.MiddleLeft;
            }
            else if (EAlignType.Right == direction)
            {
                return DataGridViewContentAlignment.MiddleRight;
            }
            else
            {
                return DataGridViewContentAlignment.MiddleCenter;
            }
        }
        /**
         收银界面 banCells ShowCells 列表修改的设置
             **/
        public static void ResetColumns(SOLRANIX.ZM.GarviLio.LHDataGridView grid, DGVColumnParm li)
        {
        }

        public static void SetDataGridViewColumns(LHDataGridView aGrid, string aFrmId, int aTableId)
        {
            BasicSQL tSQL = new BasicSQL();
            string tColumnName = "", tColNo = "";
            //获得信息
            tSQL.Parm.add("@TABLEID", aTableId);
            tSQL.Parm.add("@FORMID", aFrmId);

            DataSet vDataSet = PosLib.getQueryEngine(true).queryDataSetSQL(SqlAdvSQLID.CSSC000_QueryGridHideColumns, tSQL);

            // With no hidden-column rows, all three lists are cleared and the shown-column query
            // is skipped.
            if (vDataSet == null || vDataSet.Tables.Count == 0 || vDataSet.Tables[0].Rows.Count == 0)
            {
                aGrid.BanCells = null;
                aGrid.ShowCells = null;
                aGrid.SumCells = null;
                return;
            }
            for (int vResultLoop = 0; vResultLoop < vDataSet.Tables[0].Rows.Count; vResultLoop++)
            {
                // Column numbers are joined with commas; for example, 3 and 7 give '3,7,', and the
                // trailing comma is removed next.
                tColNo += (System.Convert.ToString(vDataSet.Tables[0].Rows[vResultLoop]["ColumnNo"]) + ",");
            }
            // The earlier row check means the string is never empty here, so the Substring cannot
            // fail.
            tSQL.Parm.add("@COLUMNN", tColNo.Substring(0, tColNo.Length - 1));
            vDataSet = PosLib.getQueryEngine(true).queryDataSetSQL(SqlAdvSQLID.CSSC000_QueryGridColumnNames, tSQL);
            // Names are joined the same way; with no rows the string stays empty and BanCells
            // becomes null.
            for (int vResultLoop = 0; vResultLoop < vDataSet.Tables[0].Rows.Count; vResultLoop++)
            {
                tColumnName += (System.Convert.ToString(vDataSet.Tables[0].Rows[vResultLoop]["ColumnName"]) + ",");
            }
            //banCells
            aGrid.BanCells = tColumnName.Length == 0 ? null : tColumnName.Substring(0, tColumnName.Length - 1).Split(',');
            tColumnName = null;
            tColNo = null;
            // The same BasicSQL, already holding @COLUMNN, is reused for the shown-column query,
            // with the table and form ids added again.
            tSQL.Parm.add("@TABLEID", aTableId);
            tSQL.Parm.add("@FORMID", aFrmId);
            vDataSet = PosLib.getQueryEngine(true).queryDataSetSQL(SqlAdvSQLID.CSSC000_QueryGridShowColumns, tSQL);
            // ShowCells is null when no column is configured to show, otherwise the names in query
            // order; SumCells keeps its value on this path.
            if (vDataSet.Tables[0].Rows.Count == 0)
            {
                aGrid.ShowCells = null;
            }
            else
            {
                string[] arr = new string[vDataSet.Tables[0].Rows.Count];
                for (int vResultLoop = 0; vResultLoop < vDataSet.Tables[0].Rows.Count; vResultLoop++)
                {
                    arr[vResultLoop] = System.Convert.ToString(vDataSet.Tables[0].Rows[vResultLoop]["ColumnName"]);
                }
                aGrid.ShowCells = arr;
            }
        }
    }
}
