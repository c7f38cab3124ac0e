-- Stand-in HQ data for the hqserver.py SQL Server stand-in (not the real headquarters database).
-- Tables carry the names of the POS's local tables; modify_no is the break column that rises on
-- every insert/update (like a rowversion) so the POS can download incrementally.

create table t_branch (branch_no nvarchar(100) primary key, branch_name nvarchar(100), branch_tel nvarchar(100), address nvarchar(100), branch_man nvarchar(100), property nvarchar(100), display_flag nvarchar(100));

create table t_item (item_no nvarchar(100) primary key, item_subno nvarchar(100), item_name nvarchar(100), item_subname nvarchar(100), item_rem nvarchar(100), item_clsno nvarchar(100), item_brand nvarchar(100), unit_no nvarchar(100), item_size nvarchar(100), price numeric(16,4), in_price numeric(16,4), cost_price numeric(16,4), sale_price numeric(16,4), min_price numeric(16,4), vip_price numeric(16,4), vip_price2 numeric(16,4), vip_price3 numeric(16,4), vip_price4 numeric(16,4), vip_price5 numeric(16,4), measure_flag int, change_price nvarchar(100), en_dis nvarchar(100), vip_acc_flag nvarchar(100), item_stock nvarchar(100), combine_sta int, promote_flag nvarchar(100), spec_flag nvarchar(100), gift_flag nvarchar(100), sale_duty_rate numeric(16,4), status nvarchar(100), modify_no bigint);
create table t_item_barcode (item_barcode nvarchar(100) primary key, item_no nvarchar(100) not null, modify_no bigint);
create table t_itemcls (item_clsno nvarchar(100) primary key, item_clsname nvarchar(100), cls_parent nvarchar(100), comp_rate numeric(16,4), display_flag nvarchar(100), item_flag nvarchar(100), return_rate numeric(16,4), trans_flag nvarchar(100));
create table t_item_brand (item_brand nvarchar(100) primary key, item_brandname nvarchar(100), return_rate numeric(16,4));
create table t_branch_price (branch_no nvarchar(100) not null, item_no nvarchar(100) not null, price numeric(16,4), sale_price numeric(16,4), min_price numeric(16,4), vip_price numeric(16,4), vip_price2 numeric(16,4), vip_price3 numeric(16,4), vip_price4 numeric(16,4), vip_price5 numeric(16,4), modify_no bigint, primary key (branch_no, item_no));
create table t_operator (oper_id nvarchar(100) primary key, oper_name nvarchar(100), oper_pw nvarchar(100), branch_no nvarchar(100), oper_status nvarchar(100), oper_type nvarchar(100), cash_grant nvarchar(100), price_grant nvarchar(100), data_grant nvarchar(100), grant_type nvarchar(100), role_id nvarchar(100), group_id nvarchar(100), area_manager nvarchar(100), charge nvarchar(100), confirm_pw nvarchar(100), contral_center nvarchar(100), last_time datetime, limit_discount numeric(16,4), output_rate numeric(16,4), save_discount numeric(16,4));
create table saleman (sale_man_id nvarchar(100) not null, sale_man_name nvarchar(100), branch_no nvarchar(100), sale_duty nvarchar(100), sale_duty_rate numeric(16,4), return_rate numeric(16,4), sale_status nvarchar(10), memo nvarchar(100), primary key (sale_man_id, branch_no));
create table t_payway (pay_way nvarchar(100) primary key, pay_name nvarchar(100), pay_flag nvarchar(100), acc_flag nvarchar(100), jf_flag nvarchar(100), pay_memo nvarchar(100), rate numeric(16,4), default_amt numeric(16,4), remain_amt numeric(16,4), is_display nvarchar(100));

