/*
 * Holds process-wide configuration as public static fields, and defines the event argument type
 * passed when an item is picked from a grid. Init sets only mIsConnServer, from the application
 * mode; the other fields keep their initial values until callers assign them directly.
 * SelectItemEventArgs carries an item number plus an optional data view and selected-row
 * collection; whichever constructor is used, the members it does not take stay null.
 */
using System;

using SOLRANIX.ZM.Common;
using System.Windows.Forms;
using SOLRANIX.ZM.Data;


namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// Fields are public and writable, so any code can change them without notification. RateFormat
    /// 'F2' formats 1.5 as '1.50', and the empty Number, Amount and Price formats behave like 'G',
    /// giving '1.5'.
    /// </summary>
    public static class SettingConfig
    {

        #region 配置文件
        /// <summary>
        /// 机器名
        /// </summary>
        public static string mPcName = "";
        /// <summary>
        /// 是否连接数据库
        /// </summary>
        public static bool mIsConnServer = false;
        /// <summary>
        /// 收银员编号
        /// </summary>
        public static string CashierNo = "";
        /// <summary>
        /// 收银员密码
        /// </summary>
        public static string CashierPwd = "";
        /// <summary>
        /// 库位编号
        /// </summary>
        public static string StockNo = "";
        /// <summary>
        /// 门店编号
        /// </summary>
        public static string BranchNo = "";
        /// <summary>
        /// 门店上级编号
        /// </summary>
        public static string BranchUp = "";
        /// <summary>
        /// 门店名称
        /// </summary>
        public static string BranchName = "";
        /// <summary>
        /// 交易类型                           
        /// </summary>
        public static string TradeType = "";
        /// <summary>
        /// 物品属性
        /// </summary>
        public static string Property = "";
        /// <summary>
        /// 日期格式
        /// </summary>
        public static string DateFormat = "yyyy-MM-dd";
        /// <summary>
        /// 时间格式
        /// </summary>
        public static string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// 汇率格式
        /// </summary>
        public static string RateFormat = "F2";
        /// <summary>
        /// 数字格式
        /// </summary>
        public static string NumberFormat = "";
        /// <summary>
        /// 金额格式
        /// </summary>
        public static string AmountFormat = "";
        /// <summary>
        /// 价格格式
        /// </summary>
        public static string PriceFormat = "";

        /// <summary>
        /// 初始化连接配置
        /// </summary>
        public static void Init()
        {            
            // Re-reads the server mode each time Init is called; no other field is touched.
            mIsConnServer = PosLib.AppMode.isServerMode();
            

        }

        /// <summary>
        /// 登录进入系统
        /// </summary>
        public static void Login()
        {
        }


        #endregion
    }

    /// <summary>
    /// 选择物品触发事件参数
    /// </summary>
    public class SelectItemEventArgs : EventArgs
    {
        DataGridViewSelectedRowCollection dataGridViewRows;

        System.Data.DataView dataSource;

        String mItemNo;

        /// <summary>
        /// Only the item number is set; DataSource and DataGridViewRows stay null.
        /// </summary>
        public SelectItemEventArgs(String item_no)
        {
            this.mItemNo = item_no;
        }
        public SelectItemEventArgs(String item_no, System.Data.DataView dataSource)
        {
            this.mItemNo = item_no;
            this.dataSource = dataSource;
        }
        public SelectItemEventArgs(String item_no, System.Data.DataView dataSource, DataGridViewSelectedRowCollection dataGridViewRows)
        {
            this.mItemNo = item_no;
            this.dataSource = dataSource;
            this.dataGridViewRows = dataGridViewRows;
        }
        public DataGridViewSelectedRowCollection DataGridViewRows
        {
            get { return dataGridViewRows; }
            set { dataGridViewRows = value; }
        }

        public System.Data.DataView DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        /// <summary>
        /// Lower-case property exposing mItemNo, settable after construction.
        /// </summary>
        public String item_no
        {
            get { return mItemNo; }
            set { mItemNo = value; }
        }
    }
}
