/*
 * Builds a form that lists every parameter definition from the local database and lets the user
 * edit, reset and save their values. The constructor runs InitData, which sets the POS id, branch
 * and connection flag, then InitControl. InitControl loads the definitions into mSysDataDT,
 * creates a text box txtControl{i} and a label lblControl{i} for each row i, and fills each box
 * from the server or local database. Save and Restore Defaults walk mSysDataDT again and find each
 * box by that same name, so row order and control names must stay in step. Saving goes through
 * ParameterInfo: as a POS parameter when the row has an item id, and as a branch parameter
 * otherwise.
 */
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.PosBase;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// Base class for setting forms; most members are protected virtual, so a subclass can replace
    /// data loading, layout or saving.
    /// </summary>
    public class FormSetting : FormBase
    {


        #region 变量声明
        /// <summary>门店</summary>
        protected string mDefaultBranchNo;
        /// <summary>是否连接到数据库</summary>
        protected bool mIsConnServer;
        /// <summary>POS机编号</summary>
        protected string mPosId;
        /// <summary>POS文件地址</summary>
        protected string mStrInitFile;
        /// <summary>加密密码</summary>
        protected string _strValue;

        /// <summary>系统设置参数</summary>
        protected System.Data.DataTable mSysDataDT;
        #endregion

        #region 属性
        /// <summary>窗体运行模式：单机收银按门店读参数值</summary>
        protected EWindowMode Mode { get; set; } = EWindowMode.POS;

        /// <summary>本地库查询</summary>
        protected QueryEngine LocalDao
        {
            // Local engine, fetched on every access; InitControl calls getQueryEngine(true)
            // directly for the definition list.
            get { return PosLib.getQueryEngine(true); }
        }

        /// <summary>总部库查询</summary>
        protected QueryEngine ServerDao
        {
            // Head-office engine, used by InitControl only when mIsConnServer is true.
            get { return PosLib.getQueryEngine(false); }
        }
        #endregion

        #region 构造初始化

        /// <summary>
        /// 构造函数入口
        /// </summary>
        public FormSetting()
        {
            // InitData must run before InitControl, whose queries use mPosId, mDefaultBranchNo and
            // mIsConnServer. Both are virtual and called from this base constructor, so a derived
            // constructor body runs only after the controls exist. A subclass that needs Mode set
            // to POSCloud has to set it in an InitData override.
            InitializeComponent();
            InitData();
            InitControl();
            // These handlers are detached again in Dispose.
            this.KeyDown += new KeyEventHandler(this.FormSetting_KeyDown);
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            this.btn_Default.Click += new EventHandler(this.btn_Default_Click);
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 功能窗体KEY事件控制
        /// </summary>
        protected virtual void FormSetting_KeyDown(object sender, KeyEventArgs e)
        {
            Keys pressKey = e.KeyCode;
            if (pressKey == Keys.Escape)
            {
                // SuppressKeyPress keeps Escape from reaching the focused text box; KeyPreview is
                // on, so the form sees the key first.
                e.SuppressKeyPress = true;
                DialogResult dr = MessageBox.Show(Resources.Frm_Close_Query, Resources.Frm_Query, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // Cancel keeps the form open with its edits.
                if (dr == DialogResult.OK)
                {
                    Close();
                }
            }            
        }
        /// <summary>关闭</summary>
        protected virtual void btn_Close_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>恢复默认</summary>
        protected virtual void btn_Default_Click(object sender, System.EventArgs e)
        {
            // Row i's default goes into txtControl{i}; Find searches nested controls, and the [0]
            // index throws if no such box exists.
            for (int i = 0; i <= this.mSysDataDT.Rows.Count - 1; i++)
            {
                Control ctrl = this.panel_Main.Controls.Find("txtControl" + i, true)[0];
                // Only string defaults are copied; a DBNull or non-string default leaves the box's
                // current text unchanged.
                if (this.mSysDataDT.Rows[i]["Parm_Default"] is string tDefault)
                {
                    ctrl.Text = tDefault;
                }
            }
        }

        /// <summary>保存提交</summary>
        protected virtual void btn_Save_Click(object sender, System.EventArgs e)
        {
            bool isRestartWar = false;
            for (int i = 0; i <= this.mSysDataDT.Rows.Count - 1; i++)
            {

                Control ctrl = this.panel_Main.Controls.Find("txtControl" + i, true)[0];
                System.Data.DataRow curRow = this.mSysDataDT.Rows[i];
                string varValue=ctrl.Text.Trim();
                // A row with an item id saves as a POS parameter; an empty or DBNull id saves
                // under the branch id instead.
                if (!System.Convert.IsDBNull(curRow["Parm_Item_Id"]) && !"".Equals(curRow["Parm_Item_Id"]))
                {
                    // A false result from either save stops the loop and leaves the form open;
                    // rows before it have already been written.
                    if (!this.SaveValueForPos(curRow["Parm_Item_Id"], varValue.Trim()))
                    {
                        return;
                    }
                }
                else
                {
                    if (!this.SaveValueForBranch(curRow["Parm_Branch_Id"], varValue.Trim()))
                    {
                        return;
                    }
                }

                // A row with ParmVarType 2 needs a server restart. For example, saving rows of
                // types 1, 2 and 3 shows the restart notice once.
                if (!System.Convert.IsDBNull(curRow["ParmVarType"])
                    && Convert.ToInt32(curRow["ParmVarType"])==2)
                {
                    isRestartWar = true;
                }
            }
            // The notice is shown only after the form has been closed.
            btn_Close_Click(sender, e);
            if (isRestartWar)
            {
                MessageBox.Show("需要重启服务器才能生效", Resources.Frm_Prompt, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>保存参数</summary>
        protected virtual bool SaveParm()
        {
            return true;
        }
        #endregion
        #region 初始化
        /// <summary>
        /// 返回配置的默认参数值
        /// </summary>
        protected virtual System.String GetParmValue(System.Object objVarId, System.String defalutVal)
        {
            // Non-string ids, including DBNull, return the default without touching the cache.
            if (objVarId is string)
            {
                return GetParmValue(Config.SYS_PARM_DIC_KEY, objVarId, defalutVal);
            }
            return defalutVal;            
        }

        /// <summary>
        /// 返回配置的默认参数值
        /// </summary>
        protected virtual string GetParmValue(string dic, object objVarId, string defalutVal)
        {
            if (objVarId is string)
            {
                // Reads the parameter from the device cache; a null result means it is not stored
                // yet.
                var value = PosLib.getCurrentDevDataCacheIOAdpter().getSysParam(dic, (string)objVarId, null);

                if (value == null)
                {
                    // The default is written back so later reads find it. For example, an absent
                    // id with default '0' is cached as '0', and '0' is returned.
                    PosLib.getCurrentDevDataCacheIOAdpter().putSysParam(dic, (string)objVarId, defalutVal);
                    return defalutVal;
                }
                return value.ToString();
            }
            return defalutVal;
        }
        /// <summary>初始化界面-编辑框</summary>
        protected virtual void InitControl()
        {
            int i;
            string sql;

            //动态创建文本框           
            System.Windows.Forms.TextBox objTextBox;
            System.Windows.Forms.Label objLabel;
            // Definitions always come from the local database, even when values are read from the
            // server below.
            this.mSysDataDT = PosLib.getQueryEngine(true).queryDataSetSQL(SqlAdvSQLID.CSSC006_QueryParmVariableAll, null).Tables[0];
            for (i = 0; i <= this.mSysDataDT.Rows.Count - 1; i++)
            {
                //创建文本框
                objTextBox = new System.Windows.Forms.TextBox();
                try
                {
                    // ParmVarType 3 gets a 72-pixel multi-line box and other types a 24-pixel
                    // single-line box. If the type cannot be converted, the exception is swallowed
                    // and the box keeps its default height.
                    if (!System.Convert.IsDBNull(this.mSysDataDT.Rows[i]["ParmVarType"]) && System.Convert.ToInt32(this.mSysDataDT.Rows[i]["ParmVarType"]) == 3)
                    {
                        objTextBox.Multiline = true;
                        objTextBox.Height = 72;
                    }
                    else
                    {
                        objTextBox.Height = 24;
                    }
                }
                catch (Exception)
                {
                    //Do Nothing
                }
                objTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                objTextBox.Width = 200;
                objTextBox.Left = 150;
                // Rows are 28 pixels apart; for example, row 2 sits at top 56 and its label at 60.
                objTextBox.Top = i * 28;
                // This name is how btn_Save_Click and btn_Default_Click find the box for row i.
                objTextBox.Name = "txtControl" + i;
                // The per-POS value from PosData is read only for a POSCloud form and a row with
                // an item id; otherwise the branch value from BranchData is read by
                // Parm_Branch_Id.
                if (!System.Convert.IsDBNull(this.mSysDataDT.Rows[i]["Parm_Item_Id"])
                    && this.Mode == EWindowMode.POSCloud)
                {
                    sql = "Select parm_item_parm_current As val From PosData where parm_id='" + (this.mPosId + "").Replace("'", "''") + "' and parm_item_id=" + this.mSysDataDT.Rows[i]["Parm_Item_Id"];
                }
                else
                {
                    sql = "select parm_value As val from BranchData where parm_id ='" + (this.mDefaultBranchNo + "").Replace("'", "''") + "' and parm_item_id = " + this.mSysDataDT.Rows[i]["Parm_Branch_Id"];
                }
                if (this.mIsConnServer)
                {
                    // On the server, a DBNull result leaves the box empty and any other value is
                    // shown; the query runs a second time to fetch that value.
                    if (!object.ReferenceEquals(this.ServerDao.queryForObject(sql), System.DBNull.Value))
                    {
                        objTextBox.Text = System.Convert.ToString(this.ServerDao.queryForObject(sql));
                    }
                }
                else
                {
                    // Locally, a null result (no row) falls back to Parm_Default through ??, while
                    // DBNull leaves the box empty.
                    if (!object.ReferenceEquals(this.LocalDao.queryForObject(sql), System.DBNull.Value))
                    {
                        //本门店没有自己的值时显示默认值
                        objTextBox.Text = System.Convert.ToString(this.LocalDao.queryForObject(sql) ?? this.mSysDataDT.Rows[i]["Parm_Default"]);
                    }
                }
                this.panel_Main.Controls.Add(objTextBox);

                //创建文本框注释
                objLabel = new System.Windows.Forms.Label();
                objLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                objLabel.Height = 24;
                objLabel.Width = 150;
                objLabel.Left = 10;
                objLabel.Top = objTextBox.Top + 4;
                objLabel.Name = "lblControl" + i;
                // Labels whose definition has no description stay blank.
                if (!object.ReferenceEquals(this.mSysDataDT.Rows[i]["ParmVarDesc"], System.DBNull.Value))
                {
                    objLabel.Text = System.Convert.ToString(this.mSysDataDT.Rows[i]["ParmVarDesc"]);
                }
                this.panel_Main.Controls.Add(objLabel);
            }
            //高度：窗体随参数行加高，按钮在参数行下方
            this.panel_Main.Height = this.mSysDataDT.Rows.Count * 28;
            // The client height is the panel's bottom plus the 50-pixel footer. For example, 10
            // rows give a 280-pixel panel starting at 40, so the height is 370.
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.panel_Main.Bottom + this.panel_Footer.Height);
        }

        /// <summary>初始化界面数据</summary>
        protected virtual void InitData()
        {
            //默认参数设置
            this.mPosId = Config.POS_ID;
            //门店
            this.mDefaultBranchNo = ParameterInfo.Default_Branch;
            // A runtime IS_CONN_SERVER entry overrides the back-end setting; it must hold a bool,
            // or the cast throws.
            if (!Config.RunConfigs.ContainsKey("IS_CONN_SERVER"))
            {
                // Without that entry, only the exact string 'Y' counts as connected.
                this.mIsConnServer = ("Y".Equals(Config.BCKEND_CONFIG[FormConfig.BCK_CONN_SERVER]));
            }
            else
            {
                this.mIsConnServer = (bool)Config.RunConfigs["IS_CONN_SERVER"];
            }
            /* 相关配置文件目录 */
            this.mStrInitFile = "./Config/pos.ini";
        }

        /// <summary>
        /// 保存本地值
        /// </summary>
        protected virtual bool SaveValueForBranch(object objVarId, object objValue)
        {
            return SaveValueForBranch(Config.BRANCH_PARM_DIC_KEY, objVarId, objValue);
        }

        /// <summary>
        /// 保存到参数类型，并同步
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="objVarId"></param>
        /// <param name="objValue"></param>
        /// <returns></returns>
        protected virtual bool SaveValueForBranch(string dic, object objVarId, object objValue)
        {
            // Null and DBNull values are both stored as an empty string.
            if (objValue == null)
            {
                objValue = "";
            }
            if (objValue == System.DBNull.Value)
            {
                objValue = "";
            }
            // objVarId and objValue must be strings at this point; otherwise the casts throw
            // InvalidCastException.
            var v = ParameterInfo.getSysParameter(EParameter.Branch, ((System.String)objVarId));
            if (v == null)
            {
                // A parameter not found yet is created under dic; an existing one is updated
                // through the overload that takes no dictionary key.
                ParameterInfo.setSysParameter(dic, EParameter.Branch, (String)objVarId, (String)objValue);
            }
            else
            {             
                ParameterInfo.setSysParameter(EParameter.Branch, ((System.String)objVarId), (String)objValue);                
            }
            // Returns true whenever no exception was thrown.
            return true;
        }
        /// <summary>
        /// 保存POS值
        /// </summary>
        protected virtual bool SaveValueForPos(object objVarId, object objValue)
        {
            return SaveValueForPos(Config.POS_PARM_DIC_KEY, objVarId, objValue);
        }
        /// <summary>保存POS值</summary>
        protected virtual bool SaveValueForPos(string dic, object objVarId, object objValue)
        {
            if (objValue == null)
            {
                objValue = "";
            }
            if (objValue == System.DBNull.Value)
            {
                objValue = "";
            }
            // Unlike the branch path, the lookup here is made within dic.
            var v = ParameterInfo.getSysParameter(dic, EParameter.Pos, ((System.String)objVarId));
            if (v == null)
            {
                ParameterInfo.setSysParameter(dic, EParameter.Pos, (String)objVarId, (String)objValue);
            }
            else
            {
                ParameterInfo.setSysParameter(EParameter.Pos, ((System.String)objVarId), (String)objValue);
            }
            return true;
        }
        #endregion

        #region 资源清理
        /// <summary>
        /// 资源清理
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The parameter table is released before the base Dispose runs.
            if (this.mSysDataDT != null)
            {
                this.mSysDataDT.Rows.Clear();
                this.mSysDataDT.Dispose();
                this.mSysDataDT = null;
            }
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            this.KeyDown -= new KeyEventHandler(this.FormSetting_KeyDown);
            this.btn_Close.Click -= new EventHandler(this.btn_Close_Click);
            this.btn_Default.Click -= new EventHandler(this.btn_Default_Click);
            this.btn_Save.Click -= new EventHandler(this.btn_Save_Click);
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The footer buttons are protected so subclasses can reach them; their handlers are
        /// attached in the constructor rather than by the designer.
        /// </summary>
        protected SOLRANIX.ZM.GarviLio.LHButton btn_Close;
        protected SOLRANIX.ZM.GarviLio.LHButton btn_Default;
        protected SOLRANIX.ZM.GarviLio.LHButton btn_Save;
        private System.Windows.Forms.Label lbl_Line;
        protected SOLRANIX.ZM.GarviLio.LHLabel lbl_Note;
        protected SOLRANIX.ZM.GarviLio.LHLabel label_Title;
        protected SOLRANIX.ZM.GarviLio.LHPanel panel_Footer;
        /// <summary>
        /// Holds the generated rows; InitControl resizes it to 28 pixels per row, and it scrolls
        /// when content overflows.
        /// </summary>
        protected SOLRANIX.ZM.GarviLio.LHPanel panel_Main;
        protected SOLRANIX.ZM.GarviLio.LHPanel panel_Title;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Title = new SOLRANIX.ZM.GarviLio.LHPanel();
            this.label_Title = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.panel_Main = new SOLRANIX.ZM.GarviLio.LHPanel();
            this.panel_Footer = new SOLRANIX.ZM.GarviLio.LHPanel();
            this.lbl_Line = new System.Windows.Forms.Label();
            this.lbl_Note = new SOLRANIX.ZM.GarviLio.LHLabel();
            this.btn_Save = new SOLRANIX.ZM.GarviLio.LHButton();
            this.btn_Default = new SOLRANIX.ZM.GarviLio.LHButton();
            this.btn_Close = new SOLRANIX.ZM.GarviLio.LHButton();
            this.panel_Title.SuspendLayout();
            this.panel_Footer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Title
            // 
            this.panel_Title.Controls.Add(this.label_Title);
            this.panel_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Title.Height = 40;
            this.panel_Title.Name = "panel_Title";
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Location = new System.Drawing.Point(10, 12);
            this.label_Title.Name = "label_Title";
            // 
            // panel_Main
            // 
            this.panel_Main.AutoScroll = true;
            this.panel_Main.Location = new System.Drawing.Point(0, 40);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(380, 300);
            // 
            // panel_Footer
            // 
            this.panel_Footer.Controls.Add(this.btn_Close);
            this.panel_Footer.Controls.Add(this.btn_Default);
            this.panel_Footer.Controls.Add(this.btn_Save);
            this.panel_Footer.Controls.Add(this.lbl_Note);
            this.panel_Footer.Controls.Add(this.lbl_Line);
            this.panel_Footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Footer.Height = 50;
            this.panel_Footer.Name = "panel_Footer";
            // 
            // lbl_Line
            // 
            this.lbl_Line.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Line.Height = 1;
            this.lbl_Line.Name = "lbl_Line";
            // 
            // lbl_Note
            // 
            this.lbl_Note.AutoSize = true;
            this.lbl_Note.Location = new System.Drawing.Point(10, 18);
            this.lbl_Note.Name = "lbl_Note";
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(110, 10);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(80, 30);
            this.btn_Save.Text = "保存";
            // 
            // btn_Default
            // 
            this.btn_Default.Location = new System.Drawing.Point(200, 10);
            this.btn_Default.Name = "btn_Default";
            this.btn_Default.Size = new System.Drawing.Size(80, 30);
            this.btn_Default.Text = "恢复默认";
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(290, 10);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(80, 30);
            this.btn_Close.Text = "关闭";
            // 
            // FormSetting
            // 
            this.ClientSize = new System.Drawing.Size(380, 390);
            this.Controls.Add(this.panel_Main);
            this.Controls.Add(this.panel_Footer);
            this.Controls.Add(this.panel_Title);
            this.KeyPreview = true;
            this.Name = "FormSetting";
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.panel_Footer.ResumeLayout(false);
            this.panel_Footer.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