-- downloaded too; empty at this HQ (the POS empties its own copies on a full download)
create table t_Itemsize (Itemcls_no nvarchar(100) not null, item_size nvarchar(100) not null, item_sizename nvarchar(100), primary key (Itemcls_no, item_size));
create table t_itemsplu (plu_no nvarchar(100) primary key, item_no nvarchar(100) not null, memo nvarchar(100));
create table t_itemspl (item_no nvarchar(100) not null, supcust_no nvarchar(100) not null, memo nvarchar(100), primary key (item_no, supcust_no));
create table t_item_price (branch_no nvarchar(100) not null, item_no nvarchar(100) not null, sale_price numeric(16,4), vip_price numeric(16,4), start_date nvarchar(20), end_date nvarchar(20), modify_no bigint, primary key (branch_no, item_no));
create table vipinfo (card_id nvarchar(100) primary key, card_no nvarchar(100), card_type nvarchar(100), card_status nvarchar(100), vip_name nvarchar(100), vip_tel nvarchar(100), mobile nvarchar(100), branch_no nvarchar(100), discount numeric(16,4), acc_num numeric(16,4), now_acc_num numeric(16,4), remain_amt numeric(16,4), vip_start_date datetime, vip_end_date datetime, modify_no bigint);
create table viptype (type_id nvarchar(100) primary key, type_name nvarchar(100), discount numeric(16,4), price_type int, acc_flag nvarchar(10), memo nvarchar(100));
create table vipset (high_amt numeric(16,4), jf_type nvarchar(100), low_amt numeric(16,4), memo nvarchar(100), vip_amt numeric(16,4), vip_item_cls nvarchar(100), vip_num int, vip_type nvarchar(100));
create table t_vip_acc_rule (vip_type nvarchar(100) not null, sys_var_id nvarchar(100) not null, branch_no nvarchar(100) not null default '', sys_var_value nvarchar(500), primary key (vip_type, sys_var_id, branch_no));
create table t_plan_master (plan_no nvarchar(20) not null, row_id int not null default 0, plan_name nvarchar(60), rule_no nvarchar(10), rule_flag nvarchar(1), rule_condition nvarchar(500), rule_result nvarchar(500), rule_describe nvarchar(200), plu_flag nvarchar(1), range_flag nvarchar(1), vip_type nvarchar(10), branch_no nvarchar(10), begin_date nvarchar(20), end_date nvarchar(20), confirm_date datetime, primary key (plan_no, row_id));
create table t_plan_detail (plan_no nvarchar(20) not null, row_id int not null default 0, plu_type nvarchar(1) not null default 'I', plu_no nvarchar(40) not null, group_no int default 0, sale_qnty numeric(16,4) default 0, sale_price numeric(16,4) default 0);
create table t_plan_branch (plan_no nvarchar(20) not null, branch_no nvarchar(10) not null, primary key (plan_no, branch_no));
create table t_plan_send_barcode (plan_no nvarchar(20) not null, row_id int not null default 0, barcode nvarchar(40) not null, item_no nvarchar(40), send_qnty numeric(16,4) default 0);
create table t_plan_send_barcode_qty (plan_no nvarchar(20) not null, row_id int not null default 0, barcode nvarchar(40) not null, send_qnty numeric(16,4) default 0);

