/*
 * Reads and writes two SQLite databases of a point-of-sale station through two helpers: itemHelper
 * for master data such as items, classes, members, payment ways, settings and promotion plans, and
 * saleHelper for sales, payments, hung bills and shift handovers. CreateItem and CreateSale build
 * each schema with create-if-missing statements, and CreateSystemTable also seeds default
 * settings. Most inserts are built by reflection. GetColumnProperties picks a model's lower-case
 * properties, and GetInsertSql and GetInsertParam turn them into matching column lists and named
 * parameters, so property names must equal column names. Multi-row writes either open and finish
 * their own transaction on saleHelper or run inside one the caller got from BeginDynamicTrans and
 * must commit itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using System.Data.SQLite;

namespace SOLRANIX.ZM.Data
{
    using Common;

    /// <summary>
    /// Data access over two SQLite helpers: itemHelper for the item database and saleHelper for the
    /// sales database. Each paging method below picks its helper, so the same call always reaches
    /// the same database file.
    /// </summary>
    public partial class SqliteDal
    {
        /// <summary>
        /// 辅助访问对象-平时数据库
        /// </summary>
        SqliteHelper itemHelper;

        /// <summary>
        /// 辅助访问对象-销售数据库
        /// </summary>
        SqliteHelper saleHelper;

        
        /// <summary>
        /// 初始化 <see cref="SqliteDal">SqliteDal</see> 类型的新实例
        /// </summary>
        /// <param name="itemHelper">平时数据库辅助访问对象</param>
        /// <param name="saleHelper">销售数据库辅助访问对象</param>
        public SqliteDal(SqliteHelper itemHelper, SqliteHelper saleHelper)
        {
            // 记录日志
            Logger.Info(null);

            // 字段赋值
            this.itemHelper = itemHelper;
            // Neither helper is checked for null here. A null itemHelper only fails later, with a
            // NullReferenceException, when a paging method first uses it.
            this.saleHelper = saleHelper;
        }

        
        /// <summary>
        /// Hands out the stored helper instance itself, so code in this assembly can run its own
        /// statements against the same item database the methods here use. Whatever the constructor
        /// received, null included, comes back unchanged.
        /// </summary>
        internal SqliteHelper GetItemHelper()
        {
            return this.itemHelper;
        }

        /// <summary>
        /// Returns the sales-database helper. Statements and transactions made through it reach the
        /// same database as the hung-bill, flow, cashier-payment and handover methods here.
        /// </summary>
        internal SqliteHelper GetSaleHelper()
        {
            return this.saleHelper;
        }


        
        /// <summary>
        /// The returned transaction belongs to the item database only, and the caller owns commit,
        /// rollback and disposal. None of the methods here that accept an IDbTransaction write
        /// through itemHelper, so this transaction only fits statements the caller issues through
        /// GetItemHelper.
        /// </summary>
        public IDbTransaction BeginStaticTrans()
        {
            // 平时数据（商品库）事务
            return this.itemHelper.BeginTransaction();
        }

        
        /// <summary>
        /// Pair this with SaleFlow_Save, PayFlow_Save and VipAccList_Add. All three write through
        /// saleHelper inside the caller's transaction and neither commit nor roll back, so a sale's
        /// lines, payments and point entries are kept or dropped together by the caller's one
        /// commit or rollback.
        /// </summary>
        public IDbTransaction BeginDynamicTrans()
        {
            // 销售数据（交易库）事务
            return this.saleHelper.BeginTransaction();
        }

        
        /// <summary>
        /// Each Create method uses create table if not exists, so on a database where the table
        /// already exists nothing changes. A column added to this statement does not appear in an
        /// existing t_item. item_no is the primary key, so there is one row per item number.
        /// </summary>
        private void CreateItemTable()
        {
            // 商品档: item_rem 助记码, item_subno 货号
            this.itemHelper.ExecuteNonQuery("create table if not exists t_item (item_no varchar(100), item_subno varchar(100), item_name varchar(100), item_subname varchar(100), item_rem varchar(100), item_clsno varchar(100), item_brand varchar(100), unit_no varchar(100), item_size varchar(100), price numeric(16,4), in_price numeric(16,4), cost_price numeric(16,4), sale_price numeric(16,4), min_price numeric(16,4), vip_price numeric(16,4), vip_price2 numeric(16,4), vip_price3 numeric(16,4), vip_price4 numeric(16,4), vip_price5 numeric(16,4), measure_flag integer, change_price varchar(100), en_dis varchar(100), vip_acc_flag varchar(100), item_stock varchar(100), combine_sta integer, promote_flag varchar(100), spec_flag varchar(100), gift_flag varchar(100), sale_duty_rate numeric(16,4), status varchar(100), primary key (item_no))");
        }

        
        /// <summary>
        /// Because item_barcode alone is the key, ItemBarcode_GetItemNoByBarCode can match at most
        /// one row and so returns a single item number.
        /// </summary>
        private void CreateItembarcodeTable()
        {
            // 商品条码: 一个商品可有多个条码
            this.itemHelper.ExecuteNonQuery("create table if not exists t_item_barcode (item_barcode varchar(100) not null, item_no varchar(100) not null, primary key (item_barcode))");
        }

        
        /// <summary>
        /// return_rate here is read back by ItemBrand_GetReturnRate. That method turns a missing
        /// brand and a null rate alike into 0.
        /// </summary>
        private void CreateItembrandTable()
        {
            this.itemHelper.ExecuteNonQuery("create table if not exists t_item_brand (item_brand varchar(100) not null, item_brandname varchar(100), return_rate numeric(16,4), primary key (item_brand))");
        }

        
        /// <summary>
        /// cls_parent links a class to its parent. ItemCls_GetDataTableByParam treats a null or
        /// empty cls_parent as a top-level class. item_clsno is the key, so each class number
        /// appears once.
        /// </summary>
        private void CreateItemclsTable()
        {
            this.itemHelper.ExecuteNonQuery("create table if not exists t_itemcls (cls_parent varchar(100), comp_rate numeric(16,4), display_flag varchar(100), item_clsname varchar(100), item_clsno varchar(100), item_flag varchar(100), return_rate numeric(16,4), trans_flag varchar(100), primary key (item_clsno))");
        }

        
        /// <summary>
        /// The key pairs class and size, so the same size code may repeat under different classes.
        /// ItemCls_GetSmallClsDataTablePage counts and pages the rows of one Itemcls_no at a time.
        /// </summary>
        private void CreateItemsizeTable()
        {
            // 小类（按类别分页读取）
            this.itemHelper.ExecuteNonQuery("create table if not exists t_Itemsize (Itemcls_no varchar(100) not null, item_size varchar(100) not null, item_sizename varchar(100), primary key (Itemcls_no, item_size))");
        }

        
        /// <summary>
        /// plu_no is unique, while several PLU codes may still point to the same item_no.
        /// </summary>
        private void CreateItemspluTable()
        {
            // 秤用PLU码
            this.itemHelper.ExecuteNonQuery("create table if not exists t_itemsplu (plu_no varchar(100) not null, item_no varchar(100) not null, memo varchar(100), primary key (plu_no))");
        }

        /// <summary>
        /// One row per branch and item. Item_GetDataTable left-joins this table to prefer a
        /// branch's sale_price and vip_price over the item's own, and BranchPrice_GetPrice reads
        /// the whole row.
        /// </summary>
        private void CreateBranchPriceTable()
        {
            // 分店商品/会员价格
            this.itemHelper.ExecuteNonQuery("create table if not exists t_branch_price (branch_no varchar(100) not null, item_no varchar(100) not null, price numeric(16,4), sale_price numeric(16,4), min_price numeric(16,4), vip_price numeric(16,4), vip_price2 numeric(16,4), vip_price3 numeric(16,4), vip_price4 numeric(16,4), vip_price5 numeric(16,4), primary key (branch_no, item_no))");
        }

        /// <summary>
        /// 机构（BranchBLL 读取）
        /// </summary>
        private void CreateBranchTable()
        {
            // branch_no is the key, so each branch has exactly one row of address, contact and
            // pricing settings.
            this.itemHelper.ExecuteNonQuery("create table if not exists t_branch (account varchar(100), address varchar(100), area numeric(16,4), branch_email varchar(100), branch_fax varchar(100), branch_man varchar(100), branch_name varchar(100), branch_no varchar(100), branch_tel varchar(100), com_date_down datetime, com_date_up datetime, com_grant varchar(100), com_init varchar(100), com_oper_down varchar(100), com_oper_up varchar(100), dc_no varchar(100), dec_rate numeric(16,4), display_flag varchar(100), indep_bal varchar(100), init_date datetime, pi_limited numeric(16,4), price_option varchar(100), price_ratio numeric(16,4), property varchar(100), trade_type varchar(100), zip varchar(100), primary key (branch_no))");
        }

        /// <summary>
        /// No primary key is declared, so the same func_id may appear more than once, for example
        /// for one branch and again with an empty branch_no. Function_GetDataTable returns both
        /// such rows.
        /// </summary>
        private void CreateFunctionTable()
        {
            // 功能键: type 0 销售界面, 1 付款界面
            this.itemHelper.ExecuteNonQuery("create table if not exists t_rm_function (branch_no varchar(100), func_id varchar(100) not null, func_name varchar(100), func_udname varchar(100), pos_key varchar(100), type varchar(10), flag varchar(10), memo varchar(100), other1 varchar(100))");
        }

        private void CreateOperatorTable()
        {
            // oper_id is the key, so Operator_GetDataTable gets at most one row per operator.
            this.itemHelper.ExecuteNonQuery("create table if not exists t_operator (area_manager varchar(100), branch_no varchar(100), cash_grant varchar(100), charge varchar(100), confirm_pw varchar(100), contral_center varchar(100), data_grant varchar(100), grant_type varchar(100), group_id varchar(100), last_time datetime, limit_discount numeric(16,4), oper_id varchar(100), oper_name varchar(100), oper_pw varchar(100), oper_status varchar(100), oper_type varchar(100), output_rate numeric(16,4), price_grant varchar(100), role_id varchar(100), save_discount numeric(16,4), primary key (oper_id))");
        }

        /// <summary>
        /// The key is the pair of sale_man_id and branch_no, so the same id may exist in several
        /// branches. The one-argument SaleMan_GetDataTable can therefore return more than one row.
        /// </summary>
        private void CreateSaleManTable()
        {
            // 营业员
            this.itemHelper.ExecuteNonQuery("create table if not exists saleman (sale_man_id varchar(100) not null, sale_man_name varchar(100), branch_no varchar(100), sale_duty varchar(100), sale_duty_rate numeric(16,4), return_rate numeric(16,4), sale_status varchar(10), memo varchar(100), primary key (sale_man_id, branch_no))");
        }

        /// <summary>
        /// pay_way is the key. The queries below treat is_display as shown unless it is exactly
        /// '0', so null counts as shown. Rows with acc_flag '1' are left out by
        /// PayWay_GetDataTableFjy.
        /// </summary>
        private void CreatePayWayTable()
        {
            // 付款方式: pay_way RMB 为现金
            this.itemHelper.ExecuteNonQuery("create table if not exists t_payway (acc_flag varchar(100), default_amt numeric(16,4), jf_flag varchar(100), pay_flag varchar(100), pay_memo varchar(100), pay_name varchar(100), pay_way varchar(100), rate numeric(16,4), remain_amt numeric(16,4), is_display varchar(100), primary key (pay_way))");
        }

        /// <summary>
        /// The key is branch_no plus sys_var_id, and branch_no defaults to '' rather than null. A
        /// default row and a branch-specific row for the same variable can therefore exist side by
        /// side.
        /// </summary>
        private void CreateSystemTable()
        {
            // 系统参数: branch_no 为空的是所有机构的默认值
            this.itemHelper.ExecuteNonQuery("create table if not exists t_system (branch_no varchar(100) not null default '', sys_var_id varchar(100) not null, sys_var_name varchar(100), sys_var_value varchar(500), sys_var_desc varchar(200), primary key (branch_no, sys_var_id))");
            // 程序读取的参数的默认值（编号、名称、值）
            string[,] tDefaults = new string[,]
            {
                { "PluFreshNo", "鲜食条码前缀", "2" },
                { "PluFreshEan13Check", "鲜食条码检查校验位(1是0否)", "1" },
                { "PluFreshIsWeight", "鲜食条码为重量格式(1是0否)", "0" },
                { "PluFreshWeightLen", "鲜食条码重量/金额位数", "5" },
                { "PluFreshAmtPrecision", "鲜食条码金额精度", "0.01" },
                { "WeighingDevice", "电子秤型号(DH-PSX/DJ-OS2X/DJ-PS1，空为不用)", "" },
                { "WeighingDevice.SerialPort", "电子秤端口", "" },
                { "WeighingDevice.Speed", "电子秤速率", "9600" },
                { "WeighingDevice.DataBits", "电子秤数据位", "8" },
                { "WeighingDevice.StopByte", "电子秤停止位", "One" },
                { "WeighingDevice.CheckType", "电子秤校验位", "None" },
                { "pos_local_print_log", "本地打印日志(1是0否)", "0" },
                { "00077", "允许取消会员卡有效期检查(1是0否)", "0" },
            };
            // tDefaults has three columns per row, read as [i, 0] id, [i, 1] name and [i, 2]
            // value. GetLength(0) gives the number of rows.
            for (int i = 0; i < tDefaults.GetLength(0); i++)
            {
                // insert or ignore keeps any existing row with the same empty branch_no and
                // sys_var_id as it is, so values changed in the database survive when this runs
                // again. The description column receives the name because @sys_var_name is bound
                // in two places.
                this.itemHelper.ExecuteNonQuery("insert or ignore into t_system (branch_no, sys_var_id, sys_var_name, sys_var_value, sys_var_desc) values ('', @sys_var_id, @sys_var_name, @sys_var_value, @sys_var_name)",
                    new SQLiteParameter("@sys_var_id", tDefaults[i, 0]), new SQLiteParameter("@sys_var_name", tDefaults[i, 1]), new SQLiteParameter("@sys_var_value", tDefaults[i, 2]));
            }
        }

        private void CreateVipInfoTable()
        {
            // card_id is the key. Several lookups below also match card_no and mobile, which are
            // not unique in this table, so those queries may return more than one card.
            this.itemHelper.ExecuteNonQuery("create table if not exists vipinfo (acc_amt numeric(16,4), acc_flag varchar(100), acc_num numeric(16,4), annex_property1 varchar(100), annex_property10 varchar(100), annex_property2 varchar(100), annex_property3 varchar(100), annex_property4 varchar(100), annex_property5 varchar(100), annex_property6 varchar(100), annex_property7 varchar(100), annex_property8 varchar(100), annex_property9 varchar(100), birthday datetime, blood_type varchar(100), branch_no varchar(100), bth_flag varchar(100), card_id varchar(100), card_no varchar(100), card_status varchar(100), card_type varchar(100), characteristics varchar(100), com_flag varchar(100), company varchar(100), consum_amt numeric(16,4), consum_count integer, dec_num numeric(16,4), degree varchar(100), discount numeric(16,4), duty varchar(100), father_card varchar(100), favor varchar(100), height numeric(16,4), homeplace varchar(100), ic_type varchar(100), item_amt numeric(16,4), item_flag varchar(100), last_remain_amt numeric(16,4), limit_times numeric(16,4), live_place varchar(100), marriage varchar(100), memo varchar(100), mobile varchar(100), modify_date datetime, nation varchar(100), now_acc_num numeric(16,4), oper_date datetime, oper_date_gi datetime, oper_date_make datetime, oper_id varchar(100), oper_id_gi varchar(100), oper_id_make varchar(100), pass varchar(100), photo varchar(100), picture_type varchar(100), price_type integer, pur_hobbies varchar(100), reg_place varchar(100), remain_amt numeric(16,4), residual_amt varchar(100), salary_level varchar(100), sale_amt numeric(16,4), sale_way varchar(100), sav_end_date datetime, sav_start_date datetime, save_amt numeric(16,4), saving_flag varchar(100), social_id varchar(100), source_card_id varchar(100), type_name varchar(100), update_acc numeric(16,4), update_amt numeric(16,4), use_num integer, vip_add varchar(100), vip_add1 varchar(100), vip_add2 varchar(100), vip_credentials varchar(100), vip_email varchar(100), vip_end_date datetime, vip_intent varchar(100), vip_name varchar(100), vip_rem varchar(100), vip_sex varchar(100), vip_spec_date1 datetime, vip_spec_date2 datetime, vip_spec_date3 datetime, vip_start_date datetime, vip_tax numeric(16,4), vip_tel varchar(100), vip_trade varchar(100), vip_work varchar(100), vip_zip varchar(100), weight numeric(16,4), primary key (card_id))");
        }

        private void CreateVipTypeTable()
        {
            // type_id is the key, so VipType_GetDataTableByTypeId returns at most one row.
            this.itemHelper.ExecuteNonQuery("create table if not exists viptype (type_id varchar(100) not null, type_name varchar(100), discount numeric(16,4), price_type integer, acc_flag varchar(10), memo varchar(100), primary key (type_id))");
        }

        private void CreateVipSetTable()
        {
            // No key is declared. Rows are picked by vip_type, jf_type, an inclusive amount range
            // from low_amt to high_amt and a class prefix in vip_item_cls, as the
            // VipSet_GetDataTable methods show.
            this.itemHelper.ExecuteNonQuery("create table if not exists vipset (high_amt numeric(16,4), jf_type varchar(100), low_amt numeric(16,4), memo varchar(100), vip_amt numeric(16,4), vip_item_cls varchar(100), vip_num integer, vip_type varchar(100))");
        }

        /// <summary>
        /// One plan_no may hold several rule rows, told apart by row_id. The detail, send-barcode
        /// and send-quantity tables all carry plan_no and row_id to point back to one rule row.
        /// </summary>
        private void CreatePlanMasterTable()
        {
            // 促销方案主表: plu_flag='1' 全场商品, 否则按t_plan_detail; begin_date/end_date 为 yyyy-MM-dd
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_master (plan_no varchar(20) not null, row_id integer not null default 0, plan_name varchar(60), rule_no varchar(10), rule_flag varchar(1), rule_condition varchar(500), rule_result varchar(500), rule_describe varchar(200), plu_flag varchar(1) default '1', range_flag varchar(1), vip_type varchar(10), branch_no varchar(10), begin_date varchar(20), end_date varchar(20), confirm_date datetime, primary key (plan_no, row_id))");
        }

        /// <summary>
        /// No key is declared. Plan_GetDetailExistsSql finds rows by plan_no, row_id and plu_type,
        /// then compares plu_no with the wanted item, brand or class.
        /// </summary>
        private void CreatePlanDetailTable()
        {
            // 促销方案明细: plu_type 'I'商品/'C'分类/'B'品牌, group_no 组合组号
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_detail (plan_no varchar(20) not null, row_id integer not null default 0, plu_type varchar(1) not null default 'I', plu_no varchar(40) not null, group_no integer default 0, sale_qnty numeric(16,4) default 0, sale_price numeric(16,4) default 0)");
        }

        private void CreatePlanBranchTable()
        {
            // Lists further branches for a plan besides the branch_no on its master row.
            // Plan_GetPlanSelectSql accepts a plan when either place names the current branch.
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_branch (plan_no varchar(20) not null, branch_no varchar(10) not null, primary key (plan_no, branch_no))");
        }

        private void CreatePlanSendBarcodeTable()
        {
            // Read back by Plan_GetSendBarcodeDataTable for one plan rule row, matched on plan_no
            // and row_id.
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_send_barcode (plan_no varchar(20) not null, row_id integer not null default 0, barcode varchar(40) not null, item_no varchar(40), send_qnty numeric(16,4) default 0)");
        }

        private void CreatePlanSendBarcodeQtyTable()
        {
            // Keyed the same way as t_plan_send_barcode but without item_no. It is read by
            // Plan_GetSendBarcodeQtyDataTable.
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_send_barcode_qty (plan_no varchar(20) not null, row_id integer not null default 0, barcode varchar(40) not null, send_qnty numeric(16,4) default 0)");
        }

        private void CreatePluKeyTable()
        {
            // No key is declared. Item_GetPluKeyDataTable returns every row in plu_key order.
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plukey (branch_no varchar(100), item_name varchar(100), item_no varchar(100), memo varchar(100), plu_key varchar(100))");
        }

        private void CreatePosDisplayTable()
        {
            // dev_name is the key, which lets PosDispay_Update replace a whole row by device name.
            this.itemHelper.ExecuteNonQuery("create table if not exists t_pos_display (branch_no varchar(100), pos_id varchar(100), dev_name varchar(100), dev_model varchar(100), pc_name varchar(100), payment_no varchar(100), num_digits integer, line1 varchar(100), line2 varchar(100), bar_code1 varchar(100), bar_code2 varchar(100), float1 varchar(100), float2 varchar(100), string1 varchar(100), string2 varchar(100), popconstr varchar(100), popparams varchar(100), primary key (dev_name))");
        }

        private void CreatePosPrintTable()
        {
            // dev_name is the key here too, and PosPrinter_Update relies on it in the same way.
            this.itemHelper.ExecuteNonQuery("create table if not exists t_pos_printer (branch_no varchar(100), dev_name varchar(100), dev_std integer, port_type varchar(100), baudrate numeric(16,4), databit integer, stopbit integer, parity varchar(100), flag_dtr integer, flag_rts integer, printer_type integer, printer_delay integer, printer_init varchar(100), printer_cut varchar(100), printer_big varchar(100), printer_hz varchar(100), primary key (dev_name))");
        }

        private void CreateCashBoxTable()
        {
            // 钱箱设备
            this.itemHelper.ExecuteNonQuery("create table if not exists t_cashbox (branch_no varchar(100), pos_id varchar(100), dev_name varchar(100) not null, port_name varchar(100), open_code varchar(100), primary key (dev_name))");
        }

        /// <summary>
        /// The key includes branch_no with default '', so a rule may have one all-branch row and
        /// per-branch rows. VipInfo_GetAccRule chooses between them.
        /// </summary>
        private void CreateVipAccRuleTable()
        {
            // 会员积分规则
            this.itemHelper.ExecuteNonQuery("create table if not exists t_vip_acc_rule (vip_type varchar(100) not null, sys_var_id varchar(100) not null, branch_no varchar(100) not null default '', sys_var_value varchar(500), primary key (vip_type, sys_var_id, branch_no))");
        }

        /// <summary>
        /// One price change per branch and item. start_date and end_date are plain text columns,
        /// not datetime.
        /// </summary>
        private void CreateItemPriceTable()
        {
            // 商品调价
            this.itemHelper.ExecuteNonQuery("create table if not exists t_item_price (branch_no varchar(100) not null, item_no varchar(100) not null, sale_price numeric(16,4), vip_price numeric(16,4), start_date varchar(20), end_date varchar(20), primary key (branch_no, item_no))");
        }
        
        /// <summary>
        /// The statements run one by one with no transaction around them, so a failure part-way
        /// leaves the tables created so far in place. Calling this again completes the rest,
        /// because existing tables are skipped. No foreign keys are declared. The order therefore
        /// matters only in that CreateSystemTable creates t_system before filling it.
        /// </summary>
        public void CreateItem()
        {
            // 平时数据库（商品库）的全部表，已存在的不动
            CreateItemTable();
            CreateItembarcodeTable();
            CreateItembrandTable();
            CreateItemclsTable();
            CreateItemsizeTable();
            CreateItemspluTable();
            CreateItemsplTable();
            CreateBranchPriceTable();
            CreateItemPriceTable();
            CreateBranchTable();
            CreateFunctionTable();
            CreateOperatorTable();
            CreateSaleManTable();
            CreatePayWayTable();
            CreateSystemTable();
            CreateVipInfoTable();
            CreateVipTypeTable();
            CreateVipSetTable();
            CreateVipAccRuleTable();
            CreatePlanMasterTable();
            CreatePlanDetailTable();
            CreatePlanBranchTable();
            CreatePlanSendBarcodeTable();
            CreatePlanSendBarcodeQtyTable();
            CreatePluKeyTable();
            CreatePosDisplayTable();
            CreatePosPrintTable();
            CreateCashBoxTable();
            CreateVipItemTables();
            CreateLhPayTable();
            CreateOrderBillWeixinTable();
        }

        
        /// <summary>
        /// The key is the pair of item_no and supcust_no, so an item can list several suppliers but
        /// each supplier only once.
        /// </summary>
        private void CreateItemsplTable()
        {
            // 商品供应商
            this.itemHelper.ExecuteNonQuery("create table if not exists t_itemspl (item_no varchar(100) not null, supcust_no varchar(100) not null, memo varchar(100), primary key (item_no, supcust_no))");
        }


        private void CreateOrderBillWeixinTable()
        {
            // 微信订单（从总部下载）：wx_money 线上已付金额，status 1 为已结算
            this.itemHelper.ExecuteNonQuery("create table if not exists t_order_bill_weixin (sheet_no varchar(100) not null, branch_no varchar(100), vip_no varchar(100), weixin_no varchar(100), machine_no varchar(100), wx_money numeric(16,4), paydate datetime, status integer, primary key (sheet_no))");
        }

        
        /// <summary>
        /// Its columns are the same as hungflow and the first part of saleflow. The SaleFlowInfo
        /// insert text from GetInsertSql therefore fits all three tables. There is no key, and
        /// readers use rowid to keep insertion order.
        /// </summary>
        private void CreateCurSaleFlowTable()
        {
            // 当前销售（断电恢复用）
            this.saleHelper.ExecuteNonQuery("create table if not exists cursaleflow (unit_no varchar(100), item_size varchar(100), sale_man_name varchar(100), acc_num numeric(16,4), allow_flag varchar(100), branch_no varchar(100), card_id varchar(100), card_no varchar(100), change_price varchar(100), clss_rate numeric(16,4), com_flag varchar(100), com_no numeric(16,4), combine_sta integer, cost_price numeric(16,4), dec_rate numeric(16,4), dpfm_type varchar(100), en_dis varchar(100), flow_id numeric(16,4), flow_no varchar(100), in_price numeric(16,4), item_brand varchar(100), item_clsno varchar(100), item_name varchar(100), item_no varchar(100), item_stock varchar(100), item_subname varchar(100), item_subno varchar(100), measure_flag integer, oper_date datetime, oper_id varchar(100), plan_no varchar(100), posid varchar(100), pref_amt numeric(16,4), price numeric(16,4), pro_id integer, promote_flag varchar(100), sale_duty_rate numeric(16,4), sale_flag integer, sale_man varchar(100), sale_money numeric(16,4), sale_price numeric(16,4), sale_qnty numeric(16,4), sale_rate numeric(16,4), sell_way varchar(100), serials_no varchar(100), shift_no numeric(16,4), source_money numeric(16,4), source_price numeric(16,4), source_vip_price numeric(16,4), spec_flag varchar(100), vip_acc_flag varchar(100), vip_acc_num numeric(16,4), vip_price numeric(16,4), vip_price2 numeric(16,4), vip_price3 numeric(16,4), vip_price4 numeric(16,4), last_item_name varchar(100), vip_price5 numeric(16,4))");
        }

        
        private void CreatePayFlowTable()
        {
            // upload_flag defaults to '0' on insert. sheet_no, pos_id and sale_date are filled by
            // PayFlow_GetInsertParam from branch_no, counter_no and oper_date.
            // PayFlow_IsLhPayTradeNoExists looks up pay_trade_no.
            this.saleHelper.ExecuteNonQuery("create table if not exists payflow (branch_no varchar(100), card_id varchar(100), card_no varchar(100), cashier_no varchar(100), chg_amt numeric(16,4), coin_no varchar(100), coin_rate numeric(16,4), com_flag varchar(100), com_no numeric(16,4), convert_amt numeric(16,4), counter_no varchar(100), flow_id numeric(16,4), flow_no varchar(100), jf_flag varchar(100), memo varchar(100), oper_date datetime, oper_id varchar(100), pay_amount numeric(16,4), pay_name varchar(100), pay_way varchar(100), remain_amt numeric(16,4), sale_amount numeric(16,4), sale_man varchar(100), sell_way varchar(100), shift_no varchar(100), vip_name varchar(100), vip_no varchar(100), voucher_no varchar(100), kz_no varchar(100), sheet_no varchar(100), pos_id varchar(100), sale_date varchar(10), pay_trade_no varchar(100), upload_flag varchar(1) default '0')");
        }

        private void CreateSaleFlowTable()
        {
            // One call creates three tables: saleflow, saleflow_ret and member_score. saleflow
            // carries the cursaleflow columns plus sheet_no, pos_id, sale_date and upload_flag.
            // Saleflow_GetInsertSql adds the first three as extra columns.
            this.saleHelper.ExecuteNonQuery("create table if not exists saleflow (unit_no varchar(100), item_size varchar(100), sale_man_name varchar(100), acc_num numeric(16,4), allow_flag varchar(100), branch_no varchar(100), card_id varchar(100), card_no varchar(100), change_price varchar(100), clss_rate numeric(16,4), com_flag varchar(100), com_no numeric(16,4), combine_sta integer, cost_price numeric(16,4), dec_rate numeric(16,4), dpfm_type varchar(100), en_dis varchar(100), flow_id numeric(16,4), flow_no varchar(100), in_price numeric(16,4), item_brand varchar(100), item_clsno varchar(100), item_name varchar(100), item_no varchar(100), item_stock varchar(100), item_subname varchar(100), item_subno varchar(100), measure_flag integer, oper_date datetime, oper_id varchar(100), plan_no varchar(100), posid varchar(100), pref_amt numeric(16,4), price numeric(16,4), pro_id integer, promote_flag varchar(100), sale_duty_rate numeric(16,4), sale_flag integer, sale_man varchar(100), sale_money numeric(16,4), sale_price numeric(16,4), sale_qnty numeric(16,4), sale_rate numeric(16,4), sell_way varchar(100), serials_no varchar(100), shift_no numeric(16,4), source_money numeric(16,4), source_price numeric(16,4), source_vip_price numeric(16,4), spec_flag varchar(100), vip_acc_flag varchar(100), vip_acc_num numeric(16,4), vip_price numeric(16,4), vip_price2 numeric(16,4), vip_price3 numeric(16,4), vip_price4 numeric(16,4), last_item_name varchar(100), vip_price5 numeric(16,4), sheet_no varchar(100), pos_id varchar(100), sale_date varchar(10), upload_flag varchar(1) default '0')");
            // 退货记录
            this.saleHelper.ExecuteNonQuery("create table if not exists saleflow_ret (type integer default 0, sheet_no varchar(100), flow_no varchar(100), ret_flow_no varchar(100), item_no varchar(100), sale_qnty numeric(16,4), oper_date datetime)");
            // 会员单积分
            this.saleHelper.ExecuteNonQuery("create table if not exists member_score (flow_no varchar(100) not null, card_id varchar(100), score numeric(16,4), oper_date datetime, primary key (flow_no))");
        }

        private void CreateHungBillTable()
        {
            // flow_no is the key, so HungBill_GetCountOfFlowNo can only give 0 or 1. A second
            // HungBill_Add with the same flow_no fails on the header insert, and its transaction
            // is rolled back.
            this.saleHelper.ExecuteNonQuery("create table if not exists hungbill (counter_no varchar(100), flow_no varchar(100), sale_man varchar(100), vip_cardid varchar(100), vip_discount numeric(16,4), vip_mode varchar(100), vip_saleway varchar(100), oper_id varchar(100), oper_date datetime, item_count integer, total_amount numeric(16,4), primary key (flow_no))");
        }

        private void CreateHungFlowTable()
        {
            // No key is declared. Lines are tied to their header by flow_no and read back in
            // insertion order through rowid.
            this.saleHelper.ExecuteNonQuery("create table if not exists hungflow (unit_no varchar(100), item_size varchar(100), sale_man_name varchar(100), acc_num numeric(16,4), allow_flag varchar(100), branch_no varchar(100), card_id varchar(100), card_no varchar(100), change_price varchar(100), clss_rate numeric(16,4), com_flag varchar(100), com_no numeric(16,4), combine_sta integer, cost_price numeric(16,4), dec_rate numeric(16,4), dpfm_type varchar(100), en_dis varchar(100), flow_id numeric(16,4), flow_no varchar(100), in_price numeric(16,4), item_brand varchar(100), item_clsno varchar(100), item_name varchar(100), item_no varchar(100), item_stock varchar(100), item_subname varchar(100), item_subno varchar(100), measure_flag integer, oper_date datetime, oper_id varchar(100), plan_no varchar(100), posid varchar(100), pref_amt numeric(16,4), price numeric(16,4), pro_id integer, promote_flag varchar(100), sale_duty_rate numeric(16,4), sale_flag integer, sale_man varchar(100), sale_money numeric(16,4), sale_price numeric(16,4), sale_qnty numeric(16,4), sale_rate numeric(16,4), sell_way varchar(100), serials_no varchar(100), shift_no numeric(16,4), source_money numeric(16,4), source_price numeric(16,4), source_vip_price numeric(16,4), spec_flag varchar(100), vip_acc_flag varchar(100), vip_acc_num numeric(16,4), vip_price numeric(16,4), vip_price2 numeric(16,4), vip_price3 numeric(16,4), vip_price4 numeric(16,4), last_item_name varchar(100), vip_price5 numeric(16,4))");
        }

        private void CreateCashierPayflowTable()
        {
            // com_flag marks handed-over payments. PosAccount_Report sets it to '1', and
            // CashierPayflow_GetAccount and CashierPayflow_GetTotalPayAmountOfRMB skip those rows.
            this.saleHelper.ExecuteNonQuery("create table if not exists cashier_payflow (branch_no varchar(100), card_id varchar(100), card_no varchar(100), cashier_no varchar(100), coin_no varchar(100), coin_rate numeric(16,4), com_flag varchar(100), com_no numeric(16,4), counter_no varchar(100), flow_id numeric(16,4), flow_no varchar(100), memo varchar(100), oper_date datetime, oper_id varchar(100), pay_amount numeric(16,4), pay_way varchar(100), sale_amount numeric(16,4), sale_man varchar(100), sell_way varchar(100), shift_no varchar(100), vip_no varchar(100), voucher_no varchar(100), upload_flag varchar(1) default '0')");
        }

        private void CreateVipAccListTable()
        {
            // One row per point change. VipAccList_GetAccNum sums acc_num by branch, flow and
            // card.
            this.saleHelper.ExecuteNonQuery("create table if not exists vipacclist (acc_num numeric(16,4), branch_no varchar(100), card_id varchar(100), card_no varchar(100), card_type varchar(100), com_flag varchar(100), consum_amt numeric(16,4), flow_id numeric(16,4), flow_no varchar(100), memo varchar(100), new_cardno varchar(100), ope_date datetime, oper_des varchar(100), oper_id varchar(100), oper_type varchar(100))");
        }

        private void CreateOperatorLogTable()
        {
            // flow_no is numeric in this table, unlike the text flow_no of the flow and payment
            // tables.
            this.saleHelper.ExecuteNonQuery("create table if not exists operator_log (award_grant varchar(100), card_no varchar(100), cash_no varchar(100), cashier_no varchar(100), com_flag varchar(100), flow_no numeric(16,4), item_no varchar(100), memo varchar(100), money numeric(16,4), oper_date datetime, oper_type varchar(100), price numeric(16,4), process varchar(100), sheet_no varchar(100), shift varchar(100), vip_id varchar(100), upload_flag varchar(1) default '0')");
        }

        private void CreateBreakPointTable()
        {
            // 数据同步断点
            this.saleHelper.ExecuteNonQuery("create table if not exists breakpoint (table_name varchar(100) not null, break_point varchar(100), oper_date datetime, primary key (table_name))");
        }

        private void CreatePosAccountTable()
        {
            // 交接班
            this.saleHelper.ExecuteNonQuery("create table if not exists pos_account (branch_no varchar(100), cashier_id varchar(100), pos_id varchar(100), start_time datetime, end_time datetime, sale_amt numeric(16,4), oper_date datetime, upload_flag varchar(1) default '0')");
        }

        private void CreateCashBoxLogTable()
        {
            // 开钱箱记录
            this.saleHelper.ExecuteNonQuery("create table if not exists cashbox_log (cashier_id varchar(100), open_num integer default 1, oper_date datetime)");
        }

        /// <summary>
        /// Same create-if-missing behaviour as CreateItem, but on the sales database through
        /// saleHelper and again without a surrounding transaction.
        /// </summary>
        public void CreateSale()
        {
            // 销售数据库（交易库）的全部表，已存在的不动
            CreateCurSaleFlowTable();
            CreatePayFlowTable();
            CreateSaleFlowTable();
            CreateHungBillTable();
            CreateHungFlowTable();
            CreateCashierPayflowTable();
            CreateVipAccListTable();
            CreateOperatorLogTable();
            CreateBreakPointTable();
            CreatePosAccountTable();
            CreateCashBoxLogTable();
            CreateVipSaleTables();
        }

        public bool PosDispay_Add(PosDisplayInfo aDisplayInfo)
        {
            // The insert text and values both come from the lower-case properties of
            // PosDisplayInfo, so each such property needs a t_pos_display column of the same name.
            // SQLite rejects a second add with an existing dev_name on the primary key.
            return this.itemHelper.ExecuteNonQuery(GetInsertSql("t_pos_display", typeof(PosDisplayInfo)), GetInsertParam(aDisplayInfo)) > 0;
        }

        public bool PosDispay_Update(PosDisplayInfo aDisplayInfo)
        {
            // dev_name 为主键，按设备名整行替换
            return this.itemHelper.ExecuteNonQuery(GetInsertSql("t_pos_display", typeof(PosDisplayInfo)).Replace("insert into", "insert or replace into"), GetInsertParam(aDisplayInfo)) > 0;
        }

        public bool PosDispay_Del(PosDisplayInfo aDisplayInfo)
        {
            // Only dev_name is read from the model. A result of false means no row had that name.
            return this.itemHelper.ExecuteNonQuery("delete from t_pos_display where dev_name = @dev_name", new SQLiteParameter[] { new SQLiteParameter("@dev_name", aDisplayInfo.dev_name) }) > 0;
        }
        public DataTable PosDispay_GetDataTable(string aDevName)
        {
            // 设备名为空时取全部客显设备
            if (String.IsNullOrEmpty(aDevName))
            {
                return this.itemHelper.GetDataTable("select * from t_pos_display order by dev_name");
            }
            // dev_name is the key, so this branch yields at most one row and needs no ordering.
            return this.itemHelper.GetDataTable("select * from t_pos_display where dev_name = @dev_name", new SQLiteParameter[] { new SQLiteParameter("@dev_name", aDevName) });
        }

        public bool PosPrinter_Add(PosPrinterInfo aPosPrinter)
        {
            // Same pattern as the display methods: a reflected insert, insert or replace keyed on
            // dev_name, and delete by dev_name.
            return this.itemHelper.ExecuteNonQuery(GetInsertSql("t_pos_printer", typeof(PosPrinterInfo)), GetInsertParam(aPosPrinter)) > 0;
        }

        public bool PosPrinter_Update(PosPrinterInfo aPosPrinter)
        {
            return this.itemHelper.ExecuteNonQuery(GetInsertSql("t_pos_printer", typeof(PosPrinterInfo)).Replace("insert into", "insert or replace into"), GetInsertParam(aPosPrinter)) > 0;
        }

        public bool PosPrinter_Delete(PosPrinterInfo aPosPrinter)
        {
            return this.itemHelper.ExecuteNonQuery("delete from t_pos_printer where dev_name = @dev_name", new SQLiteParameter[] { new SQLiteParameter("@dev_name", aPosPrinter.dev_name) }) > 0;
        }
        
        public DataTable PosPrinter_GetDataTable()
        {
            return this.itemHelper.GetDataTable("select * from t_pos_printer order by dev_name");
        }
        
        public DataTable PosPrinter_GetDataTableByPrinterName(string prinerName)
        {
            // dev_name is the key, so at most one printer row comes back.
            return this.itemHelper.GetDataTable("select * from t_pos_printer where dev_name = @dev_name", new SQLiteParameter[] { new SQLiteParameter("@dev_name", prinerName) });
        }
        
        public int HungBill_GetCountOfFlowNo(string aFlowNo)
        {
            return this.saleHelper.GetIntValue("select count(*) from hungbill where flow_no = @flow_no", new SQLiteParameter[] { new SQLiteParameter("@flow_no", aFlowNo) });
        }

        
        public DataTable HungBill_GetDataTable(string aFlowNo)
        {
            // 流水号为空时取全部挂单
            if (String.IsNullOrEmpty(aFlowNo))
            {
                return this.saleHelper.GetDataTable("select * from hungbill order by flow_no");
            }
            return this.saleHelper.GetDataTable("select * from hungbill where flow_no = @flow_no", new SQLiteParameter[] { new SQLiteParameter("@flow_no", aFlowNo) });
        }

        
        public int HungBill_GetTotalCount()
        {
            return this.saleHelper.GetIntValue("select count(*) from hungbill");
        }

        
        /// <summary>
        /// Lines are deleted before the header, inside one sales transaction, so a failure leaves
        /// both tables unchanged. Only the header delete is counted in the result, giving 1 when
        /// the hung bill existed and 0 when it did not, even if stray hungflow lines were removed.
        /// </summary>
        public int HungBill_Delele(string aFlowNo)
        {
            IDbTransaction tTrans = this.saleHelper.BeginTransaction();
            try
            {
                this.saleHelper.ExecuteNonQuery(tTrans, "delete from hungflow where flow_no = @flow_no", new SQLiteParameter[] { new SQLiteParameter("@flow_no", aFlowNo) });
                int rCount = this.saleHelper.ExecuteNonQuery(tTrans, "delete from hungbill where flow_no = @flow_no", new SQLiteParameter[] { new SQLiteParameter("@flow_no", aFlowNo) });
                tTrans.Commit();
                return rCount;
            }
            catch
            {
                // Rolls back, then rethrows with a bare throw so the caller sees the original
                // exception and stack.
                tTrans.Rollback();
                throw;
            }
        }

        
        public DataTable HungBill_GetHungFlowDataTable(string aFlowNo)
        {
            // Ordering by rowid returns the lines in the order HungBill_Add inserted them.
            return this.saleHelper.GetDataTable("select * from hungflow where flow_no = @flow_no order by rowid", new SQLiteParameter[] { new SQLiteParameter("@flow_no", aFlowNo) });
        }

        
        public string HungBill_GetMaxFlowNo()
        {
            // max compares the stored text, so it gives the highest number only while flow numbers
            // share one width. With no hung bills, max yields SQL NULL.
            return this.saleHelper.GetStrValue("select max(flow_no) from hungbill");
        }

        
        private SQLiteParameter[] HungBill_GetInsertParam(SaleFlowInfo aModel)
        {
            // Hung lines use the plain SaleFlowInfo parameters with no extra columns, which
            // matches the hungflow column list.
            return GetInsertParam(aModel);
        }

        
        /// <summary>
        /// The header's item_count and total_amount are computed here, not read from
        /// aHungBillModel. For example, lines with sale_money 12.50 and 7.50 give item_count 2 and
        /// total_amount 20.00. oper_id comes from the first line, and with an empty list it is null
        /// while the header is still written with count 0 and total 0.
        /// </summary>
        public int HungBill_Add(List<SaleFlowInfo> aListSaleFlowModel, HungBillInfo aHungBillModel)
        {
            // 挂单头和挂单明细在一个事务中写入
            decimal tTotal = 0;
            foreach (SaleFlowInfo o in aListSaleFlowModel)
            {
                tTotal += o.sale_money;
            }
            // These four extra parameters pair with the four extra column names passed to
            // GetInsertSql below, and the two lists must stay in step.
            SQLiteParameter[] tBillParam = GetInsertParam(aHungBillModel,
                new SQLiteParameter("@oper_id", aListSaleFlowModel.Count > 0 ? aListSaleFlowModel[0].oper_id : null),
                new SQLiteParameter("@oper_date", DbType.DateTime) { Value = DateTime.Now },
                new SQLiteParameter("@item_count", DbType.Int32) { Value = aListSaleFlowModel.Count },
                new SQLiteParameter("@total_amount", DbType.Decimal) { Value = tTotal });

            // The parameters are built before the transaction opens, so nothing is begun if
            // reading the model throws.
            IDbTransaction tTrans = this.saleHelper.BeginTransaction();
            try
            {
                int rCount = this.saleHelper.ExecuteNonQuery(tTrans, GetInsertSql("hungbill", typeof(HungBillInfo), "oper_id", "oper_date", "item_count", "total_amount"), tBillParam);
                // The line insert text is built once and reused for every line. Only the parameter
                // values change.
                string tSql = GetInsertSql("hungflow", typeof(SaleFlowInfo));
                foreach (SaleFlowInfo o in aListSaleFlowModel)
                {
                    // 挂单明细记在挂单号下
                    SQLiteParameter[] tParam = HungBill_GetInsertParam(o);
                    // Every line is stored under the header's flow_no, whatever flow_no it carried
                    // before. First throws InvalidOperationException if SaleFlowInfo has no
                    // flow_no column property.
                    tParam.First(p => p.ParameterName == "@flow_no").Value = aHungBillModel.flow_no;
                    // rCount adds up the header and all lines, so a bill with three lines returns
                    // 4 when each insert affects one row.
                    rCount += this.saleHelper.ExecuteNonQuery(tTrans, tSql, tParam);
                }
                tTrans.Commit();
                return rCount;
            }
            catch
            {
                tTrans.Rollback();
                throw;
            }
        }

        
        public int HungBill_GetCountByOperId(string aOperId)
        {
            // Counts hung bills by operator. The header's oper_id was taken from the first line at
            // HungBill_Add.
            return this.saleHelper.GetIntValue("select count(*) from hungbill where oper_id = @oper_id", new SQLiteParameter[] { new SQLiteParameter("@oper_id", aOperId) });
        }

        
        public decimal ItemBrand_GetReturnRate(string aItemBrandNo)
        {
            // ToDecimal turns both a missing brand and a null return_rate into 0, so the caller
            // cannot tell them apart.
            return ToDecimal(this.itemHelper.GetObjValue("select return_rate from t_item_brand where item_brand = @item_brand", new SQLiteParameter[] { new SQLiteParameter("@item_brand", aItemBrandNo) }));
        }

        
        public string ItemBrand_GetNameByNo(string aBrandNo)
        {
            return this.itemHelper.GetStrValue("select item_brandname from t_item_brand where item_brand = @item_brand", new SQLiteParameter[] { new SQLiteParameter("@item_brand", aBrandNo) });
        }

        
        /// <summary>
        /// With aIsLike, any item number that starts with aItemNo counts, so "A1" also finds
        /// "A100". Otherwise only an exact match counts.
        /// </summary>
        public bool Item_IsItemNoExists(string aItemNo, bool aIsLike)
        {
            if (aIsLike)
            {
                return this.itemHelper.GetIntValue("select count(*) from t_item where item_no like @item_no", new SQLiteParameter[] { new SQLiteParameter("@item_no", aItemNo + "%") }) > 0;
            }
            return this.itemHelper.GetIntValue("select count(*) from t_item where item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@item_no", aItemNo) }) > 0;
        }

        
        /// <summary>
        /// aPageIndex == -1 is a sentinel meaning "count only". That call returns null and puts the
        /// total in aCount. Any other index returns a page of rows and leaves aCount at 0, so
        /// callers need two calls to get both the rows and the total.
        /// </summary>
        public DataTable ItemCls_GetBigClsDataTableWithPage(int aPageIndex, int aPageSize, out int aCount)
        {
            // The method name comes from reflection, so the log entry stays correct if the method
            // is renamed.
            Logger.Debug("进入: " + GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            // An out parameter must be assigned on every path. Zeroing it first covers both the
            // count branch and the data branch.
            aCount = 0;
            //获取大类总记录数
            if (aPageIndex == -1)
            {
                // This counts every row in t_itemcls with no filter. If the paging query restricts
                // which classes it returns, the two can disagree.
                aCount = this.itemHelper.GetIntValue("select count(*) from t_itemcls");
                // Null here is the count-only result, not a failure. The caller must read aCount
                // instead.
                return null;
            }

            // 定义名称
            string sqlName = "ItemCls_GetDataTableWithPage";

            // 读取SQL
            this.itemHelper.LoadSql(sqlName);

            // 参数
            SQLiteParameter[] tParam = {
                new SQLiteParameter("@Pagesize", DbType.Int32),
                new SQLiteParameter("@PageIndex", DbType.Int32)
            };
            // The values are set by array position, so these two lines must follow the order of
            // the parameter array: page size at [0], page index at [1].
            tParam[0].Value = aPageSize;
            // The page index is passed on unchanged. Whether it is zero- or one-based depends on
            // the loaded ItemCls_GetDataTableWithPage text, not on this method.
            tParam[1].Value = aPageIndex;

            // 执行Sql
            DataSet ds = this.itemHelper.GetDataSet(CommandType.StoredProcedure, sqlName, tParam); ;

            // A result with no tables also gives null. The caller cannot tell it apart from the
            // count-only null by the return value alone.
            DataTable detail = null;
            // Only the first table is used. Any further result sets from the command are ignored.
            if (ds.Tables.Count > 0)
                detail = ds.Tables[0];

            return detail;
        }

        
        /// <summary>
        /// This uses the same -1 "count only" sentinel as the top-level class paging. The total is
        /// the number of t_Itemsize rows for one class, and the page is rows from that same table.
        /// </summary>
        public DataTable ItemCls_GetSmallClsDataTablePage(string aItemclsNo, int aPageIndex, int aPageSize, out int aCount)
        {
            Logger.Debug("进入: " + GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            // Assigned up front because it is an out parameter. Only the count branch changes it.
            aCount = 0;
            string sql;
            // The count branch needs a non-empty class number. With a null or empty aItemclsNo,
            // the -1 request is not treated as a count. aCount stays 0 and the data query runs
            // instead.
            if (!String.IsNullOrEmpty(aItemclsNo))
            {
                // 分页
                if (aPageIndex == -1)
                {
                    // count(*) always yields exactly one row, so GetObjValue has a value to return
                    // even when the class has no sizes (the count is then 0).
                    sql = "select count(*) from t_Itemsize where Itemcls_no = @Itemcls_no";
                    SQLiteParameter[] tParam1 = {
                        new SQLiteParameter("@Itemcls_no", DbType.String)
                    };
                    tParam1[0].Value = aItemclsNo;
                    // SQLite returns count(*) as a 64-bit integer. Convert.ToInt32 narrows the
                    // boxed value, where a direct (int) cast would throw an InvalidCastException.
                    aCount = Convert.ToInt32(this.itemHelper.GetObjValue(sql, tParam1));
                    return null;
                }
            }

            // 形成SQL
            sql = "select * from t_Itemsize where Itemcls_no = @Itemcls_no limit @Pagesize offset @PageIndex * @Pagesize";
            // SQLite computes the offset from the bound values, so the page index is zero-based.
            // For example, aPageIndex 2 and aPageSize 20 give limit 20 offset 40, which is rows 41
            // to 60. Page 0 starts at the first row.
            SQLiteParameter[] tParam2 = {
                new SQLiteParameter("@Itemcls_no", DbType.String),
                new SQLiteParameter("@Pagesize", DbType.Int32),
                new SQLiteParameter("@PageIndex", DbType.Int32)
            };
            // These parameters bind by name in the SQL text, so each name must match its
            // placeholder exactly. @Itemcls_no, @Pagesize and @PageIndex are each used here.
            tParam2[0].Value = aItemclsNo;
            // A page size of 0 gives limit 0 and an empty table, not an error. The offset is also
            // 0 whatever the page index is.
            tParam2[1].Value = aPageSize;
            // There is no ORDER BY in the query, so which rows fall on a given page follows
            // SQLite's scan order. That order is not guaranteed to stay the same between calls.
            tParam2[2].Value = aPageIndex;

            // 执行SQL
            return this.itemHelper.GetDataTable(sql, tParam2);
        }

        
        public decimal ItemCls_GetReturnRate(string aItemClsNo)
        {
            // Same rule as ItemBrand_GetReturnRate: an unknown class and a null rate both give 0.
            return ToDecimal(this.itemHelper.GetObjValue("select return_rate from t_itemcls where item_clsno = @item_clsno", new SQLiteParameter[] { new SQLiteParameter("@item_clsno", aItemClsNo) }));
        }

        
        public DataTable ItemCls_GetDataTable()
        {
            return this.itemHelper.GetDataTable("select * from t_itemcls order by item_clsno");
        }
        
        /// <summary>
        /// 查询商品类别数据表
        /// </summary>
        /// <param name="aFilterParam">过滤参数</param>
        /// <param name="aOnlyTopCls">是否只查大类</param>
        /// <returns></returns>
        public DataTable ItemCls_GetDataTableByParam(string aFilterParam, bool aOnlyTopCls)
        {
            // One @filter value is bound once and used in both like tests. It is wrapped in % on
            // both sides below, so it matches anywhere in the class number or name. A null aFilter
            // becomes "%%", which matches every non-null value.
            string tSql = "select * from t_itemcls where (item_clsno like @filter or item_clsname like @filter)";
            if (aOnlyTopCls)
            {
                // A class counts as top-level when its cls_parent is null or empty.
                tSql += " and ifnull(cls_parent, '') = ''";
            }
            return this.itemHelper.GetDataTable(tSql + " order by item_clsno", new SQLiteParameter[] { new SQLiteParameter("@filter", "%" + aFilterParam + "%") });
        }

        
        public string ItemCls_GetItemClsNameByClsNo(string aItemClsNo)
        {
            return this.itemHelper.GetStrValue("select item_clsname from t_itemcls where item_clsno = @item_clsno", new SQLiteParameter[] { new SQLiteParameter("@item_clsno", aItemClsNo) });
        }

        
        /// <summary>
        /// The left join keeps the item even without a branch price row, and ifnull falls back
        /// column by column. For example, an item sale_price of 10 with a branch sale_price of 9
        /// gives branch_sale_price 9, and with no branch row it gives 10. A branch row with null
        /// vip_price still takes vip_price from t_item.
        /// </summary>
        public DataTable Item_GetDataTable(string aBranchNo, string aItemNo)
        {
            // 分店价格（t_branch_price）有设置时取分店价格
            return this.itemHelper.GetDataTable("select i.*, ifnull(b.sale_price, i.sale_price) as branch_sale_price,"
                + " ifnull(b.vip_price, i.vip_price) as branch_vip_price from t_item i"
                + " left join t_branch_price b on b.item_no = i.item_no and b.branch_no = @branch_no"
                + " where i.item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@item_no", aItemNo) });
        }

        
        /// <summary>
        /// item_no is the key, so only the first row can exist. Null means the item number is
        /// unknown.
        /// </summary>
        public ItemInfo Item_GetItemInfoByItemNo(string aItemNo)
        {
            DataTable tDt = this.itemHelper.GetDataTable("select * from t_item where item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@item_no", aItemNo) });
            if (tDt.Rows.Count == 0)
            {
                return null;
            }
            return BllUtil.GetModelFromDataRow<ItemInfo>(tDt.Rows[0]);
        }

        
        public string Item_GetItemNoByItemRem(string aItemRem)
        {
            // item_rem is not unique and there is no order by, so with several matches which
            // item_no comes back is not fixed.
            return this.itemHelper.GetStrValue("select item_no from t_item where item_rem = @item_rem limit 1", new SQLiteParameter[] { new SQLiteParameter("@item_rem", aItemRem) });
        }

        
        public string Item_GetItemNoByItemSubNo(string aItemSubNo)
        {
            // Same single-row lookup as the one above, matched by item_subno.
            return this.itemHelper.GetStrValue("select item_no from t_item where item_subno = @item_subno limit 1", new SQLiteParameter[] { new SQLiteParameter("@item_subno", aItemSubNo) });
        }

        
        public DataTable Item_GetPluKeyDataTable()
        {
            return this.itemHelper.GetDataTable("select * from t_plukey order by plu_key");
        }

        
        public decimal Item_GetMinPrice(string aItemNo)
        {
            // An unknown item and a null min_price both give 0.
            return ToDecimal(this.itemHelper.GetObjValue("select min_price from t_item where item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@item_no", aItemNo) }));
        }

        
        public string Item_GetItemNameByItemNo(string itemNo)
        {
            return this.itemHelper.GetStrValue("select item_name from t_item where item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@item_no", itemNo) });
        }

        
        /// <summary>
        /// aItemClsNo is a prefix, so "01" takes class 01 and every class number starting with it.
        /// A null or empty prefix becomes "%", which still skips rows whose item_clsno is null.
        /// aItemRem matches anywhere in item_rem or item_name. Both branches use the same parameter
        /// array, so the count and the page see exactly the same filter.
        /// </summary>
        public DataTable Item_GetDataTableWithPage(string aBranchNo, string aItemClsNo, string aItemRem,
            int aPageIndex, int aPageSize, out int aCount)
        {
            // 与类别分页相同: aPageIndex == -1 只取总数
            string tWhere = " from t_item where item_clsno like @item_clsno and (item_rem like @item_rem or item_name like @item_rem)";
            SQLiteParameter[] tParam = new SQLiteParameter[] { new SQLiteParameter("@item_clsno", (aItemClsNo ?? "") + "%"), new SQLiteParameter("@item_rem", "%" + (aItemRem ?? "") + "%"), new SQLiteParameter("@Pagesize", aPageSize), new SQLiteParameter("@PageIndex", aPageIndex) };
            aCount = 0;
            if (aPageIndex == -1)
            {
                aCount = this.itemHelper.GetIntValue("select count(*)" + tWhere, tParam);
                return null;
            }
            // Ordered by item_no, so pages of unchanged data do not overlap. For example,
            // aPageIndex 1 with aPageSize 50 skips 50 rows and returns rows 51 to 100.
            return this.itemHelper.GetDataTable("select *" + tWhere + " order by item_no limit @Pagesize offset @PageIndex * @Pagesize", tParam);
        }

        
        public DataTable Item_GetDataTable(string aFilter, int aRows)
        {
            // aRows caps the result, and SQLite treats a negative limit as no limit. A null
            // aFilter becomes "%%" and matches every item with any of the four tested columns
            // non-null.
            return this.itemHelper.GetDataTable("select * from t_item where item_no like @filter or item_subno like @filter or item_name like @filter or item_rem like @filter"
                + " order by item_no limit @rows", new SQLiteParameter[] { new SQLiteParameter("@filter", "%" + aFilter + "%"), new SQLiteParameter("@rows", aRows) });
        }

        
        public DataTable Item_GetDataTableByItemClsNo(string aItemClsNo)
        {
            // Matches every class number starting with aItemClsNo. A null argument becomes "%" and
            // takes all items with a non-null class.
            return this.itemHelper.GetDataTable("select * from t_item where item_clsno like @item_clsno order by item_no", new SQLiteParameter[] { new SQLiteParameter("@item_clsno", aItemClsNo + "%") });
        }

        
        public bool CashierPayflow_Delete()
        {
            // Removes every cashier payment, handed over or not, and returns true whatever the row
            // count.
            this.saleHelper.ExecuteNonQuery("delete from cashier_payflow");
            return true;
        }

        
        /// <summary>
        /// Both ends of the time window are inclusive, and a null com_flag counts as '0'. Each
        /// result row holds one pay_way and sell_way pair with its payment count and summed amount.
        /// </summary>
        public DataTable CashierPayflow_GetAccount(string aBranchNo, string aCashierId, DateTime aStartTime, DateTime aEndTime)
        {
            // 交接班: 还没交接的付款按付款方式、销售方式汇总
            return this.saleHelper.GetDataTable("select pay_way, sell_way, count(*) as pay_count, sum(pay_amount) as pay_amount from cashier_payflow"
                + " where branch_no = @branch_no and cashier_no = @cashier_no and oper_date >= @start_time and oper_date <= @end_time and ifnull(com_flag, '0') <> '1'"
                + " group by pay_way, sell_way order by pay_way, sell_way", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@cashier_no", aCashierId), new SQLiteParameter("@start_time", aStartTime), new SQLiteParameter("@end_time", aEndTime) });
        }

        
        public DataTable PayFlow_GetRechargeDataTable(string aBranchNo, string aOperId, DateTime aStartTime, DateTime aEndTime)
        {
            // Returns every payflow row of the operator in the inclusive window, with no pay_way
            // or sell_way filter, ordered by flow_no.
            return this.saleHelper.GetDataTable("select * from payflow where branch_no = @branch_no and oper_id = @oper_id"
                + " and oper_date >= @start_time and oper_date <= @end_time order by flow_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@oper_id", aOperId), new SQLiteParameter("@start_time", aStartTime), new SQLiteParameter("@end_time", aEndTime) });
        }

        
        public string CashierPayflow_GetInsertSql()
        {
            // GetInsertSql and GetInsertParam walk GetColumnProperties for the same type, so the
            // placeholders here line up with the names from CashierPayflow_GetInsertParam.
            return GetInsertSql("cashier_payflow", typeof(CashierPayflowInfo));
        }

        
        public SQLiteParameter[] CashierPayflow_GetInsertParam(CashierPayflowInfo aModel)
        {
            return GetInsertParam(aModel);
        }

        
        /// <summary>
        /// All rows go in one sales transaction, so if any insert throws, none of them remain. An
        /// empty list commits an empty transaction and returns 0.
        /// </summary>
        public int CashierPayflow_Add(List<CashierPayflowInfo> aListModel)
        {
            IDbTransaction tTrans = this.saleHelper.BeginTransaction();
            try
            {
                int rCount = 0;
                string tSql = CashierPayflow_GetInsertSql();
                foreach (CashierPayflowInfo o in aListModel)
                {
                    rCount += this.saleHelper.ExecuteNonQuery(tTrans, tSql, CashierPayflow_GetInsertParam(o));
                }
                tTrans.Commit();
                return rCount;
            }
            catch
            {
                tTrans.Rollback();
                throw;
            }
        }

        
        public DateTime? CashierPayflow_GetLocalEndtime()
        {
            // Returns null when the table is empty. Otherwise Convert.ToDateTime turns the latest
            // oper_date into a DateTime whether the provider hands back a DateTime or text.
            object tValue = this.saleHelper.GetObjValue("select max(oper_date) from cashier_payflow");
            if (tValue == null || tValue == DBNull.Value)
            {
                return null;
            }
            return Convert.ToDateTime(tValue);
        }

        
        public DataTable CashierPayflow_GetPayWayAmount(string aBranchNo, string aCashierId, string aPayWay, string aSellWay,
            DateTime aStartTime, DateTime aEndTime)
        {
            // Unlike CashierPayflow_GetAccount, this query does not look at com_flag, so payments
            // already handed over are included. With every filter fixed, the group by yields at
            // most one row.
            return this.saleHelper.GetDataTable("select pay_way, count(*) as pay_count, sum(pay_amount) as pay_amount from cashier_payflow"
                + " where branch_no = @branch_no and cashier_no = @cashier_no and pay_way = @pay_way and sell_way = @sell_way"
                + " and oper_date >= @start_time and oper_date <= @end_time group by pay_way", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@cashier_no", aCashierId), new SQLiteParameter("@pay_way", aPayWay), new SQLiteParameter("@sell_way", aSellWay), new SQLiteParameter("@start_time", aStartTime), new SQLiteParameter("@end_time", aEndTime) });
        }

        
        /// <summary>
        /// For example, payments of 100 and 20 plus a return of 30 for this pay_way give 100 + 20 -
        /// 30 = 90. With no matching rows, sum is null and ToDecimal returns 0.
        /// </summary>
        public decimal CashierPayflow_GetTotalPayAmountOfRMB(string aBranchNo, string aCashierId, string aPayWay,
            DateTime aStartTime, DateTime aEndTime)
        {
            // 退货(sell_way B)从合计中减去，同交接班报表
            return ToDecimal(this.saleHelper.GetObjValue("select sum(case when sell_way = @sell_way then -pay_amount else pay_amount end) from cashier_payflow"
                + " where branch_no = @branch_no and cashier_no = @cashier_no and pay_way = @pay_way"
                + " and oper_date >= @start_time and oper_date <= @end_time and ifnull(com_flag, '0') <> '1'", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@cashier_no", aCashierId), new SQLiteParameter("@pay_way", aPayWay), new SQLiteParameter("@start_time", aStartTime), new SQLiteParameter("@end_time", aEndTime), new SQLiteParameter("@sell_way", ((char)PosSaleWay.Return).ToString()) }));
        }

        
        public decimal CashierPayflow_GetMOYAmount(string aBranchNo, string aCashierId, DateTime aStartTime, DateTime aEndTime)
        {
            // Sums pay_way 'MOY' in the inclusive window without the com_flag filter. No rows
            // gives 0.
            return ToDecimal(this.saleHelper.GetObjValue("select sum(pay_amount) from cashier_payflow"
                + " where branch_no = @branch_no and cashier_no = @cashier_no and pay_way = 'MOY'"
                + " and oper_date >= @start_time and oper_date <= @end_time", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@cashier_no", aCashierId), new SQLiteParameter("@start_time", aStartTime), new SQLiteParameter("@end_time", aEndTime) }));
        }

        
        public decimal VipAccList_GetAccNum(string aBranchNo, string aFlowNo, string aCardId)
        {
            // Returns 0 when the sale has no point entries for the card.
            return ToDecimal(this.saleHelper.GetObjValue("select sum(acc_num) from vipacclist where branch_no = @branch_no and flow_no = @flow_no and card_id = @card_id", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@flow_no", aFlowNo), new SQLiteParameter("@card_id", aCardId) }));
        }

        
        public int VipAccList_Add(VipAccListInfo aModel, IDbTransaction aTrans)
        {
            // Runs inside the caller's sales transaction and neither commits nor rolls back.
            return this.saleHelper.ExecuteNonQuery(aTrans, VipAccList_GetInsertSql(), VipAccList_GetInsertParam(aModel));
        }

        
        public string VipAccList_GetInsertSql()
        {
            return GetInsertSql("vipacclist", typeof(VipAccListInfo));
        }

        
        public SQLiteParameter[] VipAccList_GetInsertParam(VipAccListInfo aModel)
        {
            return GetInsertParam(aModel);
        }

        
        public void VipInfo_UpdateTest()
        {
        }

        
        public void VipInfo_DeleteTest()
        {
        }

        
        public void VipInfo_AddTest()
        {
        }

        
        /// <summary>
        /// Adds to the running totals rather than setting them. ifnull treats a null total as 0, so
        /// a card with null sale_amt and a sale of 50 ends at 50. aAccNum goes into both acc_num
        /// and now_acc_num, and negative values subtract. This runs on the item database outside
        /// any transaction, so a sales rollback does not undo it. Returns 0 for an unknown card.
        /// </summary>
        public int VipInfo_UpdateAmt(string aCardId, decimal aSaleAmt, decimal aAccNum)
        {
            return this.itemHelper.ExecuteNonQuery("update vipinfo set sale_amt = ifnull(sale_amt, 0) + @sale_amt, acc_num = ifnull(acc_num, 0) + @acc_num,"
                + " now_acc_num = ifnull(now_acc_num, 0) + @acc_num where card_id = @card_id", new SQLiteParameter[] { new SQLiteParameter("@sale_amt", aSaleAmt), new SQLiteParameter("@acc_num", aAccNum), new SQLiteParameter("@card_id", aCardId) });
        }

        
        public bool VipInfo_IsVipCardIdExists(string aCardId)
        {
            return this.itemHelper.GetIntValue("select count(*) from vipinfo where card_id = @card_id", new SQLiteParameter[] { new SQLiteParameter("@card_id", aCardId) }) > 0;
        }

        
        public bool VipInfo_Exist(string aQueryParam)
        {
            // Same three-column match as VipInfo_GetDataTable3, reduced to a yes or no.
            return this.itemHelper.GetIntValue("select count(*) from vipinfo where card_id = @param or card_no = @param or mobile = @param", new SQLiteParameter[] { new SQLiteParameter("@param", aQueryParam) }) > 0;
        }

        
        public decimal VipInfo_GetVipRemainAcc(string aCardId)
        {
            // An unknown card and a null now_acc_num both give 0.
            return ToDecimal(this.itemHelper.GetObjValue("select now_acc_num from vipinfo where card_id = @card_id", new SQLiteParameter[] { new SQLiteParameter("@card_id", aCardId) }));
        }

        
        public DataTable VipInfo_GetDataTable(string aCardId, string aMobile)
        {
            // The mobile test applies only to a non-empty aMobile, because @mobile <> '' is false
            // for '' and null is turned into '' first. An empty mobile therefore never matches
            // cards that also have an empty mobile.
            return this.itemHelper.GetDataTable("select * from vipinfo where card_id = @card_id or (@mobile <> '' and mobile = @mobile)", new SQLiteParameter[] { new SQLiteParameter("@card_id", aCardId), new SQLiteParameter("@mobile", aMobile ?? "") });
        }

        
        public DataTable VipInfo_GetDataTable3(string aQueryParam)
        {
            return this.itemHelper.GetDataTable("select * from vipinfo where card_id = @param or card_no = @param or mobile = @param", new SQLiteParameter[] { new SQLiteParameter("@param", aQueryParam) });
        }

        
        public DataTable VipInfo_GetDataTable2(string aQueryParam)
        {
            // Substring match on four columns, so a short input can return many cards.
            return this.itemHelper.GetDataTable("select * from vipinfo where card_id like @param or card_no like @param or mobile like @param or vip_name like @param", new SQLiteParameter[] { new SQLiteParameter("@param", "%" + aQueryParam + "%") });
        }

        
        public string VipInfo_GetAccRule(string aVipType, string aSysVarId, string aBranchNo)
        {
            // order by branch_no desc puts the branch's own row ahead of the '' default, since any
            // non-empty text sorts after '', and limit 1 keeps only that row. For example, a
            // default row with value 1 and a row for the given branch with value 2 give 2. With
            // only the default row, the result is 1.
            return this.itemHelper.GetStrValue("select sys_var_value from t_vip_acc_rule where vip_type = @vip_type and sys_var_id = @sys_var_id"
                + " and (branch_no = @branch_no or branch_no = '') order by branch_no desc limit 1", new SQLiteParameter[] { new SQLiteParameter("@vip_type", aVipType), new SQLiteParameter("@sys_var_id", aSysVarId), new SQLiteParameter("@branch_no", aBranchNo) });
        }

        
        public DataTable VipSet_GetDataTable1(string aVipType, string aJsType, decimal aAmt)
        {
            // Both bounds are inclusive. A row with null low_amt or high_amt never matches, since
            // comparisons with null are not true.
            return this.itemHelper.GetDataTable("select * from vipset where vip_type = @vip_type and jf_type = @jf_type and low_amt <= @amt and high_amt >= @amt", new SQLiteParameter[] { new SQLiteParameter("@vip_type", aVipType), new SQLiteParameter("@jf_type", aJsType), new SQLiteParameter("@amt", aAmt) });
        }

        
        public DataTable VipSet_GetDataTable2(string aVipType, string aJfType, string aItemClsNo)
        {
            // The like runs the other way round: the item's class must start with vip_item_cls.
            // For example, vip_item_cls "01" matches class "0103". An empty vip_item_cls matches
            // any non-null class, and a null one matches none.
            return this.itemHelper.GetDataTable("select * from vipset where vip_type = @vip_type and jf_type = @jf_type and @item_clsno like vip_item_cls || '%'", new SQLiteParameter[] { new SQLiteParameter("@vip_type", aVipType), new SQLiteParameter("@jf_type", aJfType), new SQLiteParameter("@item_clsno", aItemClsNo) });
        }

        
        public DataTable VipSet_GetDataTable3(string aVipType, string aJfType, string aItemClsNo, decimal aAmt)
        {
            // Combines the class prefix of VipSet_GetDataTable2 with the inclusive amount range of
            // VipSet_GetDataTable1.
            return this.itemHelper.GetDataTable("select * from vipset where vip_type = @vip_type and jf_type = @jf_type and @item_clsno like vip_item_cls || '%'"
                + " and low_amt <= @amt and high_amt >= @amt", new SQLiteParameter[] { new SQLiteParameter("@vip_type", aVipType), new SQLiteParameter("@jf_type", aJfType), new SQLiteParameter("@item_clsno", aItemClsNo), new SQLiteParameter("@amt", aAmt) });
        }

        
        public DataTable VipType_GetDataTable()
        {
            return this.itemHelper.GetDataTable("select * from viptype order by type_id");
        }

        
        public DataTable VipType_GetDataTableByTypeId(string aTypeId)
        {
            return this.itemHelper.GetDataTable("select * from viptype where type_id = @type_id", new SQLiteParameter[] { new SQLiteParameter("@type_id", aTypeId) });
        }

        
        public void Function_SetTypeUper()
        {
            // SQLite's = compares text case-sensitively. After this runs, a type argument to
            // Function_GetDataTable must therefore be in upper case to match.
            this.itemHelper.ExecuteNonQuery("update t_rm_function set type = upper(type)");
        }

        
        public DataTable Function_GetDataTable(string aBranchNo, string aType)
        {
            // 本机构的和未指定机构的功能键
            return this.itemHelper.GetDataTable("select * from t_rm_function where (branch_no = @branch_no or ifnull(branch_no, '') = '')"
                + " and (@type = '' or type = @type) order by func_id", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@type", aType ?? "") });
        }

        
        public DataTable Operator_GetDataTable(string aOperId)
        {
            return this.itemHelper.GetDataTable("select * from t_operator where oper_id = @oper_id", new SQLiteParameter[] { new SQLiteParameter("@oper_id", aOperId) });
        }

        
        public DataTable SaleMan_GetDataTable(string aSaleManId)
        {
            return this.itemHelper.GetDataTable("select * from saleman where sale_man_id = @sale_man_id", new SQLiteParameter[] { new SQLiteParameter("@sale_man_id", aSaleManId) });
        }

        
        public DataTable SaleMan_GetDataTable(string aSaleManId, string aBranchNo)
        {
            return this.itemHelper.GetDataTable("select * from saleman where sale_man_id = @sale_man_id and branch_no = @branch_no", new SQLiteParameter[] { new SQLiteParameter("@sale_man_id", aSaleManId), new SQLiteParameter("@branch_no", aBranchNo) });
        }

        
        public decimal Saleflow_GetItemNum(string aBranchNo, string aFlowNo, string aItemNo)
        {
            // Sums quantity for one item in one sale without filtering on sell_way. It gives 0
            // when there are no lines.
            return ToDecimal(this.saleHelper.GetObjValue("select sum(sale_qnty) from saleflow where branch_no = @branch_no and flow_no = @flow_no and item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@flow_no", aFlowNo), new SQLiteParameter("@item_no", aItemNo) }));
        }

        
        public int SaleFlow_GetCountOfFlowNo(string aBranchNo, string aFlowNo)
        {
            return this.saleHelper.GetIntValue("select count(*) from saleflow where branch_no = @branch_no and flow_no = @flow_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@flow_no", aFlowNo) });
        }

        
        public string SaleFlow_GetMaxFlowNo(string aBranchNo, string aPosId)
        {
            // Text max as in HungBill_GetMaxFlowNo, but limited to one branch and posid.
            return this.saleHelper.GetStrValue("select max(flow_no) from saleflow where branch_no = @branch_no and posid = @posid", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@posid", aPosId) });
        }

        
        public string SaleFlow_GetCardIdByFlowNo(string aFlowNo)
        {
            // Takes the first line of the flow that has a non-empty card_id. Branch is not part of
            // the filter.
            return this.saleHelper.GetStrValue("select card_id from saleflow where flow_no = @flow_no and ifnull(card_id, '') <> '' limit 1", new SQLiteParameter[] { new SQLiteParameter("@flow_no", aFlowNo) });
        }

        
        public DataTable SaleFlow_GetRetDataTable(string aBranchNo, string aFlowNo)
        {
            // 可退货的销售行（sell_way 'A' 为销售）
            return this.saleHelper.GetDataTable("select * from saleflow where branch_no = @branch_no and flow_no = @flow_no and sell_way = 'A' order by flow_id", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@flow_no", aFlowNo) });
        }

        
        /// <summary>
        /// Uses the caller's transaction and returns the summed row counts, while the caller owns
        /// commit and rollback. The insert text is built once and reused for every line.
        /// </summary>
        public int SaleFlow_Save(List<SaleFlowInfo> aListModel, IDbTransaction aTrans)
        {
            int rCount = 0;
            string tSql = Saleflow_GetInsertSql();
            foreach (SaleFlowInfo o in aListModel)
            {
                rCount += this.saleHelper.ExecuteNonQuery(aTrans, tSql, Saleflow_GetInsertParam(o));
            }
            return rCount;
        }

        
        public string Saleflow_GetInsertSql()
        {
            // Adds three columns beyond the model. Saleflow_GetInsertParam supplies the matching
            // @sheet_no, @pos_id and @sale_date.
            return GetInsertSql("saleflow", typeof(SaleFlowInfo), "sheet_no", "pos_id", "sale_date");
        }

        
        /// <summary>
        /// sale_date keeps the date part only, as yyyy-MM-dd text, which fits the varchar(10)
        /// column.
        /// </summary>
        public SQLiteParameter[] Saleflow_GetInsertParam(SaleFlowInfo aModel)
        {
            // sheet_no/pos_id/sale_date 与 branch_no/posid/oper_date 相同（按机构、款台、日期查询用）
            return GetInsertParam(aModel,
                new SQLiteParameter("@sheet_no", aModel.branch_no),
                new SQLiteParameter("@pos_id", aModel.posid),
                new SQLiteParameter("@sale_date", aModel.oper_date.ToString("yyyy-MM-dd")));
        }

        
        public DataTable CurSaleFrow_GetDataTable()
        {
            // Ordering by rowid returns lines in the order CurSaleFrow_Save inserted them.
            return this.saleHelper.GetDataTable("select * from cursaleflow order by rowid");
        }

        
        public SQLiteParameter[] CurSaleFrow_GetInsertParam(SaleFlowInfo aModel)
        {
            return GetInsertParam(aModel);
        }

        
        /// <summary>
        /// The delete and the inserts share one transaction, so a failure leaves the previous
        /// contents in place. An empty list commits an empty table.
        /// </summary>
        public void CurSaleFrow_Save(List<SaleFlowInfo> aListModel)
        {
            // 整单替换
            IDbTransaction tTrans = this.saleHelper.BeginTransaction();
            try
            {
                this.saleHelper.ExecuteNonQuery(tTrans, "delete from cursaleflow");
                string tSql = CurSaleFrow_GetInsertSql();
                foreach (SaleFlowInfo o in aListModel)
                {
                    this.saleHelper.ExecuteNonQuery(tTrans, tSql, CurSaleFrow_GetInsertParam(o));
                }
                tTrans.Commit();
            }
            catch
            {
                tTrans.Rollback();
                throw;
            }
        }

        
        private string CurSaleFrow_GetInsertSql()
        {
            return GetInsertSql("cursaleflow", typeof(SaleFlowInfo));
        }

        
        public bool CurSaleFrow_Delete()
        {
            // Clears the sale in progress and returns true whatever the row count.
            this.saleHelper.ExecuteNonQuery("delete from cursaleflow");
            return true;
        }

        
        public bool BreakPoint_Delete()
        {
            this.saleHelper.ExecuteNonQuery("delete from breakpoint");
            return true;
        }

        
        /// <summary>
        /// The update and the insert run as two separate statements with no transaction around
        /// them. They share one parameter array, and the update uses only the first five names. The
        /// update matches counter_no against the given pos id. The result tells whether the
        /// pos_account row was written.
        /// </summary>
        public bool PosAccount_Report(string aBranchNo, string aCashierId, string aPosid, DateTime aStartTime,
            DateTime aEndTime, decimal aSaleAmt)
        {
            SQLiteParameter[] tParams = new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@cashier_id", aCashierId), new SQLiteParameter("@pos_id", aPosid), new SQLiteParameter("@start_time", aStartTime), new SQLiteParameter("@end_time", aEndTime), new SQLiteParameter("@sale_amt", aSaleAmt), new SQLiteParameter("@oper_date", DateTime.Now) };
            // 这段时间本收银员、本款台的付款标记为已交接
            this.saleHelper.ExecuteNonQuery("update cashier_payflow set com_flag = '1' where branch_no = @branch_no and cashier_no = @cashier_id and counter_no = @pos_id"
                + " and oper_date >= @start_time and oper_date <= @end_time", tParams);
            return this.saleHelper.ExecuteNonQuery("insert into pos_account (branch_no, cashier_id, pos_id, start_time, end_time, sale_amt, oper_date)"
                + " values (@branch_no, @cashier_id, @pos_id, @start_time, @end_time, @sale_amt, @oper_date)", tParams) > 0;
        }

        
        public DateTime PosAccount_GetLastTime(string aBranchNo, string aCashierId, string aPosid)
        {
            // 上次交班的结束时间，没有交过班时为第一笔付款的时间
            object tValue = this.saleHelper.GetObjValue("select max(end_time) from pos_account where branch_no = @branch_no and cashier_id = @cashier_id and pos_id = @pos_id",
                new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@cashier_id", aCashierId), new SQLiteParameter("@pos_id", aPosid) });
            // The result is never null. It is the latest handover end_time, else the earliest
            // payflow time from PayFlow_GetMinDate, else midnight today.
            return tValue == null || tValue == DBNull.Value ? PayFlow_GetMinDate() : Convert.ToDateTime(tValue);
        }

        
        public int PayFlow_GetCountOfFlowNo(string aBranchNo, string aFlowNo)
        {
            return this.saleHelper.GetIntValue("select count(*) from payflow where branch_no = @branch_no and flow_no = @flow_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@flow_no", aFlowNo) });
        }

        
        /// <summary>
        /// With an empty payflow table this returns DateTime.Today, the local date at midnight.
        /// </summary>
        public DateTime PayFlow_GetMinDate()
        {
            object tValue = this.saleHelper.GetObjValue("select min(oper_date) from payflow");
            if (tValue == null || tValue == DBNull.Value)
            {
                return DateTime.Today;
            }
            return Convert.ToDateTime(tValue);
        }

        
        public bool PayFlow_IsLhPayTradeNoExists(string aPayTradeNo)
        {
            // True when any payflow row already carries this pay_trade_no.
            return this.saleHelper.GetIntValue("select count(*) from payflow where pay_trade_no = @pay_trade_no", new SQLiteParameter[] { new SQLiteParameter("@pay_trade_no", aPayTradeNo) }) > 0;
        }

        
        public DataTable PayFlow_GetDataTable(string aBranchNo, string aOperId, string aFlowNo)
        {
            // A null or empty aOperId drops the operator filter.
            return this.saleHelper.GetDataTable("select * from payflow where branch_no = @branch_no and (@oper_id = '' or oper_id = @oper_id)"
                + " and flow_no = @flow_no order by flow_id", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@oper_id", aOperId ?? ""), new SQLiteParameter("@flow_no", aFlowNo) });
        }

        

        
        /// <summary>
        /// Same contract as SaleFlow_Save: the caller's transaction, summed row counts and no
        /// commit here.
        /// </summary>
        public int PayFlow_Save(List<PayflowInfo> aListMode, IDbTransaction aTrans)
        {
            int rCount = 0;
            string tSql = PayFlow_GetInsertSql();
            foreach (PayflowInfo o in aListMode)
            {
                rCount += this.saleHelper.ExecuteNonQuery(aTrans, tSql, PayFlow_GetInsertParam(o));
            }
            return rCount;
        }

        
        public string PayFlow_GetInsertSql()
        {
            return GetInsertSql("payflow", typeof(PayflowInfo), "sheet_no", "pos_id", "sale_date");
        }

        /// <summary>
        /// For payments, pos_id comes from counter_no, whereas Saleflow_GetInsertParam takes it
        /// from posid.
        /// </summary>
        private SQLiteParameter[] PayFlow_GetInsertParam(PayflowInfo aModel)
        {
            return GetInsertParam(aModel,
                new SQLiteParameter("@sheet_no", aModel.branch_no),
                new SQLiteParameter("@pos_id", aModel.counter_no),
                new SQLiteParameter("@sale_date", aModel.oper_date.ToString("yyyy-MM-dd")));
        }

        
        /// <summary>
        /// A null is_display counts as shown, and only '0' hides a payment way.
        /// </summary>
        public DataTable PayWay_GetDataTableOfOther()
        {
            // 现金以外的付款方式
            return this.itemHelper.GetDataTable("select * from t_payway where pay_way <> 'RMB' and ifnull(is_display, '1') <> '0' order by pay_way");
        }

        
        public DataTable PayWay_GetDataTable(string aPayWay)
        {
            // The list branch skips hidden payment ways. The single pay_way branch ignores
            // is_display, so a hidden way can still be fetched by its code.
            if (String.IsNullOrEmpty(aPayWay))
            {
                return this.itemHelper.GetDataTable("select * from t_payway where ifnull(is_display, '1') <> '0' order by pay_way");
            }
            return this.itemHelper.GetDataTable("select * from t_payway where pay_way = @pay_way", new SQLiteParameter[] { new SQLiteParameter("@pay_way", aPayWay) });
        }

        
        public DataTable PayWay_GetDataTableFjy()
        {
            // 非记账类付款方式
            return this.itemHelper.GetDataTable("select * from t_payway where ifnull(acc_flag, '0') <> '1' and ifnull(is_display, '1') <> '0' order by pay_way");
        }

        
        public string ItemBarcode_GetItemNoByBarCode(string aItemBarcode)
        {
            return this.itemHelper.GetStrValue("select item_no from t_item_barcode where item_barcode = @item_barcode", new SQLiteParameter[] { new SQLiteParameter("@item_barcode", aItemBarcode) });
        }

        
        public void CashBox_OpenNumAdd(string aCashierId)
        {
            this.saleHelper.ExecuteNonQuery("insert into cashbox_log (cashier_id, open_num, oper_date) values (@cashier_id, 1, @oper_date)", new SQLiteParameter[] { new SQLiteParameter("@cashier_id", aCashierId), new SQLiteParameter("@oper_date", DateTime.Now) });
        }

        
        public int OperatorLog_Add(OperatorLogInfo aModel)
        {
            // Writes straight through saleHelper, outside any transaction.
            return this.saleHelper.ExecuteNonQuery(GetInsertSql("operator_log", typeof(OperatorLogInfo)), GetInsertParam(aModel));
        }

        
        /// <summary>
        /// Null arguments become '', so a null branch returns only the default rows. Sorting by
        /// sys_var_id and then branch_no places each variable's '' default row before the branch's
        /// own row.
        /// </summary>
        public DataTable System_GetDataTable(string aBranchNo, string aSysVarId)
        {
            // 本机构的设置优先于默认设置（branch_no 为空）；aSysVarId 为空时取全部
            return this.itemHelper.GetDataTable("select * from t_system where (branch_no = @branch_no or branch_no = '')"
                + " and (@sys_var_id = '' or sys_var_id = @sys_var_id) order by sys_var_id, branch_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo ?? ""), new SQLiteParameter("@sys_var_id", aSysVarId ?? "") });
        }

        
        public DataTable BranchPrice_GetPrice(string aBranchNo, string aItemNo)
        {
            // At most one row, because branch_no and item_no together form the key.
            return this.itemHelper.GetDataTable("select * from t_branch_price where branch_no = @branch_no and item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@item_no", aItemNo) });
        }

        
        /// <summary>
        /// 会员类型条件: 方案未指定会员类型时所有顾客参加, 指定时只有该类型会员参加
        /// </summary>
        public string Plan_GetVipTypeSql(string aVipType)
        {
            // Returns SQL text that is appended to the master query. Only the second form refers
            // to @vip_type, though callers bind that name either way.
            if (String.IsNullOrEmpty(aVipType))
            {
                return " and ifnull(m.vip_type, '') = ''";
            }
            return " and (ifnull(m.vip_type, '') = '' or m.vip_type = @vip_type)";
        }

        
        public DataTable Plan_GetPlanMasterDataTable(string aBranchNo, string aVipType, string aPluFlag, string aClsNo, string aBrandNo, string aItemNo)
        {
            // Wraps each single value into a one-element list, so each branch of the union tests
            // one class, brand and item. A null value binds as ''.
            return Plan_GetPlanMasterTOTDataTable(aBranchNo, aVipType, aPluFlag, new List<string> { aClsNo }, new List<string> { aBrandNo }, new List<string> { aItemNo });
        }

        
        public DataTable Plan_GetPlanMasterTOTDataTable(string aBranchNo, string aVipType, string aPluFlag,
            List<string> aListCls, List<string> aListBrand, List<string> aListItem)
        {
            // The whole-range branch keeps plans whose plu_flag equals @plu_flag, and the other
            // three keep plans whose plu_flag differs and that have a matching detail row. union
            // drops duplicate rows, so a plan that qualifies through both its class and its item
            // appears once. order by 1, 2 sorts by plan_no, then row_id.
            string tSql = Plan_GetPlanSelectSqlOfALL(aBranchNo, aVipType, aPluFlag)
                + " union " + Plan_GetPlanSelectSqlOfBRAND(aBranchNo, aVipType, aPluFlag, null, aListBrand)
                + " union " + Plan_GetPlanSqlOfCLS(aBranchNo, aVipType, aPluFlag, null, aListCls)
                + " union " + Plan_GetPlanSqlOfITEM(aBranchNo, aVipType, aPluFlag, null, aListItem)
                + " order by 1, 2";

            // Parameter names must match the placeholders built by Plan_GetDetailExistsSql, namely
            // @brand0, @cls0, @item0 and so on, numbered in list order.
            List<SQLiteParameter> tListParam = new List<SQLiteParameter>();
            tListParam.Add(new SQLiteParameter("@branch_no", aBranchNo));
            tListParam.Add(new SQLiteParameter("@vip_type", aVipType));
            tListParam.Add(new SQLiteParameter("@plu_flag", aPluFlag));
            // Today's date as yyyy-MM-dd text. It is compared with the first ten characters of
            // begin_date and end_date, and text in that form sorts in date order.
            tListParam.Add(new SQLiteParameter("@today", DateTime.Now.ToString("yyyy-MM-dd")));
            Plan_AddListParam(tListParam, "brand", null, aListBrand);
            Plan_AddListParam(tListParam, "cls", null, aListCls);
            Plan_AddListParam(tListParam, "item", null, aListItem);

            return this.itemHelper.GetDataTable(tSql, tListParam.ToArray());
        }

        /// <summary>
        /// 全场商品方案(plu_flag=aPluFlag), 在门店、日期、会员类型内
        /// </summary>
        public string Plan_GetPlanSelectSqlOfALL(string aBranchNo, string aVipType, string aPluFlag)
        {
            // Keeps plans whose plu_flag equals the given flag, with no detail test.
            return Plan_GetPlanSelectSql(aVipType) + " and m.plu_flag = @plu_flag";
        }

        
        public string Plan_GetPlanSelectSqlOfBRAND(string aBranchNo, string aVipType, string aPluFlag, string aBrandNo, List<string> aListBrand)
        {
            // Keeps plans with a different plu_flag whose 'B' detail row names one of the brands
            // exactly.
            return Plan_GetPlanSelectSql(aVipType) + " and m.plu_flag <> @plu_flag" + Plan_GetDetailExistsSql("B", "brand", aListBrand, false);
        }

        
        public string Plan_GetPlanSqlOfCLS(string aBranchNo, string aVipType, string aPluFlag, String aClsNo, List<string> aListCls)
        {
            // Class matching passes aIsLike as true, so a detail for class "01" also covers an
            // item in class "0102".
            return Plan_GetPlanSelectSql(aVipType) + " and m.plu_flag <> @plu_flag" + Plan_GetDetailExistsSql("C", "cls", aListCls, true);
        }

        
        public string Plan_GetPlanSqlOfITEM(string aBranchNo, string aVipType, string aPluFlag, string aItemNo, List<string> aListItem)
        {
            // Exact item-number match against 'I' detail rows.
            return Plan_GetPlanSelectSql(aVipType) + " and m.plu_flag <> @plu_flag" + Plan_GetDetailExistsSql("I", "item", aListItem, false);
        }

        /// <summary>
        /// 方案主表查询: 本门店(主表门店或t_plan_branch)、日期内、会员类型
        /// </summary>
        private string Plan_GetPlanSelectSql(string aVipType)
        {
            // The branch test accepts the master row's own branch_no or any t_plan_branch row for
            // the plan. Both date ends are inclusive.
            return "select m.plan_no, m.row_id, m.plan_name, m.rule_no, m.rule_flag, m.rule_condition, m.rule_result, m.rule_describe,"
                + " m.plu_flag, m.range_flag, m.vip_type, m.branch_no, m.confirm_date from t_plan_master m"
                + " where (m.branch_no = @branch_no or exists (select 1 from t_plan_branch b where b.plan_no = m.plan_no and b.branch_no = @branch_no))"
                + " and substr(m.begin_date, 1, 10) <= @today and substr(m.end_date, 1, 10) >= @today"
                + Plan_GetVipTypeSql(aVipType);
        }

        /// <summary>
        /// 明细范围条件, 参数名@aParamName0..n; 分类按前缀(大分类含小分类)
        /// </summary>
        private string Plan_GetDetailExistsSql(string aPluType, string aParamName, List<string> aList, bool aIsLike)
        {
            // A null list stands for one value the caller binds as @name0. An empty list turns the
            // branch into " and 0 = 1", which returns no rows.
            int tCount = aList != null ? aList.Count : 1;
            if (tCount == 0)
            {
                return " and 0 = 1";
            }
            List<string> tListMatch = new List<string>();
            for (int i = 0; i < tCount; i++)
            {
                // For example, two classes with aIsLike give "@cls0 like d.plu_no || '%' or @cls1
                // like d.plu_no || '%'", and without it "d.plu_no = @item0 or d.plu_no = @item1".
                tListMatch.Add(aIsLike ? "@" + aParamName + i + " like d.plu_no || '%'" : "d.plu_no = @" + aParamName + i);
            }
            // aPluType is pasted into the text, and the callers here pass only 'B', 'C' or 'I'.
            return " and exists (select 1 from t_plan_detail d where d.plan_no = m.plan_no and d.row_id = m.row_id and d.plu_type = '"
                + aPluType + "' and (" + String.Join(" or ", tListMatch) + "))";
        }

        private void Plan_AddListParam(List<SQLiteParameter> aListParam, string aParamName, string aNo, List<string> aList)
        {
            // Without a list, the single aNo is bound as @name0. Null entries bind as ''.
            List<string> tList = aList ?? new List<string> { aNo };
            for (int i = 0; i < tList.Count; i++)
            {
                aListParam.Add(new SQLiteParameter("@" + aParamName + i, tList[i] ?? ""));
            }
        }

        
        public DataTable Plan_GetPlanDetailDataTable(string aSQL)
        {
            return null;
        }

        
        public string Plan_GetDetailSelectSQL(string aPlanNo, decimal aRowId)
        {
            return null;
        }

        
        public DataTable Plan_GetDetailDataTable(string aPlaneNo)
        {
            // Returns every rule row of the plan, ordered by row_id and then group_no.
            string tSql = "select plan_no, row_id, plu_type, plu_no, group_no, sale_qnty, sale_price from t_plan_detail where plan_no = @plan_no order by row_id, group_no";
            return this.itemHelper.GetDataTable(tSql, new SQLiteParameter("@plan_no", aPlaneNo));
        }

        
        public DataTable Plan_GetPlanDataTableOfPG(string aBranchNo, string aVipType, string aItemNo)
        {
            // Reuses the item branch with plu_flag "1" and a null list, which yields the one
            // placeholder @item0. Plans with plu_flag '1' are left out, and distinct keeps each
            // plan_no once.
            string tSql = "select distinct plan_no from (" + Plan_GetPlanSqlOfITEM(aBranchNo, aVipType, "1", aItemNo, null) + ")";
            return this.itemHelper.GetDataTable(tSql, new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@vip_type", aVipType),
                new SQLiteParameter("@plu_flag", "1"), new SQLiteParameter("@today", DateTime.Now.ToString("yyyy-MM-dd")), new SQLiteParameter("@item0", aItemNo));
        }

        
        public DataTable Plan_GetSendBarcodeDataTable(string aPlanNo, int aRowId)
        {
            // Returns the gift barcodes of one plan rule row, matched on plan_no and row_id.
            string tSql = "select plan_no, row_id, barcode, item_no, send_qnty from t_plan_send_barcode where plan_no = @plan_no and row_id = @row_id";
            return this.itemHelper.GetDataTable(tSql, new SQLiteParameter("@plan_no", aPlanNo), new SQLiteParameter("@row_id", aRowId));
        }

        
        public DataTable Plan_GetSendBarcodeQtyDataTable(string aPlanNo, int aRowId)
        {
            // Returns the per-barcode quantities of one plan rule row, matched on plan_no and
            // row_id.
            string tSql = "select plan_no, row_id, barcode, send_qnty from t_plan_send_barcode_qty where plan_no = @plan_no and row_id = @row_id";
            return this.itemHelper.GetDataTable(tSql, new SQLiteParameter("@plan_no", aPlanNo), new SQLiteParameter("@row_id", aRowId));
        }

        #region 模型与表的对应

        /// <summary>
        /// 模型中与表字段同名的属性（snake_case 的 string/decimal/int/DateTime 属性）
        /// </summary>
        private static List<PropertyInfo> GetColumnProperties(Type aType)
        {
            List<PropertyInfo> rList = new List<PropertyInfo>();
            foreach (PropertyInfo p in aType.GetProperties())
            {
                // Nullable.GetUnderlyingType strips int?, decimal? and DateTime? to their base
                // types and returns null for other types, so the fallback keeps the declared type.
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // Keeps properties whose names have no upper-case letters and whose base type is
                // string, decimal, int or DateTime. For example, item_no and sale_price are kept,
                // while ItemName or a bool property are not.
                if (p.Name == p.Name.ToLower() && p.CanRead
                    && (t == typeof(string) || t == typeof(decimal) || t == typeof(int) || t == typeof(DateTime)))
                {
                    rList.Add(p);
                }
            }
            return rList;
        }

        /// <summary>
        /// 插入语句：模型的字段加上附加字段
        /// </summary>
        private static string GetInsertSql(string aTableName, Type aType, params string[] aExtraColumns)
        {
            // For example, a type with item_no and sale_price plus the extra column "sheet_no"
            // gives "insert into t (item_no, sale_price, sheet_no) values (@item_no, @sale_price,
            // @sheet_no)". Table and column names are joined into the text, not bound as
            // parameters.
            List<string> tColumns = GetColumnProperties(aType).Select(p => p.Name).ToList();
            tColumns.AddRange(aExtraColumns);
            return "insert into " + aTableName + " (" + String.Join(", ", tColumns) + ") values (@" + String.Join(", @", tColumns) + ")";
        }

        /// <summary>
        /// 插入参数：模型的字段值加上附加参数
        /// </summary>
        private static SQLiteParameter[] GetInsertParam(object aModel, params SQLiteParameter[] aExtraParams)
        {
            List<SQLiteParameter> rList = new List<SQLiteParameter>();
            // Walks the properties of the runtime type of aModel. A null aModel throws
            // NullReferenceException here.
            foreach (PropertyInfo p in GetColumnProperties(aModel.GetType()))
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // decimal, int and DateTime map to their DbType, and every other kept type is a
                // string. A null value becomes DBNull.Value, so the column receives SQL NULL.
                DbType tDbType = t == typeof(decimal) ? DbType.Decimal : t == typeof(int) ? DbType.Int32 : t == typeof(DateTime) ? DbType.DateTime : DbType.String;
                rList.Add(new SQLiteParameter("@" + p.Name, tDbType) { Value = p.GetValue(aModel, null) ?? DBNull.Value });
            }
            // Extra parameters go after the model ones and must carry the names of the extra
            // columns given to GetInsertSql.
            rList.AddRange(aExtraParams);
            return rList.ToArray();
        }

        /// <summary>
        /// 数值（空为0）
        /// </summary>
        private static decimal ToDecimal(object aValue)
        {
            // null and DBNull both give 0. Convert.ToDecimal handles the boxed long, double or
            // text a provider may return, and throws FormatException on text that is not a number.
            if (aValue == null || aValue == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToDecimal(aValue);
        }

        #endregion
    }
}
