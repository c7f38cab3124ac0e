using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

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
        [MethodImpl(MethodImplOptions.NoInlining)]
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

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SqliteHelper GetItemHelper()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SqliteHelper GetSaleHelper()
        {
            return null;
        }


        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDbTransaction BeginStaticTrans()
        {
            return null;
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDbTransaction BeginDynamicTrans()
        {
            return null;
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateItemTable()
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateItembarcodeTable()
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateItembrandTable()
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateItemclsTable()
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateItemsizeTable()
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateItemspluTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateBranchPriceTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateFunctionTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateOperatorTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSaleManTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePayWayTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSystemTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateVipInfoTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateVipTypeTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateVipSetTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePlanMasterTable()
        {
            // 促销方案主表: plu_flag='1' 全场商品, 否则按t_plan_detail; begin_date/end_date 为 yyyy-MM-dd
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_master (plan_no varchar(20) not null, row_id integer not null default 0, plan_name varchar(60), rule_no varchar(10), rule_flag varchar(1), rule_condition varchar(500), rule_result varchar(500), rule_describe varchar(200), plu_flag varchar(1) default '1', range_flag varchar(1), vip_type varchar(10), branch_no varchar(10), begin_date varchar(20), end_date varchar(20), confirm_date datetime, primary key (plan_no, row_id))");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePlanDetailTable()
        {
            // 促销方案明细: plu_type 'I'商品/'C'分类/'B'品牌, group_no 组合组号
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_detail (plan_no varchar(20) not null, row_id integer not null default 0, plu_type varchar(1) not null default 'I', plu_no varchar(40) not null, group_no integer default 0, sale_qnty numeric(16,4) default 0, sale_price numeric(16,4) default 0)");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePlanBranchTable()
        {
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_branch (plan_no varchar(20) not null, branch_no varchar(10) not null, primary key (plan_no, branch_no))");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePlanSendBarcodeTable()
        {
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_send_barcode (plan_no varchar(20) not null, row_id integer not null default 0, barcode varchar(40) not null, item_no varchar(40), send_qnty numeric(16,4) default 0)");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePlanSendBarcodeQtyTable()
        {
            this.itemHelper.ExecuteNonQuery("create table if not exists t_plan_send_barcode_qty (plan_no varchar(20) not null, row_id integer not null default 0, barcode varchar(40) not null, send_qnty numeric(16,4) default 0)");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePluKeyTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePosDisplayTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePosPrintTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateCashBoxTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateVipAccRuleTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateItemPriceTable()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateItem()
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateItemsplTable()
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateCurSaleFlowTable()
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePayFlowTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateSaleFlowTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateHungBillTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateHungFlowTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateCashierPayflowTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateVipAccListTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateOperatorLogTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateBreakPointTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreatePosAccountTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateCashBoxLogTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateSale()
        {
        }

        public bool PosDispay_Add(PosDisplayInfo aDisplayInfo)
        {
            return true;
        }

        public bool PosDispay_Update(PosDisplayInfo aDisplayInfo)
        {
            return true;
        }

        public bool PosDispay_Del(PosDisplayInfo aDisplayInfo)
        {
            return true;
        }
        public DataTable PosDispay_GetDataTable(string aDevName)
        {
            return null;
        }

        public bool PosPrinter_Add(PosPrinterInfo aPosPrinter)
        {
            return true;
        }

        public bool PosPrinter_Update(PosPrinterInfo aPosPrinter)
        {
            return true;
        }

        public bool PosPrinter_Delete(PosPrinterInfo aPosPrinter)
        {
            return true;
        }
        
        public DataTable PosPrinter_GetDataTable()
        {
            return null;
        }
        
        public DataTable PosPrinter_GetDataTableByPrinterName(string prinerName)
        {
            return null;
        }
        
        public int HungBill_GetCountOfFlowNo(string aFlowNo)
        {
            return 0;
        }

        
        public DataTable HungBill_GetDataTable(string aFlowNo)
        {
            return null;
        }

        
        public int HungBill_GetTotalCount()
        {
            return 0;
        }

        
        public int HungBill_Delele(string aFlowNo)
        {
            return 0;
        }

        
        public DataTable HungBill_GetHungFlowDataTable(string aFlowNo)
        {
            return null;
        }

        
        public string HungBill_GetMaxFlowNo()
        {
            return null;
        }

        
        private SQLiteParameter[] HungBill_GetInsertParam(SaleFlowInfo o)
        {
            return null;
        }

        
        public int HungBill_Add(List<SaleFlowInfo> aListSaleFlowModel, HungBillInfo aHungBillModel)
        {
            return 0;
        }

        
        public int HungBill_GetCountByOperId(string aOperId)
        {
            return 0;
        }

        
        public decimal ItemBrand_GetReturnRate(string aItemBrandNo)
        {
            return 0;
        }

        
        public string ItemBrand_GetNameByNo(string aBrandNo)
        {
            return null;
        }

        
        public bool Item_IsItemNoExists(string aItemNo, bool aIsLike)
        {
            return true;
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
            SQLiteParameter[] aParam = {
                new SQLiteParameter("@Pagesize", DbType.Int32),
                new SQLiteParameter("@PageIndex", DbType.Int32)
            };
            // The values are set by array position, so these two lines must follow the order of
            // the parameter array: page size at [0], page index at [1].
            aParam[0].Value = aPageSize;
            // The page index is passed on unchanged. Whether it is zero- or one-based depends on
            // the loaded ItemCls_GetDataTableWithPage text, not on this method.
            aParam[1].Value = aPageIndex;

            // 执行Sql
            DataSet ds = this.itemHelper.GetDataSet(CommandType.StoredProcedure, sqlName, aParam); ;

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
                    SQLiteParameter[] aParam1 = {
                        new SQLiteParameter("@Itemcls_no", DbType.String)
                    };
                    aParam1[0].Value = aItemclsNo;
                    // SQLite returns count(*) as a 64-bit integer. Convert.ToInt32 narrows the
                    // boxed value, where a direct (int) cast would throw an InvalidCastException.
                    aCount = Convert.ToInt32(this.itemHelper.GetObjValue(sql, aParam1));
                    return null;
                }
            }

            // 形成SQL
            sql = "select * from t_Itemsize where Itemcls_no = @Itemcls_no limit @Pagesize offset @PageIndex * @Pagesize";
            // SQLite computes the offset from the bound values, so the page index is zero-based.
            // For example, aPageIndex 2 and aPageSize 20 give limit 20 offset 40, which is rows 41
            // to 60. Page 0 starts at the first row.
            SQLiteParameter[] aParam2 = {
                new SQLiteParameter("@Itemcls_no", DbType.String),
                new SQLiteParameter("@Pagesize", DbType.Int32),
                new SQLiteParameter("@PageIndex", DbType.Int32)
            };
            // These parameters bind by name in the SQL text, so each name must match its
            // placeholder exactly. @Itemcls_no, @Pagesize and @PageIndex are each used here.
            aParam2[0].Value = aItemclsNo;
            // A page size of 0 gives limit 0 and an empty table, not an error. The offset is also
            // 0 whatever the page index is.
            aParam2[1].Value = aPageSize;
            // There is no ORDER BY in the query, so which rows fall on a given page follows
            // SQLite's scan order. That order is not guaranteed to stay the same between calls.
            aParam2[2].Value = aPageIndex;

            // 执行SQL
            return this.itemHelper.GetDataTable(sql, aParam2);
        }

        
        public decimal ItemCls_GetReturnRate(string aItemClsNo)
        {
            return 0;
        }

        
        public DataTable ItemCls_GetDataTable()
        {
            return null;
        }
        
        /// <summary>
        /// 查询商品类别数据表
        /// </summary>
        /// <param name="aFilterParam">过滤参数</param>
        /// <param name="aOnlyTopCls">是否只查大类</param>
        /// <returns></returns>
        public DataTable ItemCls_GetDataTableByParam(string aFilterParam, bool aOnlyTopCls)
        {
            return null;
        }

        
        public string ItemCls_GetItemClsNameByClsNo(string aItemClsNo)
        {
            return null;
        }

        
        public DataTable Item_GetDataTable(string aBranchNo, string aItemNo)
        {
            return null;
        }

        
        public ItemInfo Item_GetItemInfoByItemNo(string aItemNo)
        {
            return null;
        }

        
        public string Item_GetItemNoByItemRem(string aItemRem)
        {
            return null;
        }

        
        public string Item_GetItemNoByItemSubNo(string aItemSubNo)
        {
            return null;
        }

        
        public DataTable Item_GetPluKeyDataTable()
        {
            return null;
        }

        
        public decimal Item_GetMinPrice(string aItemNo)
        {
            return 0;
        }

        
        public string Item_GetItemNameByItemNo(string itemNo)
        {
            return null;
        }

        
        public DataTable Item_GetDataTableWithPage(string aBranchNo, string aItemClsNo, string aItemRem,
            int aPageIndex, int aPageSize, out int aCount)
        {
            aCount = 0;
            return null;
        }

        
        public DataTable Item_GetDataTable(string aFilter, int aRows)
        {
            return null;
        }

        
        public DataTable Item_GetDataTableByItemClsNo(string aItemClsNo)
        {
            return null;
        }

        
        public bool CashierPayflow_Delete()
        {
            return true;
        }

        
        public DataTable CashierPayflow_GetAccount(string aBranchNo, string aCashierId, DateTime aStartTime, DateTime aEndTime)
        {
            return null;
        }

        
        public DataTable PayFlow_GetRechargeDataTable(string aBranchNo, string aOperId, DateTime aStartTime, DateTime aEndTime)
        {
            return null;
        }

        
        public string CashierPayflow_GetInsertSql()
        {
            return null;
        }

        
        public SQLiteParameter[] CashierPayflow_GetInsertParam(CashierPayflowInfo aModel)
        {
            return null;
        }

        
        public int CashierPayflow_Add(List<CashierPayflowInfo> aListModel)
        {
            return 0;
        }

        
        public DateTime? CashierPayflow_GetLocalEndtime()
        {
            return null;
        }

        
        public DataTable CashierPayflow_GetPayWayAmount(string aBranchNo, string aCashierId, string aPayWay, string aSellWay,
            DateTime aStartTime, DateTime aEndTime)
        {
            return null;
        }

        
        public decimal CashierPayflow_GetTotalPayAmountOfRMB(string aBranchNo, string aCashierId, string aPayWay,
            DateTime aStartTime, DateTime aEndTime)
        {
            return 0;
        }

        
        public decimal CashierPayflow_GetMOYAmount(string aBranchNo, string aCashierId, DateTime aStartTime, DateTime aEndTime)
        {
            return 0;
        }

        
        public decimal VipAccList_GetAccNum(string aBranchNo, string aFlowNo, string aCardId)
        {
            return 0;
        }

        
        public int VipAccList_Add(VipAccListInfo aModel, IDbTransaction aTrans)
        {
            return 0;
        }

        
        public string VipAccList_GetInsertSql()
        {
            return null;
        }

        
        public SQLiteParameter[] VipAccList_GetInsertParam(VipAccListInfo aModel)
        {
            return null;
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

        
        public int VipInfo_UpdateAmt(string aCardId, decimal aSaleAmt, decimal aAccNum)
        {
            return 0;
        }

        
        public bool VipInfo_IsVipCardIdExists(string aCardId)
        {
            return true;
        }

        
        public bool VipInfo_Exist(string aQueryParam)
        {
            return true;
        }

        
        public decimal VipInfo_GetVipRemainAcc(string aCardId)
        {
            return 0;
        }

        
        public DataTable VipInfo_GetDataTable(string aCardId, string aMobile)
        {
            return null;
        }

        
        public DataTable VipInfo_GetDataTable3(string aQueryParam)
        {
            return null;
        }

        
        public DataTable VipInfo_GetDataTable2(string aQueryParam)
        {
            return null;
        }

        
        public string VipInfo_GetAccRule(string aVipType, string aSysVarId, string aBranchNo)
        {
            return null;
        }

        
        public DataTable VipSet_GetDataTable1(string aVipType, string aJsType, decimal aAmt)
        {
            return null;
        }

        
        public DataTable VipSet_GetDataTable2(string aVipType, string aJfType, string aItemClsNo)
        {
            return null;
        }

        
        public DataTable VipSet_GetDataTable3(string aVipType, string aJfType, string aItemClsNo, decimal aAmt)
        {
            return null;
        }

        
        public DataTable VipType_GetDataTable()
        {
            return null;
        }

        
        public DataTable VipType_GetDataTableByTypeId(string aTypeId)
        {
            return null;
        }

        
        public void Function_SetTypeUper()
        {
        }

        
        public DataTable Function_GetDataTable(string aBranchNo, string aType)
        {
            return null;
        }

        
        public DataTable Operator_GetDataTable(string aOperId)
        {
            return null;
        }

        
        public DataTable SaleMan_GetDataTable(string aSaleManId)
        {
            return null;
        }

        
        public DataTable SaleMan_GetDataTable(string aSaleManId, string aBranchNo)
        {
            return null;
        }

        
        public decimal Saleflow_GetItemNum(string aBranchNo, string aFlowNo, string aItemNo)
        {
            return 0;
        }

        
        public int SaleFlow_GetCountOfFlowNo(string aBranchNo, string aFlowNo)
        {
            return 0;
        }

        
        public string SaleFlow_GetMaxFlowNo(string aBranchNo, string aOperId)
        {
            return null;
        }

        
        public string SaleFlow_GetCardIdByFlowNo(string aFlowNo)
        {
            return null;
        }

        
        public DataTable SaleFlow_GetRetDataTable(string aBranchNo, string aFlowNo)
        {
            return null;
        }

        
        public int SaleFlow_Save(List<SaleFlowInfo> aListModel, IDbTransaction aTrans)
        {
            return 0;
        }

        
        public string Saleflow_GetInsertSql()
        {
            return null;
        }

        
        public SQLiteParameter[] Saleflow_GetInsertParam(SaleFlowInfo aModel)
        {
            return null;
        }

        
        public DataTable CurSaleFrow_GetDataTable()
        {
            return null;
        }

        
        public SQLiteParameter[] CurSaleFrow_GetInsertParam(SaleFlowInfo aModel)
        {
            return null;
        }

        
        public void CurSaleFrow_Save(List<SaleFlowInfo> aListModel)
        {
        }

        
        private string CurSaleFrow_GetInsertSql()
        {
            return null;
        }

        
        public bool CurSaleFrow_Delete()
        {
            return true;
        }

        
        public bool BreakPoint_Delete()
        {
            return true;
        }

        
        public bool PosAccount_Report(string aBranchNo, string aCashierId, string aPosid, DateTime aStartTime,
            DateTime aEndTime, decimal aSaleAmt)
        {
            return true;
        }

        
        public int PayFlow_GetCountOfFlowNo(string aBranchNo, string aFlowNo)
        {
            return 0;
        }

        
        public DateTime PayFlow_GetMinDate()
        {
            return DateTime.Today;
        }

        
        public bool PayFlow_IsLhPayTradeNoExists(string aPayTradeNo)
        {
            return true;
        }

        
        public DataTable PayFlow_GetDataTable(string aBranchNo, string aOperId, string aFlowNo)
        {
            return null;
        }

        

        
        public int PayFlow_Save(List<PayflowInfo> aListMode, IDbTransaction aTrans)
        {
            return 0;
        }

        
        public string PayFlow_GetInsertSql()
        {
            return null;
        }

        private SQLiteParameter[] PayFlow_GetInsertParam(PayflowInfo o)
        {
            return null;
        }

        
        public DataTable PayWay_GetDataTableOfOther()
        {
            return null;
        }

        
        public DataTable PayWay_GetDataTable(string aPayWay)
        {
            return null;
        }

        
        public DataTable PayWay_GetDataTableFjy()
        {
            return null;
        }

        
        public string ItemBarcode_GetItemNoByBarCode(string aItemBarcode)
        {
            return null;
        }

        
        public void CashBox_OpenNumAdd(string aCashierId)
        {
        }

        
        public int OperatorLog_Add(OperatorLogInfo aModel)
        {
            return 0;
        }

        
        public DataTable System_GetDataTable(string aBranchNo, string aSysVarId)
        {
            return null;
        }

        
        public DataTable BranchPrice_GetPrice(string aBranchNo, string aItemNo)
        {
            return null;
        }

        
        /// <summary>
        /// 会员类型条件: 方案未指定会员类型时所有顾客参加, 指定时只有该类型会员参加
        /// </summary>
        public string Plan_GetVipTypeSql(string aVipType)
        {
            if (String.IsNullOrEmpty(aVipType))
            {
                return " and ifnull(m.vip_type, '') = ''";
            }
            return " and (ifnull(m.vip_type, '') = '' or m.vip_type = @vip_type)";
        }

        
        public DataTable Plan_GetPlanMasterDataTable(string aBranchNo, string aVipType, string aPluFlag, string aClsNo, string aBrandNo, string aItemNo)
        {
            return Plan_GetPlanMasterTOTDataTable(aBranchNo, aVipType, aPluFlag, new List<string> { aClsNo }, new List<string> { aBrandNo }, new List<string> { aItemNo });
        }

        
        public DataTable Plan_GetPlanMasterTOTDataTable(string aBranchNo, string aVipType, string aPluFlag,
            List<string> aListCls, List<string> aListBrand, List<string> aListItem)
        {
            string tSql = Plan_GetPlanSelectSqlOfALL(aBranchNo, aVipType, aPluFlag)
                + " union " + Plan_GetPlanSelectSqlOfBRAND(aBranchNo, aVipType, aPluFlag, null, aListBrand)
                + " union " + Plan_GetPlanSqlOfCLS(aBranchNo, aVipType, aPluFlag, null, aListCls)
                + " union " + Plan_GetPlanSqlOfITEM(aBranchNo, aVipType, aPluFlag, null, aListItem)
                + " order by 1, 2";

            List<SQLiteParameter> tListParam = new List<SQLiteParameter>();
            tListParam.Add(new SQLiteParameter("@branch_no", aBranchNo));
            tListParam.Add(new SQLiteParameter("@vip_type", aVipType));
            tListParam.Add(new SQLiteParameter("@plu_flag", aPluFlag));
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
            return Plan_GetPlanSelectSql(aVipType) + " and m.plu_flag = @plu_flag";
        }

        
        public string Plan_GetPlanSelectSqlOfBRAND(string aBranchNo, string aVipType, string aPluFlag, string aBrandNo, List<string> aListBrand)
        {
            return Plan_GetPlanSelectSql(aVipType) + " and m.plu_flag <> @plu_flag" + Plan_GetDetailExistsSql("B", "brand", aListBrand, false);
        }

        
        public string Plan_GetPlanSqlOfCLS(string aBranchNo, string aVipType, string aPluFlag, String aClsNo, List<string> aListCls)
        {
            return Plan_GetPlanSelectSql(aVipType) + " and m.plu_flag <> @plu_flag" + Plan_GetDetailExistsSql("C", "cls", aListCls, true);
        }

        
        public string Plan_GetPlanSqlOfITEM(string aBranchNo, string aVipType, string aPluFlag, string aItemNo, List<string> aListItem)
        {
            return Plan_GetPlanSelectSql(aVipType) + " and m.plu_flag <> @plu_flag" + Plan_GetDetailExistsSql("I", "item", aListItem, false);
        }

        /// <summary>
        /// 方案主表查询: 本门店(主表门店或t_plan_branch)、日期内、会员类型
        /// </summary>
        private string Plan_GetPlanSelectSql(string aVipType)
        {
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
            int tCount = aList != null ? aList.Count : 1;
            if (tCount == 0)
            {
                return " and 0 = 1";
            }
            List<string> tListMatch = new List<string>();
            for (int i = 0; i < tCount; i++)
            {
                tListMatch.Add(aIsLike ? "@" + aParamName + i + " like d.plu_no || '%'" : "d.plu_no = @" + aParamName + i);
            }
            return " and exists (select 1 from t_plan_detail d where d.plan_no = m.plan_no and d.row_id = m.row_id and d.plu_type = '"
                + aPluType + "' and (" + String.Join(" or ", tListMatch) + "))";
        }

        private void Plan_AddListParam(List<SQLiteParameter> aListParam, string aParamName, string aNo, List<string> aList)
        {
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
            string tSql = "select plan_no, row_id, plu_type, plu_no, group_no, sale_qnty, sale_price from t_plan_detail where plan_no = @plan_no order by row_id, group_no";
            return this.itemHelper.GetDataTable(tSql, new SQLiteParameter("@plan_no", aPlaneNo));
        }

        
        public DataTable Plan_GetPlanDataTableOfPG(string aBranchNo, string aVipType, string aItemNo)
        {
            string tSql = "select distinct plan_no from (" + Plan_GetPlanSqlOfITEM(aBranchNo, aVipType, "1", aItemNo, null) + ")";
            return this.itemHelper.GetDataTable(tSql, new SQLiteParameter("@branch_no", aBranchNo), new SQLiteParameter("@vip_type", aVipType),
                new SQLiteParameter("@plu_flag", "1"), new SQLiteParameter("@today", DateTime.Now.ToString("yyyy-MM-dd")), new SQLiteParameter("@item0", aItemNo));
        }

        
        public DataTable Plan_GetSendBarcodeDataTable(string aPlanNo, int aRowId)
        {
            string tSql = "select plan_no, row_id, barcode, item_no, send_qnty from t_plan_send_barcode where plan_no = @plan_no and row_id = @row_id";
            return this.itemHelper.GetDataTable(tSql, new SQLiteParameter("@plan_no", aPlanNo), new SQLiteParameter("@row_id", aRowId));
        }

        
        public DataTable Plan_GetSendBarcodeQtyDataTable(string aPlanNo, int aRowId)
        {
            string tSql = "select plan_no, row_id, barcode, send_qnty from t_plan_send_barcode_qty where plan_no = @plan_no and row_id = @row_id";
            return this.itemHelper.GetDataTable(tSql, new SQLiteParameter("@plan_no", aPlanNo), new SQLiteParameter("@row_id", aRowId));
        }
    }
}