-- uploaded by the POS
create table saleflow (unit_no nvarchar(100), item_size nvarchar(100), sale_man_name nvarchar(100), acc_num numeric(16,4), allow_flag nvarchar(100), branch_no nvarchar(100), card_id nvarchar(100), card_no nvarchar(100), change_price nvarchar(100), clss_rate numeric(16,4), com_flag nvarchar(100), com_no numeric(16,4), combine_sta int, cost_price numeric(16,4), dec_rate numeric(16,4), dpfm_type nvarchar(100), en_dis nvarchar(100), flow_id numeric(16,4), flow_no nvarchar(100), in_price numeric(16,4), item_brand nvarchar(100), item_clsno nvarchar(100), item_name nvarchar(100), item_no nvarchar(100), item_stock nvarchar(100), item_subname nvarchar(100), item_subno nvarchar(100), measure_flag int, oper_date datetime, oper_id nvarchar(100), plan_no nvarchar(100), posid nvarchar(100), pref_amt numeric(16,4), price numeric(16,4), pro_id int, promote_flag nvarchar(100), sale_duty_rate numeric(16,4), sale_flag int, sale_man nvarchar(100), sale_money numeric(16,4), sale_price numeric(16,4), sale_qnty numeric(16,4), sale_rate numeric(16,4), sell_way nvarchar(100), serials_no nvarchar(100), shift_no numeric(16,4), source_money numeric(16,4), source_price numeric(16,4), source_vip_price numeric(16,4), spec_flag nvarchar(100), vip_acc_flag nvarchar(100), vip_acc_num numeric(16,4), vip_price numeric(16,4), vip_price2 numeric(16,4), vip_price3 numeric(16,4), vip_price4 numeric(16,4), last_item_name nvarchar(100), vip_price5 numeric(16,4), sheet_no nvarchar(100), pos_id nvarchar(100), sale_date nvarchar(10), upload_flag nvarchar(1));
create table payflow (branch_no nvarchar(100), card_id nvarchar(100), card_no nvarchar(100), cashier_no nvarchar(100), chg_amt numeric(16,4), coin_no nvarchar(100), coin_rate numeric(16,4), com_flag nvarchar(100), com_no numeric(16,4), convert_amt numeric(16,4), counter_no nvarchar(100), flow_id numeric(16,4), flow_no nvarchar(100), jf_flag nvarchar(100), memo nvarchar(100), oper_date datetime, oper_id nvarchar(100), pay_amount numeric(16,4), pay_name nvarchar(100), pay_way nvarchar(100), remain_amt numeric(16,4), sale_amount numeric(16,4), sale_man nvarchar(100), sell_way nvarchar(100), shift_no nvarchar(100), vip_name nvarchar(100), vip_no nvarchar(100), voucher_no nvarchar(100), kz_no nvarchar(100), sheet_no nvarchar(100), pos_id nvarchar(100), sale_date nvarchar(10), pay_trade_no nvarchar(100), upload_flag nvarchar(1));
create table cashier_payflow (branch_no nvarchar(100), card_id nvarchar(100), card_no nvarchar(100), cashier_no nvarchar(100), coin_no nvarchar(100), coin_rate numeric(16,4), com_flag nvarchar(100), com_no numeric(16,4), counter_no nvarchar(100), flow_id numeric(16,4), flow_no nvarchar(100), memo nvarchar(100), oper_date datetime, oper_id nvarchar(100), pay_amount numeric(16,4), pay_way nvarchar(100), sale_amount numeric(16,4), sale_man nvarchar(100), sell_way nvarchar(100), shift_no nvarchar(100), vip_no nvarchar(100), voucher_no nvarchar(100), upload_flag nvarchar(1));
create table operator_log (award_grant nvarchar(100), card_no nvarchar(100), cash_no nvarchar(100), cashier_no nvarchar(100), com_flag nvarchar(100), flow_no numeric(16,4), item_no nvarchar(100), memo nvarchar(100), money numeric(16,4), oper_date datetime, oper_type nvarchar(100), price numeric(16,4), process nvarchar(100), sheet_no nvarchar(100), shift nvarchar(100), vip_id nvarchar(100), upload_flag nvarchar(1));

