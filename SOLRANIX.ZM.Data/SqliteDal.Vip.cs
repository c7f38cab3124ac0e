/*
 * Stores members, member coupons, deposit orders, temporary customers and customer orders in local
 * SQLite, split between the item database (itemHelper) and the sales database (saleHelper). The
 * two Create methods build the tables. Most other methods run one statement and return a
 * DataTable, a count or the number of rows affected. Queries are built by appending conditions,
 * and every value is bound as a parameter. The two Save methods are the only multi-statement
 * writes: each opens one transaction on the sales database, writes all rows plus the payment flow,
 * then either commits or rolls back as a whole and reports the outcome as a bool instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 会员、礼券、订金、订单的本地数据访问
    /// 平时库：vipcoupon、tendvip；销售库：salespe、salecusttmp、ordersaleflow
    /// （会员资料 vipinfo、会员类型 viptype、积分规则 vipset、积分记录 vipacclist 由各自的 Create*Table 建立）
    /// </summary>
    public partial class SqliteDal
    {
        #region 建表

        /// <summary>
        /// 建立平时库中的会员礼券、会员指定商品表（CreateItem 调用）
        /// </summary>
        public void CreateVipItemTables()
        {
            // Because of "if not exists" this can run at every start. An existing table is left as
            // it is, so a column added to this statement does not reach a database created
            // earlier. flow_id is the autoincrement key that VipCoupon_SetUseFlag uses to mark a
            // single coupon.
            this.itemHelper.ExecuteNonQuery(@"create table if not exists vipcoupon (
                flow_id integer primary key autoincrement, plan_no varchar(20), card_id varchar(30),
                send_date datetime, oper_id varchar(10), send_branch varchar(10), begin_date datetime,
                end_date datetime, is_use char(1) default '0', use_date datetime, branch_no varchar(10),
                flow_no varchar(30), memo varchar(200), flow_code varchar(30), discount numeric(16,4) default 0,
                plan_name varchar(100), plan_memo varchar(200), week varchar(20), vip_type varchar(20),
                range_flag char(1), multiple_flag char(1) default '0', amt numeric(16,4) default 0,
                ex_amt numeric(16,4) default 0, over_amt numeric(16,4) default 0, face_amt numeric(16,4) default 0,
                plan_type varchar(10))");
            // tendvip has no key, so one card may hold several rows for the same item_no, and
            // TendVip_UpdateRealQty then updates all of them.
            this.itemHelper.ExecuteNonQuery(@"create table if not exists tendvip (
                card_id varchar(30), card_no varchar(30), item_no varchar(20), sale_price numeric(16,4) default 0,
                limit_qty numeric(16,4) default 0, limit_amt numeric(16,4) default 0, real_qty numeric(16,4) default 0,
                real_operdate datetime, comments varchar(200), com_flag char(1))");
        }

        /// <summary>
        /// 建立销售库中的订金单、临时客户、客户订单表（CreateSale 调用）
        /// </summary>
        public void CreateVipSaleTables()
        {
            // flow_id autoincrements and sets the order of SaleSpe_GetDataTable results, while
            // SaleSpe_Save finds existing rows by flow_no, not by flow_id.
            this.saleHelper.ExecuteNonQuery(@"create table if not exists salespe (
                flow_id integer primary key autoincrement, flow_no varchar(30), branch_no varchar(10),
                temp_cust_no varchar(30), cust_name varchar(60), cust_man varchar(30), cust_tel varchar(30),
                cust_addr varchar(200), cust_other1 varchar(100), cust_other2 varchar(100),
                sale_amt numeric(16,4) default 0, pay_amt numeric(16,4) default 0, payed_amt numeric(16,4) default 0,
                pay_way varchar(10), pay_no varchar(30), pay_flag char(1) default '0', pay_date datetime,
                pay_oper varchar(10), oper_id varchar(10), oper_date datetime, com_flag char(1) default '0')");
            // temp_cust_no is the primary key, which is what lets SaleSpe_Save replace a customer
            // row through "insert or replace".
            this.saleHelper.ExecuteNonQuery(@"create table if not exists salecusttmp (
                temp_cust_no varchar(30) primary key, cust_name varchar(60), cust_man varchar(30),
                cust_tel varchar(30), cust_addr varchar(200), cust_other1 varchar(100), cust_other2 varchar(100),
                cust_other3 varchar(100))");
            // flow_id here is a plain integer supplied by the caller, and several rows share one
            // flow_no, one per order line. ret_flag defaults to '0', which the master query treats
            // as an open order.
            this.saleHelper.ExecuteNonQuery(@"create table if not exists ordersaleflow (
                flow_id integer, flow_no varchar(30), branch_no varchar(10), item_no varchar(20),
                sale_price numeric(16,4) default 0, source_price numeric(16,4) default 0, in_price numeric(16,4) default 0,
                sale_qnty numeric(16,4) default 0, sale_money numeric(16,4) default 0, order_amt numeric(16,4) default 0,
                pref_amt numeric(16,4) default 0, sell_way char(1), oper_id varchar(10), sale_man varchar(10),
                counter_no varchar(10), shift_no varchar(10), oper_date datetime, out_date datetime,
                cust_no varchar(30), cust_name varchar(60), cust_tel varchar(30), cust_addr varchar(200),
                memo varchar(200), other1 varchar(100), other2 varchar(100), spec_flag char(1), com_flag char(1) default '0',
                remote_flag char(1) default '0', chr_stan varchar(20), n_stan numeric(16,4) default 0,
                com_no numeric(16,4) default 0, cv_status integer default 0, ret_flag char(1) default '0',
                ret_date datetime, ret_flow_no varchar(30))");
        }

        #endregion

        #region 会员

        /// <summary>
        /// 该会员今日的消费单数
        /// </summary>
        public long VipAccList_GetUseNumOfToday(string aCardId)
        {
            // Counts sales rather than rows: three vipacclist rows today with flow_no A, A and B
            // give 2. Both sides pass through date(), so the time of day is dropped and "today" is
            // the local calendar day. The table is read through the sales helper.
            string sql = "select count(distinct flow_no) from vipacclist where card_id = @card_id"
                + " and date(ope_date) = date('now','localtime')";
            object obj = this.saleHelper.GetObjValue(sql, new SQLiteParameter("@card_id", aCardId));
            // A null or DBNull result is returned as 0.
            return (obj == null || obj == DBNull.Value) ? 0 : Convert.ToInt64(obj);
        }

        /// <summary>
        /// 新增会员
        /// </summary>
        public int VipInfo_Add(VipInfo aModel)
        {
            // The row goes to the item database, and oper_date is always stamped with the current
            // local time, whatever the model holds.
            string sql = "insert into vipinfo (card_id, card_no, card_type, vip_name, vip_sex, mobile, card_status,"
                + " branch_no, vip_start_date, vip_end_date, acc_num, remain_amt, discount, price_type, oper_id, oper_date)"
                + " values (@card_id, @card_no, @card_type, @vip_name, @vip_sex, @mobile, @card_status,"
                + " @branch_no, @vip_start_date, @vip_end_date, @acc_num, @remain_amt, @discount, @price_type, @oper_id, @oper_date)";
            return this.itemHelper.ExecuteNonQuery(sql,
                new SQLiteParameter("@card_id", aModel.card_id),
                new SQLiteParameter("@card_no", aModel.card_no),
                new SQLiteParameter("@card_type", aModel.card_type),
                new SQLiteParameter("@vip_name", aModel.vip_name),
                new SQLiteParameter("@vip_sex", aModel.vip_sex),
                new SQLiteParameter("@mobile", aModel.mobile),
                new SQLiteParameter("@card_status", aModel.card_status),
                new SQLiteParameter("@branch_no", aModel.branch_no),
                new SQLiteParameter("@vip_start_date", aModel.vip_start_date),
                new SQLiteParameter("@vip_end_date", aModel.vip_end_date),
                new SQLiteParameter("@acc_num", aModel.acc_num),
                new SQLiteParameter("@remain_amt", aModel.remain_amt),
                new SQLiteParameter("@discount", aModel.discount),
                new SQLiteParameter("@price_type", aModel.price_type),
                new SQLiteParameter("@oper_id", aModel.oper_id),
                new SQLiteParameter("@oper_date", DateTime.Now));
        }

        /// <summary>
        /// 会员储值余额增减（aAmt 为负时扣减）
        /// </summary>
        public int VipInfo_UpdateRemainAmt(string aCardId, decimal aAmt)
        {
            // ifnull treats an empty balance as 0, so a null balance plus 50 becomes 50, and 120
            // with aAmt = -30 becomes 90. No lower bound is applied, and an unknown card updates
            // no row and returns 0.
            string sql = "update vipinfo set remain_amt = ifnull(remain_amt,0) + @amt where card_id = @card_id";
            return this.itemHelper.ExecuteNonQuery(sql,
                new SQLiteParameter("@amt", aAmt),
                new SQLiteParameter("@card_id", aCardId));
        }

        /// <summary>
        /// 会员累计消费额、积分增减：积分加入 acc_num、now_acc_num，使用积分（aAccNum为负）时计入 dec_num
        /// </summary>
        public int VipInfo_AddAcc(string aCardId, decimal aSaleAmt, decimal aAccNum)
        {
            // One statement moves all four totals together. With aAccNum = -20, acc_num and
            // now_acc_num each drop by 20 and dec_num rises by 20. With aAccNum = 15, both rise by
            // 15 and dec_num is unchanged. sale_amt changes by aSaleAmt whatever the sign of
            // aAccNum.
            string sql = "update vipinfo set sale_amt = ifnull(sale_amt,0) + @amt,"
                + " acc_num = ifnull(acc_num,0) + @acc,"
                + " now_acc_num = ifnull(now_acc_num,0) + @acc,"
                + " dec_num = ifnull(dec_num,0) + (case when @acc < 0 then -@acc else 0 end)"
                + " where card_id = @card_id";
            return this.itemHelper.ExecuteNonQuery(sql,
                new SQLiteParameter("@amt", aSaleAmt),
                new SQLiteParameter("@acc", aAccNum),
                new SQLiteParameter("@card_id", aCardId));
        }

        /// <summary>
        /// 按积分方式取得积分规则
        /// </summary>
        public DataTable VipSet_GetDataTableByJfType(string aJfType)
        {
            // Rules come back in ascending vip_amt order, lowest threshold first.
            return this.itemHelper.GetDataTable("select * from vipset where jf_type = @jf_type order by vip_amt",
                new SQLiteParameter("@jf_type", aJfType));
        }

        /// <summary>
        /// 会员指定商品（按会员卡号和商品编码列表）
        /// </summary>
        public DataTable TendVip_GetDataTable(string aCardId, List<string> aListItemNo)
        {
            List<SQLiteParameter> tParams = new List<SQLiteParameter>();
            tParams.Add(new SQLiteParameter("@card_id", aCardId));
            // With a null or empty list only the card filter applies, so every tendvip row of the
            // card is returned.
            string sql = "select * from tendvip where card_id = @card_id";
            if (aListItemNo != null && aListItemNo.Count > 0)
            {
                List<string> tNames = new List<string>();
                for (int i = 0; i < aListItemNo.Count; i++)
                {
                    // Each item gets its own numbered placeholder so the values stay parameters;
                    // two items give "item_no in (@item0,@item1)".
                    tNames.Add("@item" + i);
                    tParams.Add(new SQLiteParameter("@item" + i, aListItemNo[i]));
                }
                sql += " and item_no in (" + string.Join(",", tNames.ToArray()) + ")";
            }
            return this.itemHelper.GetDataTable(sql, tParams.ToArray());
        }

        /// <summary>
        /// 记录会员指定商品的使用数量
        /// </summary>
        public int TendVip_UpdateRealQty(string aCardId, List<TendVipInfo> aListTendVip)
        {
            int rCount = 0;
            if (aListTendVip == null) return rCount;
            // Each item runs its own update, adding use_qty to real_qty (a null real_qty counts as
            // 0) and restamping real_operdate with the current time.
            foreach (TendVipInfo o in aListTendVip)
            {
                rCount += this.itemHelper.ExecuteNonQuery(
                    "update tendvip set real_qty = ifnull(real_qty,0) + @qty, real_operdate = @date"
                    + " where card_id = @card_id and item_no = @item_no",
                    new SQLiteParameter("@qty", o.use_qty),
                    new SQLiteParameter("@date", DateTime.Now),
                    new SQLiteParameter("@card_id", aCardId),
                    new SQLiteParameter("@item_no", o.item_no));
            }
            // The result is the total number of rows changed over all items. An item with no row
            // for this card adds 0, and a null list returns 0.
            return rCount;
        }

        #endregion

        #region 会员礼券

        /// <summary>
        /// 会员的礼券（aPlanNo 为空时取全部）
        /// </summary>
        public DataTable VipCoupon_GetDataTable(string aCardId, string aPlanNo)
        {
            string sql = "select * from vipcoupon where card_id = @card_id";
            // @plan_no is bound on every call but appears in the SQL only when aPlanNo is
            // non-empty.
            if (!String.IsNullOrEmpty(aPlanNo))
            {
                sql += " and plan_no = @plan_no";
            }
            // Coupons that end soonest come first, and ties keep flow_id order.
            sql += " order by end_date, flow_id";
            return this.itemHelper.GetDataTable(sql,
                new SQLiteParameter("@card_id", aCardId),
                new SQLiteParameter("@plan_no", aPlanNo));
        }

        /// <summary>
        /// 该会员在该方案下已领取的礼券数
        /// </summary>
        public int VipCoupon_GetCount(string aCardId, string aPlanNo)
        {
            // Counts every coupon of the plan for the card, used or not, since is_use is not in
            // the condition.
            object obj = this.itemHelper.GetObjValue(
                "select count(*) from vipcoupon where card_id = @card_id and plan_no = @plan_no",
                new SQLiteParameter("@card_id", aCardId),
                new SQLiteParameter("@plan_no", aPlanNo));
            return (obj == null || obj == DBNull.Value) ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 标记礼券已使用
        /// </summary>
        public int VipCoupon_SetUseFlag(int aFlowId, string aFlowNo, string aBranchNo)
        {
            // The given flow_no and branch_no overwrite the coupon row's values. Calling again for
            // the same flow_id rewrites use_date, flow_no and branch_no.
            return this.itemHelper.ExecuteNonQuery(
                "update vipcoupon set is_use = '1', use_date = @use_date, flow_no = @flow_no, branch_no = @branch_no"
                + " where flow_id = @flow_id",
                new SQLiteParameter("@use_date", DateTime.Now),
                new SQLiteParameter("@flow_no", aFlowNo),
                new SQLiteParameter("@branch_no", aBranchNo),
                new SQLiteParameter("@flow_id", aFlowId));
        }

        #endregion

        #region 订金

        /// <summary>
        /// 临时客户（aCustNo 为空时取全部）
        /// </summary>
        public DataTable SaleCustTmp_GetDataTable(string aCustNo, bool aIsLike)
        {
            string sql = "select * from salecusttmp";
            if (!String.IsNullOrEmpty(aCustNo))
            {
                // The fuzzy form searches number, name and telephone with the same parameter,
                // while the exact form matches temp_cust_no only.
                sql += aIsLike ? " where temp_cust_no like @cust_no or cust_name like @cust_no or cust_tel like @cust_no"
                               : " where temp_cust_no = @cust_no";
            }
            // In the fuzzy form the value is wrapped in %, so "138" becomes "%138%" and matches
            // any telephone containing 138.
            return this.saleHelper.GetDataTable(sql,
                new SQLiteParameter("@cust_no", aIsLike ? "%" + aCustNo + "%" : aCustNo));
        }

        /// <summary>
        /// 订金单（条件为空的不过滤）
        /// </summary>
        public DataTable SaleSpe_GetDataTable(string aFlowNo, string aBranchNo, string aTempCustNo, string aPayWay)
        {
            // "1 = 1" lets each filter be appended with "and" in any combination. All four
            // parameters are bound even when their condition is absent.
            string sql = "select * from salespe where 1 = 1";
            if (!String.IsNullOrEmpty(aFlowNo)) sql += " and flow_no = @flow_no";
            if (!String.IsNullOrEmpty(aBranchNo)) sql += " and branch_no = @branch_no";
            if (!String.IsNullOrEmpty(aTempCustNo)) sql += " and temp_cust_no = @temp_cust_no";
            if (!String.IsNullOrEmpty(aPayWay)) sql += " and pay_way = @pay_way";
            sql += " order by flow_id";
            return this.saleHelper.GetDataTable(sql,
                new SQLiteParameter("@flow_no", aFlowNo),
                new SQLiteParameter("@branch_no", aBranchNo),
                new SQLiteParameter("@temp_cust_no", aTempCustNo),
                new SQLiteParameter("@pay_way", aPayWay));
        }

        /// <summary>
        /// 保存订金单（已有单号的更新支付状态）、临时客户和支付流水，一个事务
        /// </summary>
        public bool SaleSpe_Save(List<SaleSpeInfo> aListOrder, List<PayflowInfo> aListPayFlow)
        {
            // Everything below runs in one sales-database transaction, so orders, customers and
            // payments are stored together or not at all.
            IDbTransaction tTrans = this.saleHelper.BeginTransaction();
            try
            {
                if (aListOrder != null)
                {
                    foreach (SaleSpeInfo o in aListOrder)
                    {
                        // This count chooses the statement: a flow_no already present is updated,
                        // otherwise the row is inserted.
                        object obj = this.saleHelper.GetObjValue(tTrans, "select count(*) from salespe where flow_no = @flow_no",
                            new SQLiteParameter("@flow_no", o.flow_no));
                        // The update touches only the payment columns (pay_amt, payed_amt,
                        // pay_flag, pay_no, pay_date, pay_oper), so the customer data, sale_amt
                        // and pay_way of an existing row keep their first saved values. Both forms
                        // receive the full parameter set.
                        string sql = Convert.ToInt32(obj) > 0
                            ? "update salespe set pay_amt = @pay_amt, payed_amt = @payed_amt, pay_flag = @pay_flag,"
                              + " pay_no = @pay_no, pay_date = @pay_date, pay_oper = @pay_oper where flow_no = @flow_no"
                            : "insert into salespe (flow_no, branch_no, temp_cust_no, cust_name, cust_man, cust_tel, cust_addr,"
                              + " cust_other1, cust_other2, sale_amt, pay_amt, payed_amt, pay_way, pay_no, pay_flag, pay_date,"
                              + " pay_oper, oper_id, oper_date, com_flag) values (@flow_no, @branch_no, @temp_cust_no, @cust_name,"
                              + " @cust_man, @cust_tel, @cust_addr, @cust_other1, @cust_other2, @sale_amt, @pay_amt, @payed_amt,"
                              + " @pay_way, @pay_no, @pay_flag, @pay_date, @pay_oper, @oper_id, @oper_date, @com_flag)";
                        this.saleHelper.ExecuteNonQuery(tTrans, sql,
                            new SQLiteParameter("@flow_no", o.flow_no),
                            new SQLiteParameter("@branch_no", o.branch_no),
                            new SQLiteParameter("@temp_cust_no", o.temp_cust_no),
                            new SQLiteParameter("@cust_name", o.cust_name),
                            new SQLiteParameter("@cust_man", o.cust_man),
                            new SQLiteParameter("@cust_tel", o.cust_tel),
                            new SQLiteParameter("@cust_addr", o.cust_addr),
                            new SQLiteParameter("@cust_other1", o.cust_other1),
                            new SQLiteParameter("@cust_other2", o.cust_other2),
                            new SQLiteParameter("@sale_amt", o.sale_amt),
                            new SQLiteParameter("@pay_amt", o.pay_amt),
                            new SQLiteParameter("@payed_amt", o.payed_amt),
                            new SQLiteParameter("@pay_way", o.pay_way),
                            new SQLiteParameter("@pay_no", o.pay_no),
                            new SQLiteParameter("@pay_flag", o.pay_flag),
                            new SQLiteParameter("@pay_date", o.pay_date),
                            new SQLiteParameter("@pay_oper", o.pay_oper),
                            new SQLiteParameter("@oper_id", o.oper_id),
                            new SQLiteParameter("@oper_date", o.oper_date),
                            new SQLiteParameter("@com_flag", o.com_flag ?? "0"));
                        // A non-empty temp customer number is also written to salecusttmp. A row
                        // with the same temp_cust_no is replaced by one built from this order's
                        // customer fields.
                        if (!String.IsNullOrEmpty(o.temp_cust_no))
                        {
                            this.saleHelper.ExecuteNonQuery(tTrans,
                                "insert or replace into salecusttmp (temp_cust_no, cust_name, cust_man, cust_tel, cust_addr,"
                                + " cust_other1, cust_other2) values (@temp_cust_no, @cust_name, @cust_man, @cust_tel, @cust_addr,"
                                + " @cust_other1, @cust_other2)",
                                new SQLiteParameter("@temp_cust_no", o.temp_cust_no),
                                new SQLiteParameter("@cust_name", o.cust_name),
                                new SQLiteParameter("@cust_man", o.cust_man),
                                new SQLiteParameter("@cust_tel", o.cust_tel),
                                new SQLiteParameter("@cust_addr", o.cust_addr),
                                new SQLiteParameter("@cust_other1", o.cust_other1),
                                new SQLiteParameter("@cust_other2", o.cust_other2));
                        }
                    }
                }
                if (aListPayFlow != null && aListPayFlow.Count > 0)
                {
                    // Payments get the open transaction, so they commit or roll back together with
                    // the orders.
                    this.PayFlow_Save(aListPayFlow, tTrans);
                }
                this.saleHelper.CommitTransaction(tTrans);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the loop or from PayFlow_Save ends here: it is logged,
                // everything written in this call is rolled back and false is returned.
                LhLog.Error(LogType.PersistenceLog, "SqliteDal", "SaleSpe_Save", ex);
                this.saleHelper.RollbackTransaction(tTrans);
                return false;
            }
        }

        #endregion

        #region 客户订单

        /// <summary>
        /// 客户订单（按单号或客户模糊查找，未退订、未取单的）
        /// </summary>
        public DataTable OrderSaleFlow_GetMasterDataTable(string aFilter, string aBranchNo)
        {
            // Order lines are grouped by flow_no into one master row. Lines with sale_money 10 and
            // 15 give sale_money 25 and item_count 2, and order_amt is the group's largest value.
            // The other columns come from one row of the group. ifnull treats a null ret_flag as
            // '0', so only orders not yet marked by OrderSaleFlow_UpdateRet appear.
            string sql = "select flow_no, branch_no, cust_no, cust_name, cust_tel, cust_addr, out_date, oper_id, oper_date,"
                + " sum(sale_money) as sale_money, max(order_amt) as order_amt, count(*) as item_count"
                + " from ordersaleflow where branch_no = @branch_no and ifnull(ret_flag,'0') = '0'";
            if (!String.IsNullOrEmpty(aFilter))
            {
                // The filter matches anywhere in the order number, customer name or telephone.
                // Without a filter, the bound "%%" is not referenced.
                sql += " and (flow_no like @filter or cust_name like @filter or cust_tel like @filter)";
            }
            sql += " group by flow_no order by flow_no";
            return this.saleHelper.GetDataTable(sql,
                new SQLiteParameter("@branch_no", aBranchNo),
                new SQLiteParameter("@filter", "%" + aFilter + "%"));
        }

        /// <summary>
        /// 客户订单明细
        /// </summary>
        public DataTable OrderSaleFlow_GetDataTable(string aFlowNo)
        {
            // Returns every line of one order in flow_id order, whatever its ret_flag.
            return this.saleHelper.GetDataTable("select * from ordersaleflow where flow_no = @flow_no order by flow_id",
                new SQLiteParameter("@flow_no", aFlowNo));
        }

        /// <summary>
        /// 保存客户订单和订金支付流水，一个事务
        /// </summary>
        public bool OrderSaleFlow_Save(List<OrderSaleFlowInfo> aListOrder, List<PayflowInfo> aListPayFlow)
        {
            IDbTransaction tTrans = this.saleHelper.BeginTransaction();
            try
            {
                // Rows are only inserted, with no existence check, and ret_flag, ret_date and
                // ret_flow_no take their column defaults. A null aListOrder throws here and ends
                // in the catch, which returns false.
                foreach (OrderSaleFlowInfo o in aListOrder)
                {
                    this.saleHelper.ExecuteNonQuery(tTrans,
                        "insert into ordersaleflow (flow_id, flow_no, branch_no, item_no, sale_price, source_price, in_price,"
                        + " sale_qnty, sale_money, order_amt, pref_amt, sell_way, oper_id, sale_man, counter_no, shift_no,"
                        + " oper_date, out_date, cust_no, cust_name, cust_tel, cust_addr, memo, other1, other2, spec_flag,"
                        + " com_flag, remote_flag, chr_stan, n_stan, com_no, cv_status) values (@flow_id, @flow_no, @branch_no,"
                        + " @item_no, @sale_price, @source_price, @in_price, @sale_qnty, @sale_money, @order_amt, @pref_amt,"
                        + " @sell_way, @oper_id, @sale_man, @counter_no, @shift_no, @oper_date, @out_date, @cust_no, @cust_name,"
                        + " @cust_tel, @cust_addr, @memo, @other1, @other2, @spec_flag, @com_flag, @remote_flag, @chr_stan,"
                        + " @n_stan, @com_no, @cv_status)",
                        new SQLiteParameter("@flow_id", o.flow_id),
                        new SQLiteParameter("@flow_no", o.flow_no),
                        new SQLiteParameter("@branch_no", o.branch_no),
                        new SQLiteParameter("@item_no", o.item_no),
                        new SQLiteParameter("@sale_price", o.sale_price),
                        new SQLiteParameter("@source_price", o.source_price),
                        new SQLiteParameter("@in_price", o.in_price),
                        new SQLiteParameter("@sale_qnty", o.sale_qnty),
                        new SQLiteParameter("@sale_money", o.sale_money),
                        new SQLiteParameter("@order_amt", o.order_amt),
                        new SQLiteParameter("@pref_amt", o.pref_amt),
                        new SQLiteParameter("@sell_way", o.sell_way),
                        new SQLiteParameter("@oper_id", o.oper_id),
                        new SQLiteParameter("@sale_man", o.sale_man),
                        new SQLiteParameter("@counter_no", o.counter_no),
                        new SQLiteParameter("@shift_no", o.shift_no),
                        new SQLiteParameter("@oper_date", o.oper_date),
                        new SQLiteParameter("@out_date", o.out_date),
                        new SQLiteParameter("@cust_no", o.cust_no),
                        new SQLiteParameter("@cust_name", o.cust_name),
                        new SQLiteParameter("@cust_tel", o.cust_tel),
                        new SQLiteParameter("@cust_addr", o.cust_addr),
                        new SQLiteParameter("@memo", o.memo),
                        new SQLiteParameter("@other1", o.other1),
                        new SQLiteParameter("@other2", o.other2),
                        new SQLiteParameter("@spec_flag", o.spec_flag),
                        new SQLiteParameter("@com_flag", o.com_flag ?? "0"),
                        new SQLiteParameter("@remote_flag", o.remote_flag ?? "0"),
                        new SQLiteParameter("@chr_stan", o.chr_stan),
                        new SQLiteParameter("@n_stan", o.n_stan),
                        new SQLiteParameter("@com_no", o.com_no),
                        new SQLiteParameter("@cv_status", o.cv_status));
                }
                if (aListPayFlow != null && aListPayFlow.Count > 0)
                {
                    // Runs in the same transaction as the order lines, so a failing payment also
                    // removes the lines.
                    this.PayFlow_Save(aListPayFlow, tTrans);
                }
                this.saleHelper.CommitTransaction(tTrans);
                return true;
            }
            catch (Exception ex)
            {
                LhLog.Error(LogType.PersistenceLog, "SqliteDal", "OrderSaleFlow_Save", ex);
                this.saleHelper.RollbackTransaction(tTrans);
                return false;
            }
        }

        /// <summary>
        /// 标记订单已取单/退订
        /// </summary>
        public int OrderSaleFlow_UpdateRet(string aOrderFlowNo, string aFlowNo)
        {
            // Marks every line of the order and stores aFlowNo as ret_flow_no. From then on
            // OrderSaleFlow_GetMasterDataTable no longer lists the order.
            return this.saleHelper.ExecuteNonQuery(
                "update ordersaleflow set ret_flag = '1', ret_date = @ret_date, ret_flow_no = @ret_flow_no where flow_no = @flow_no",
                new SQLiteParameter("@ret_date", DateTime.Now),
                new SQLiteParameter("@ret_flow_no", aFlowNo),
                new SQLiteParameter("@flow_no", aOrderFlowNo));
        }

        #endregion
    }
}
