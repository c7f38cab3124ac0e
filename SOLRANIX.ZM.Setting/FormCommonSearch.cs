/*
 * Shows a code lookup dialog driven by a search configuration Hashtable fetched for the given
 * SearchCodeFlag. The constructor reads that table to set the title, result key, grid table and
 * multi-select mode, then wires the handlers. Pressing Enter or the search button runs
 * btn_Search_Click, which binds the queried DataTable to the grid. Confirm, double-click or Enter
 * in the grid hides the form and sets DialogResult; eventSelect copies the key column of the
 * current row into Value. Stored-procedure configs and connected views query the server engine;
 * all other cases query the local engine.
 */
using SOLRANIX.ZM.Data;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.PosBase;



namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 通用查询窗体
    /// </summary>
    public class FormCommonSearch : FormPopup
    {

        #region 变量
        /// <summary>
        /// 查询信息
        /// </summary>
        private System.Collections.Hashtable mSearchInfo;
        /// <summary>
        /// 搜索框值
        /// </summary>
        private string mSearchValue;
        /// <summary>
        /// 是否主动查询修改支持F5
        /// </summary>
        private bool mIsActiveSearch = false;
        /// <summary>
        /// 门店
        /// </summary>
        private string mDefaultBranchNo = ParameterInfo.Default_Branch;
        /// <summary>
        /// 是否连接到数据库
        /// </summary>
        private bool mIsConnServer = "Y".Equals(Config.BCKEND_CONFIG[FormConfig.BCK_CONN_SERVER]);
        /// <summary>
        /// 查询结果
        /// </summary>
        private System.Data.DataTable mSysDataDT;
        #endregion

        #region 查询
        /// <summary>本地库查询</summary>
        private QueryEngine LocalDao
        {
            // The true argument selects the local database engine; the property calls
            // getQueryEngine on every access, so the form stores no engine of its own.
            get { return PosLib.getQueryEngine(true); }
        }

        /// <summary>总部库查询</summary>
        private QueryEngine ServerDao
        {
            // The false argument selects the head-office engine, used for stored-procedure
            // searches and for view searches when mIsConnServer is set.
            get { return PosLib.getQueryEngine(false); }
        }

        /// <summary>
        /// 存储过程查询：只按编码查询，没有有效性条件
        /// </summary>
        private void CreateProceSubForm()
        {
            // Stored-procedure searches take no validity condition, so the on/off toggle is
            // hidden; seachByProcess never reads it.
            this.lbl_Valid.Visible = false;
        }

        /// <summary>
        /// 存储过程查询(总部库)
        /// </summary>
        private void seachByProcess()
        {
            BasicSQL basicSQL = new BasicSQL();
            basicSQL.TableName = mSearchInfo[FormConfig.KEY_VIEW_TABLE] + "";
            // Each '*' becomes '%' and one '%' is appended, so 'A*1' is passed as 'A%1%' and an
            // empty box as '%'.
            basicSQL.Parm.add("VALUE", (this.mSearchValue.Replace('*', '%') + '%'));
            // This path always queries the server engine, whatever mIsConnServer says, and
            // replaces the previous result table.
            this.mSysDataDT = this.ServerDao.queryForDataTable(SqlAdvSQLID.CSSC000_SearchProc, basicSQL);
            dgv_Search.DataSource = this.mSysDataDT;
        }

        /// <summary>
        /// 选中行的编号向外传值
        /// </summary>
        private void eventSelect(object sender, EventArgs e)
        {
            // Three guards: a current row, a loaded result table, and a result table that has the
            // configured key column; if any fails, Value keeps its previous content.
            if (this.dgv_Search.CurrentRow != null && this.mSysDataDT != null
                && this.mSysDataDT.Columns.Contains(mSearchInfo[FormConfig.KEY_VIEW_KEY] + ""))
            {
                // The grid row index is used directly as the DataTable row index, and the cell is
                // turned into a string by concatenation, so DBNull becomes an empty string.
                this.Value = this.mSysDataDT.Rows[this.dgv_Search.CurrentRow.Index][mSearchInfo[FormConfig.KEY_VIEW_KEY] + ""] + "";
            }
        }

        /// <summary>
        /// 确定按钮、有效性切换
        /// </summary>
        private void addKeyClickEvents()
        {
            // The confirm button and validity label are wired here; the search button is wired in
            // InitializeComponent instead.
            this.btn_Confirm.Click += new EventHandler(this.btn_Confirm_Click);
            this.lbl_Valid.Click += new EventHandler(this.lbl_Valid_Click);
        }

        /// <summary>
        /// 确定：选中当前行
        /// </summary>
        private void btn_Confirm_Click(object sender, EventArgs e)
        {
            // With no current row the click does nothing and the dialog stays open.
            if (this.dgv_Search.CurrentRow != null)
            {
                this.Hide();
                // Value is filled before DialogResult is set, so a caller reading Value after an
                // OK result sees the selected key.
                eventSelect(sender, e);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// 有效性条件切换(on/off)
        /// </summary>
        private void lbl_Valid_Click(object sender, EventArgs e)
        {
            // Any text other than 'on', including the empty initial text, becomes 'on', so the
            // first click turns the validity filter on and the next turns it off.
            this.lbl_Valid.Text = "on".Equals(this.lbl_Valid.Text) ? "off" : "on";
        }
        #endregion

        #region 初始化窗体
        /// <summary>
        /// The passed value only pre-fills the search box; no search runs until Enter or the search
        /// button.
        /// </summary>
        public FormCommonSearch(SearchCodeFlag flg, string value)
        {
            InitializeComponent();
            this.Flag = flg;
            this.txt_Code.Text = value;//设置传进来的值
            // Every later step reads this table. If the KEY_FRM_NAME entry is absent, the ToString
            // call below throws.
            this.mSearchInfo = Config.GetBranchSearchConfig(this.Flag);
            this.Text = mSearchInfo[FormConfig.KEY_FRM_TITLE] + Resources.Frm_Search;

            //向外传值为ObjectName
            this.ObjName = mSearchInfo[FormConfig.KEY_FRM_NAME].ToString();

            //初始化为不添加默认条件
            this.MuteChoose = false;

            //表格主要信息
            dgv_Search.BasePanel = pan_GridInfo;
            dgv_Search.DefaultNoColumnHide = false;
            dgv_Search.Tag = SqlAdvSQLTableId.BasicManager;
            dgv_Search.FormId = this.Name;
            //DbDictionary主键
            dgv_Search.SysPrintId = mSearchInfo[FormConfig.KEY_VIEW_TABLE] + "";
            dgv_Search.TableName = mSearchInfo[FormConfig.KEY_VIEW_TABLE] + "";
            // Boolean.Parse accepts only true or false text, in any case, so an absent entry,
            // which concatenates to an empty string, throws FormatException.
            dgv_Search.MultiSelect = Boolean.Parse(mSearchInfo[FormConfig.KEY_MULTI] + "");

            //窗体关闭的处理
            this.FormClosed += new FormClosedEventHandler(this.outFrmClose);

            /**
            * 优先显示子窗体类型为存储过程的查询界面
            **/
            if ("PROC".Equals(mSearchInfo[FormConfig.KEY_VIEW_TYPE] + ""))
            {
                CreateProceSubForm();
            }

            //查询文本输入框的回车绑定
            this.txt_Code.KeyPress += new KeyPressEventHandler(txt_Code_KeyPress);

            //选中时的处理事件
            dgv_Search.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.cellMouseDoubleClick);
            //选择行时的动作
            dgv_Search.KeyDown += new KeyEventHandler(this.rowKeyDown);

            addKeyClickEvents();
        }
        #endregion

        #region 事件
        /// <summary>
        /// 搜索构造结束
        /// </summary>
        private void outFrmClose(object sender, FormClosedEventArgs e)
        {
            //提示收银机资料已经修改，进行同步
            if ("Y".Equals(PosLib.DEV_CONFIG.SyncBillNotice)
                && PosLib.getCurrentZmDataService() != null
                && PosLib.getCurrentZmDataService().getDataSyncAdpter() != null)
            {
                // Runs only when the sync notice setting is exactly 'Y' and both the data service
                // and its sync adapter exist.
                PosLib.getCurrentZmDataService().getDataSyncAdpter().syncChangedData(false, false);
            }
        }

        /**
         * 关闭窗体
         */
        protected override void btn_Close_Click(object sender, System.EventArgs e)
        {
            // Closing only hides the form and sets Cancel; Value is left as it was, so callers
            // should check DialogResult before reading it.
            this.Hide();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btn_Search_Click(object sender, System.EventArgs e)
        {
            // Leading and trailing spaces are dropped before the wildcard conversion below.
            this.mSearchValue = this.txt_Code.Text.Trim();

            // An absent view type concatenates to an empty string, so it takes neither the PROC
            // nor the VIEW branch.
            string viewType = mSearchInfo[FormConfig.KEY_VIEW_TYPE] + "";
            //是存储过程
            if ("PROC".Equals(viewType))
            {
                seachByProcess();
                return;
            }

            //重设SQL执行的便利
            BasicSQL basicSQL = new BasicSQL();
            //是视图
            if ("VIEW".Equals(viewType))
            {
                // Only VIEW configs set a table name; other types leave BasicSQL.TableName unset.
                basicSQL.TableName = mSearchInfo[FormConfig.KEY_VIEW_TABLE] + "";
            }

            //多表查询处理
            if (mSearchInfo.ContainsKey(FormConfig.KEY_FROM_TABLE))
            {
                // FROMTABLES is added only when the config has that key, unlike the parameters
                // below, which are always sent.
                basicSQL.Parm.add("FROMTABLES", mSearchInfo[FormConfig.KEY_FROM_TABLE]);
            }
            basicSQL.Parm.add("KEY", this.Flag);
            basicSQL.Parm.add("VALUE", (this.mSearchValue.Replace('*', '%') + '%'));//转换成%
            //不选择有效性时 移除此条件 选择时恢复
            if ("on".Equals(this.lbl_Valid.Text))
            {
                // NOTE is '1' only while the label reads 'on'. The label starts with no text, so a
                // new form searches with '0' until the label is clicked.
                basicSQL.Parm.add("NOTE", "1");
            }
            else
            {
                basicSQL.Parm.add("NOTE", "0");
            }
            //调用视图查询 注意有的视图没有branch_no 但是有的条件已经写成了{no}
            basicSQL.Parm.add("branch_no", this.mDefaultBranchNo);
            // The server engine is used only when connected and when the view type equals
            // FormConfig.KEY_VIEW_VIEW; every other combination reads the local database.
            if (this.mIsConnServer && viewType.Equals(FormConfig.KEY_VIEW_VIEW))
            {
                this.mSysDataDT = this.ServerDao.queryForDataTable(SqlAdvSQLID.CSSC000_Search, basicSQL);
            }
            else
            {
                this.mSysDataDT = this.LocalDao.queryForDataTable(SqlAdvSQLID.CSSC000_Search, basicSQL);
            }
            // Rebinding replaces the grid contents with the new result table.
            dgv_Search.DataSource = this.mSysDataDT;
        }

        /**
         * 决定输出结果的操作
         */
        private void cellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            /**
             * 根据多选判断双击的动作
             */
            if (dgv_Search.MultiSelect)
            {
                // With multi-select on, the row is not checked for a key column: any data row
                // gives OK, and a header double-click (RowIndex -1) gives Cancel.
                if (e.RowIndex > -1)
                {
                    // Value is copied from the current row only when mIsActiveSearch is true;
                    // otherwise the dialog ends with OK and Value keeps what it had.
                    if (this.mIsActiveSearch)
                    {
                        this.Hide();//dispose
                        eventSelect(sender, e);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        this.Hide();
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
                else
                {
                    if (this.mIsActiveSearch)
                    {
                        this.Hide();//dispose
                        eventSelect(sender, e);
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    }
                    else
                    {
                        this.Hide();
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    }
                }
                return;
            }
            /**
             * 单选
             */
            if (e.RowIndex > -1)
            {
                //判断是否有编号字段
                System.Data.DataRow dr = this.mSysDataDT.Rows[e.RowIndex];
                // In single-select mode a data row ends the dialog only if the result table has
                // the configured key column; otherwise the double-click is ignored.
                if (dr.Table.Columns.Contains(mSearchInfo[FormConfig.KEY_VIEW_KEY] + ""))
                {
                    if (this.mIsActiveSearch)
                    {
                        this.Hide();//dispose
                        eventSelect(sender, e);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        this.Hide();
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
            }
            else
            {
                // Double-clicking a header in single-select mode cancels, as it does in
                // multi-select mode.
                if (this.mIsActiveSearch)
                {
                    this.Hide();//dispose
                    eventSelect(sender, e);
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    this.Hide();
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// 输入框回车事件
        /// </summary>
        void txt_Code_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same search as the button, then checks how many rows came back.
            if (e.KeyChar == ((char)Keys.Enter))
            {
                //响应自动搜索
                this.btn_Search_Click(sender, e);
                // If the search leaves mSysDataDT null, nothing further happens; with zero or
                // several rows the grid is left as it is.
                if (this.mSysDataDT == null)
                {
                    return;
                }
                else if (this.mSysDataDT.Rows.Count == 1)
                {
                    //修改为选中一条数据时给该屏输入焦点
                    dgv_Search.CurrentCell = dgv_Search.Rows[0].Cells[0];
                    // With exactly one match, the first cell of that row becomes current and
                    // editing starts, so input moves to the grid's single row.
                    dgv_Search.BeginEdit(false);
                }
            }
        }

        /// <summary>
        /// 选择行的事件
        /// </summary>
        private void rowKeyDown(object sender, KeyEventArgs e)
        {
            //当前选中的行项目向外传值
            if (this.dgv_Search.CurrentRow != null)
            {
                // Enter off a data row hides the form, returning None or Cancel; other keys move in
                // the grid (Escape closes the form in FormPopup).
                if (e.KeyCode == Keys.Enter && this.dgv_Search.CurrentRow.Index > -1)
                {
                    // Enter on a data row ends with OK; Value is filled from that row only when
                    // mIsActiveSearch is true.
                    if (this.mIsActiveSearch)
                    {
                        this.Hide();//dispose
                        eventSelect(sender, e);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        this.Hide();
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    if (this.mIsActiveSearch)
                    {
                        this.Hide();//dispose
                        eventSelect(sender, e);
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                    }
                    else
                    {
                        this.Hide();
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    }
                }
            }
        }


        #endregion
        #region 属性
        /**
         * 对象编号
         */
        public SearchCodeFlag Flag
        {
            // Set by the constructor before the search config is looked up; btn_Search_Click also
            // sends it as the KEY parameter.
            set;
            get;
        }
        /// <summary>
        /// 双击选择时是否传值
        /// </summary>
        public bool MuteChoose { get; set; }

        /// <summary>
        /// 定义查询结果类型
        /// </summary>
        public string ObjName
        {
            // Filled from the config's KEY_FRM_NAME entry in the constructor.
            set;
            get;
        }
        /// <summary>
        /// 定义查询结果码单值
        /// </summary>
        public string Value
        {
            // Written only by eventSelect; stays null until a row is selected while the key column
            // is present.
            set;
            get;
        }
        #endregion
        #region 释放资源
        /// <summary>
        /// 资源清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            mSearchInfo.Clear();

            //查询结果优先手动释放，防止内存占用，大概每次搜索24m
            if (this.mSysDataDT != null)
            {
                this.mSysDataDT.Rows.Clear();
                this.mSysDataDT.Dispose();
                // Nulling the field keeps a later Dispose call from touching the disposed table.
                this.mSysDataDT = null;
            }
            DataGridView gridView = this.dgv_Search;
            if (gridView != null)
            {
                //仅清除的话会有数据改变的错误
                gridView.DataSource = null;
                gridView.Dispose();
                // Only the local variable is set to null; dgv_Search still refers to the disposed
                // grid.
                gridView = null;
            }
            // The base Dispose runs last, after the grid and the result table are released.
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// Designer container, checked for null before disposal.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SOLRANIX.ZM.GarviLio.LHButton btn_Search;
        private SOLRANIX.ZM.GarviLio.LHButton btn_Confirm;
        /// <summary>
        /// Result grid, bound to mSysDataDT; eventSelect and the double-click handler use its row
        /// indexes directly on that table.
        /// </summary>
        private SOLRANIX.ZM.GarviLio.LHDataGridView dgv_Search;
        private SOLRANIX.ZM.GarviLio.LHPanelFrameTitle pft_Search;
        private SOLRANIX.ZM.GarviLio.LHPanelFrameTitle pft_Result;
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Code;
        /// <summary>
        /// Validity toggle: its text being 'on' or anything else decides the NOTE parameter, and it
        /// is hidden for stored-procedure configs.
        /// </summary>
        private SOLRANIX.ZM.GarviLio.LHLabel lbl_Valid;
        private System.Windows.Forms.Label lbl_Line;
        private SOLRANIX.ZM.GarviLio.LHPanelFrame pan_SearchInfo;
        private SOLRANIX.ZM.GarviLio.LHPanelFrame pan_GridInfo;
        private SOLRANIX.ZM.GarviLio.LHPanel pan_Main;
        /// <summary>
        /// Search box: the constructor fills it with the passed value, and Enter in it triggers a
        /// search.
        /// </summary>
        private System.Windows.Forms.TextBox txt_Code;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.pan_Main = new SOLRANIX.ZM.GarviLio.LHPanel();
            this.pan_SearchInfo = new SOLRANIX.ZM.GarviLio.LHPanelFrame();
            this.pft_Search = new SOLRANIX.ZM.GarviLio.LHPanelFrameTitle();
            this.lbl_Code = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.txt_Code = new System.Windows.Forms.TextBox();
            this.lbl_Valid = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.btn_Search = new SOLRANIX.ZM.GarviLio.LHButton();
            this.btn_Confirm = new SOLRANIX.ZM.GarviLio.LHButton();
            this.lbl_Line = new System.Windows.Forms.Label();
            this.pan_GridInfo = new SOLRANIX.ZM.GarviLio.LHPanelFrame();
            this.pft_Result = new SOLRANIX.ZM.GarviLio.LHPanelFrameTitle();
            this.dgv_Search = new SOLRANIX.ZM.GarviLio.LHDataGridView();
            this.pan_Main.SuspendLayout();
            this.pan_SearchInfo.SuspendLayout();
            this.pan_GridInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Search)).BeginInit();
            this.SuspendLayout();
            // 
            // pan_Main
            // 
            this.pan_Main.Controls.Add(this.pan_GridInfo);
            this.pan_Main.Controls.Add(this.pan_SearchInfo);
            this.pan_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan_Main.Name = "pan_Main";
            // 
            // pan_SearchInfo
            // 
            this.pan_SearchInfo.Controls.Add(this.btn_Confirm);
            this.pan_SearchInfo.Controls.Add(this.btn_Search);
            this.pan_SearchInfo.Controls.Add(this.lbl_Valid);
            this.pan_SearchInfo.Controls.Add(this.txt_Code);
            this.pan_SearchInfo.Controls.Add(this.lbl_Code);
            this.pan_SearchInfo.Controls.Add(this.lbl_Line);
            this.pan_SearchInfo.Controls.Add(this.pft_Search);
            this.pan_SearchInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan_SearchInfo.Height = 80;
            this.pan_SearchInfo.Name = "pan_SearchInfo";
            // 
            // pft_Search
            // 
            this.pft_Search.Dock = System.Windows.Forms.DockStyle.Top;
            this.pft_Search.Name = "pft_Search";
            // 
            // lbl_Code
            // 
            this.lbl_Code.AutoSize = true;
            this.lbl_Code.Location = new System.Drawing.Point(10, 40);
            this.lbl_Code.Name = "lbl_Code";
            this.lbl_Code.Text = "编码";
            // 
            // txt_Code
            // 
            this.txt_Code.Location = new System.Drawing.Point(60, 36);
            this.txt_Code.Name = "txt_Code";
            this.txt_Code.Size = new System.Drawing.Size(200, 24);
            // 
            // lbl_Valid
            // 
            this.lbl_Valid.AutoSize = true;
            this.lbl_Valid.Location = new System.Drawing.Point(270, 40);
            this.lbl_Valid.Name = "lbl_Valid";
            // 
            // btn_Search
            // 
            this.btn_Search.Location = new System.Drawing.Point(340, 34);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(80, 28);
            this.btn_Search.Text = "查询";
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Location = new System.Drawing.Point(430, 34);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(80, 28);
            this.btn_Confirm.Text = "确定";
            // 
            // lbl_Line
            // 
            this.lbl_Line.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Line.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbl_Line.Height = 1;
            this.lbl_Line.Name = "lbl_Line";
            // 
            // pan_GridInfo
            // 
            this.pan_GridInfo.Controls.Add(this.dgv_Search);
            this.pan_GridInfo.Controls.Add(this.pft_Result);
            this.pan_GridInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pan_GridInfo.Name = "pan_GridInfo";
            // 
            // pft_Result
            // 
            this.pft_Result.Dock = System.Windows.Forms.DockStyle.Top;
            this.pft_Result.Name = "pft_Result";
            // 
            // dgv_Search
            // 
            this.dgv_Search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Search.Name = "dgv_Search";
            // 
            // FormCommonSearch
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.pan_Main);
            this.Name = "FormCommonSearch";
            this.pan_Main.ResumeLayout(false);
            this.pan_SearchInfo.ResumeLayout(false);
            this.pan_SearchInfo.PerformLayout();
            this.pan_GridInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Search)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