-- modify_no rises on every insert/update of a tracked table
create trigger t_item_ins after insert on t_item begin update t_item set modify_no = (select ifnull(max(modify_no), 0) + 1 from t_item) where rowid = new.rowid; end;
create trigger t_item_upd after update on t_item when new.modify_no is old.modify_no begin update t_item set modify_no = (select ifnull(max(modify_no), 0) + 1 from t_item) where rowid = new.rowid; end;
create trigger t_item_barcode_ins after insert on t_item_barcode begin update t_item_barcode set modify_no = (select ifnull(max(modify_no), 0) + 1 from t_item_barcode) where rowid = new.rowid; end;
create trigger t_item_barcode_upd after update on t_item_barcode when new.modify_no is old.modify_no begin update t_item_barcode set modify_no = (select ifnull(max(modify_no), 0) + 1 from t_item_barcode) where rowid = new.rowid; end;
create trigger t_branch_price_ins after insert on t_branch_price begin update t_branch_price set modify_no = (select ifnull(max(modify_no), 0) + 1 from t_branch_price) where rowid = new.rowid; end;
create trigger t_branch_price_upd after update on t_branch_price when new.modify_no is old.modify_no begin update t_branch_price set modify_no = (select ifnull(max(modify_no), 0) + 1 from t_branch_price) where rowid = new.rowid; end;
create trigger t_item_price_ins after insert on t_item_price begin update t_item_price set modify_no = (select ifnull(max(modify_no), 0) + 1 from t_item_price) where rowid = new.rowid; end;
create trigger t_item_price_upd after update on t_item_price when new.modify_no is old.modify_no begin update t_item_price set modify_no = (select ifnull(max(modify_no), 0) + 1 from t_item_price) where rowid = new.rowid; end;
create trigger vipinfo_ins after insert on vipinfo begin update vipinfo set modify_no = (select ifnull(max(modify_no), 0) + 1 from vipinfo) where rowid = new.rowid; end;
create trigger vipinfo_upd after update on vipinfo when new.modify_no is old.modify_no begin update vipinfo set modify_no = (select ifnull(max(modify_no), 0) + 1 from vipinfo) where rowid = new.rowid; end;

insert into t_branch (branch_no, branch_name, branch_tel, address, property, display_flag) values ('0001', '总店', '010-00000000', '本地', '0', '1');

insert into t_operator (oper_id, oper_name, oper_pw, branch_no, oper_status, oper_type, cash_grant, price_grant, data_grant, grant_type, limit_discount)
values ('1001', '收银员1001', '1001', '0001', '1', '1', '1111111111111111111111111111111111111111111111111111111111111111', '1', '1', '1', 0);
insert into t_operator (oper_id, oper_name, oper_pw, branch_no, oper_status, oper_type, cash_grant, price_grant, data_grant, grant_type, limit_discount)
values ('9999', '店长', '9999', '0001', '1', '0', '1111111111111111111111111111111111111111111111111111111111111111', '1', '1', '1', 0);

insert into saleman (sale_man_id, sale_man_name, branch_no, sale_status) values ('01', '营业员01', '0001', '1');

insert into t_payway (pay_way, pay_name, pay_flag, acc_flag, jf_flag, rate, is_display) values ('RMB', '人民币', '1', '0', '1', 1, '1');
insert into t_payway (pay_way, pay_name, pay_flag, acc_flag, jf_flag, rate, is_display) values ('CRD', '银行卡', '1', '0', '1', 1, '1');
insert into t_payway (pay_way, pay_name, pay_flag, acc_flag, jf_flag, rate, is_display) values ('WXP', '微信支付', '1', '0', '1', 1, '1');

insert into t_itemcls (item_clsno, item_clsname, cls_parent, display_flag) values ('01', '食品', '', '1');
insert into t_itemcls (item_clsno, item_clsname, cls_parent, display_flag) values ('02', '日用品', '', '1');
insert into t_item_brand (item_brand, item_brandname) values ('001', '本店');

insert into t_item (item_no, item_subno, item_name, item_clsno, item_brand, unit_no, item_size, price, in_price, cost_price, sale_price, min_price, vip_price, measure_flag, change_price, en_dis, vip_acc_flag, combine_sta, status)
values ('10001', '10001', '矿泉水550ml', '01', '001', '瓶', '550ml', 2.0, 1.2, 1.2, 2.0, 1.5, 1.8, 0, '0', '1', '1', 0, '1');
insert into t_item (item_no, item_subno, item_name, item_clsno, item_brand, unit_no, item_size, price, in_price, cost_price, sale_price, min_price, vip_price, measure_flag, change_price, en_dis, vip_acc_flag, combine_sta, status)
values ('10002', '10002', '方便面', '01', '001', '袋', '100g', 4.5, 3.0, 3.0, 4.5, 4.0, 4.2, 0, '0', '1', '1', 0, '1');
insert into t_item (item_no, item_subno, item_name, item_clsno, item_brand, unit_no, item_size, price, in_price, cost_price, sale_price, min_price, vip_price, measure_flag, change_price, en_dis, vip_acc_flag, combine_sta, status)
values ('20001', '20001', '洗衣粉', '02', '001', '袋', '1kg', 12.8, 9.0, 9.0, 12.8, 11.0, 12.0, 0, '1', '1', '1', 0, '1');
insert into t_item_barcode (item_barcode, item_no) values ('6901234567892', '10001');
insert into t_item_barcode (item_barcode, item_no) values ('6901234567908', '10002');
insert into t_item_barcode (item_barcode, item_no) values ('6901234567915', '20001');

-- key map of the sale screen (pos_key = key name, func_id = command) and PLU keys
create table t_rm_function (branch_no nvarchar(100), func_id nvarchar(100) not null, func_name nvarchar(100), func_udname nvarchar(100), pos_key nvarchar(100), type nvarchar(10), flag nvarchar(10), memo nvarchar(100), other1 nvarchar(100));
insert into t_rm_function (branch_no, func_id, func_name, pos_key, type) values
 ('0001', 'DoSettlement', '结算', 'Add', '0'), ('0001', 'DoInputNum', '数量', 'F1', '0'), ('0001', 'DoDelItemFromSaleList', '删除', 'F2', '0'),
 ('0001', 'CancelAllBill', '整单作废', 'F3', '0'), ('0001', 'DoSuspendBill', '挂单', 'F4', '0'), ('0001', 'DoSuspendBillPay', '取挂单', 'F5', '0'),
 ('0001', 'DoRefund', '退货', 'F6', '0'), ('0001', 'Discount', '折扣', 'F7', '0'), ('0001', 'ChangePrice', '改价', 'F8', '0'),
 ('0001', 'DoInputSaler', '营业员', 'F9', '0'), ('0001', 'DoSwitchVipState', '会员', 'F10', '0'), ('0001', 'DoOpenCashBox', '开钱箱', 'F11', '0'),
 ('0001', 'Lock', '锁屏', 'F12', '0'), ('0001', 'DoQueryItem', '查商品', 'Multiply', '0'), ('0001', 'DoQureySaleBill', '查单', 'Divide', '0'),
 ('0001', 'DoCheckAccount', '对账', 'F1, Shift', '0'), ('0001', 'DoModifyOperPwd', '改密码', 'F2, Shift', '0'), ('0001', 'DoSwitchTicketPrint', '打印开关', 'F3, Shift', '0'),
 ('0001', 'DoQueryVip', '查会员', 'F4, Shift', '0'), ('0001', 'DoDepositReceive', '收订金', 'F5, Shift', '0'), ('0001', 'DoDepositRefund', '退订金', 'F6, Shift', '0'),
 ('0001', 'DoSaveSaleAsOrder', '转单', 'F7, Shift', '0'), ('0001', 'DoGetOrder', '取单', 'F8, Shift', '0'), ('0001', 'DoWeight', '称重', 'F9, Shift', '0'),
 ('0001', 'DoSysSetting', '系统设置', 'F10, Shift', '0'), ('0001', 'DoQueryStock', '查库存', 'F11, Shift', '0'), ('0001', 'Exit', '退出', 'F12, Shift', '0'),
 ('0001', 'DoBargain', '议价', 'F1, Control', '0'), ('0001', 'DoExchangeGood', '换货', 'F2, Control', '0'), ('0001', 'DoRebate', '返券', 'F3, Control', '0'),
 ('0001', 'DoGift', '礼品卡', 'F4, Control', '0'), ('0001', 'DoBookingGoods', '预定商品', 'F5, Control', '0'), ('0001', 'DoQueryCust', '查客户', 'F6, Control', '0'),
 ('0001', 'DoCheckSeirals', '序列号', 'F7, Control', '0'), ('0001', 'DoNotSalesIncome', '非销售收款', 'F8, Control', '0');
create table t_plukey (branch_no nvarchar(100), item_name nvarchar(100), item_no nvarchar(100), memo nvarchar(100), plu_key nvarchar(100));
insert into t_plukey (branch_no, item_name, item_no, plu_key) values ('0001', '矿泉水550ml', '10001', 'D1, Control'), ('0001', '方便面', '10002', 'D2, Control');

-- scan-to-pay: the gateway stand-in (stubs/lhpay) and its pay ways
create table lh_pay (branch_no nvarchar(100) primary key, shop_no nvarchar(100), shop_key nvarchar(100), paygate nvarchar(200), memo nvarchar(100));
insert into lh_pay (branch_no, shop_no, shop_key, paygate, memo) values ('0001', 'S0001', 'test', 'http://127.0.0.1:18092/lhpay', '');
insert into t_payway (pay_way, pay_name, pay_flag, acc_flag, jf_flag, rate, is_display) values ('62000037', '微信扫码', '1', '0', '1', 1, '1');
insert into t_payway (pay_way, pay_name, pay_flag, acc_flag, jf_flag, rate, is_display) values ('62000038', '支付宝扫码', '1', '0', '1', 1, '1');

-- a member (card V001, type 金卡) with points, the points rule and paying with points (100 points = 1 RMB)
insert into viptype (type_id, type_name, price_type) values ('1', '金卡', 1);
insert into vipinfo (card_id, card_no, card_type, vip_name, card_status, branch_no, acc_num, now_acc_num) values ('V001', 'N001', '1', '张三', '0', '0001', 500, 500);
insert into vipset (vip_type, jf_type, vip_item_cls, vip_amt, vip_num, low_amt, high_amt) values ('1', '0', '', 1, 1, 0, 999999);
insert into t_payway (pay_way, pay_name, pay_flag, acc_flag, jf_flag, rate, is_display) values ('JF', '积分', '1', '0', '0', 100, '1');

-- branch stock (BranchStockInfo), read by the POS's stock query (查库存)
create table t_branch_stock (branch_no nvarchar(100) not null, item_no nvarchar(100) not null, stock_qty numeric(16,4), route_qty numeric(16,4), avg_cost numeric(16,4), cost_amt numeric(16,4), last_inprice numeric(16,4), last_baseprice numeric(16,4), min_qty numeric(16,4), max_qty numeric(16,4), acc_qty numeric(16,4), oper_date datetime, com_flag nvarchar(10), dd_qty numeric(16,4), primary key (branch_no, item_no));
insert into t_branch_stock (branch_no, item_no, stock_qty, route_qty, avg_cost, cost_amt, last_inprice, min_qty, max_qty) values
 ('0001', '10001', 120, 0, 1.2, 144, 1.2, 20, 500), ('0001', '10002', 35, 0, 3.0, 105, 3.0, 10, 200), ('0001', '20001', 12.5, 0, 9.0, 112.5, 9.0, 5, 100);

-- WeChat orders paid online (wx_money), settled at the till with Ctrl+F9 (status 1 = settled)
create table t_order_bill_weixin (sheet_no nvarchar(100) primary key, branch_no nvarchar(100), vip_no nvarchar(100), weixin_no nvarchar(100), machine_no nvarchar(100), wx_money numeric(16,4), paydate datetime, status int);
insert into t_order_bill_weixin (sheet_no, branch_no, vip_no, weixin_no, machine_no, wx_money, paydate, status) values
 ('WX0001', '0001', '', '4200000001202401010001', '', 4.5, '2024-01-01 10:00:00', 0), ('WX0002', '0001', '', '4200000001202401010002', '', 6.5, '2024-01-01 11:00:00', 0);
insert into t_rm_function (branch_no, func_id, func_name, pos_key, type) values ('0001', 'DoSettlementOnline', '微信订单', 'F9, Control', '0');
