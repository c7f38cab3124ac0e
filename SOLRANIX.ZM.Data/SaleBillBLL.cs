/*
 * Reads the payment flow (payflow) and sale flow (saleflow) tables and turns their rows into
 * PayflowInfo and SaleFlowInfo models. Each model type goes through the same chain: a row reader,
 * a table-and-index wrapper and a list builder that returns null for an empty table. In every
 * query the branch number is matched against the sheet_no column, and the register against pos_id
 * where one is given. The lookups of today's highest, previous and next flow number compare
 * sale_date with the local clock as yyyy-MM-dd text, and return an empty string when nothing
 * matches. SaveSaleBill writes a finished sale's item lines and payment lines together through the
 * local DAL. A static SaleBillInfo holds the current sale for the whole process.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.Data
{
    public class SaleBillBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        /// <summary>
        /// 当前销售单（销售界面与结算共用）
        /// </summary>
        public static SaleBillInfo mCurSaleBillInfo = new SaleBillInfo();

        #endregion

        #region 获取充值流水账号信息

        /// <summary>
        /// 获取充值流水账号信息
        /// </summary>
        /// <param name="aDR"></param>
        /// <returns></returns>
        public PayflowInfo GetPayFlowModelFromDataRow(DataRow aDR)
        {
            // Builds one payment flow model from a row. Text columns are copied with ToString, so
            // a NULL becomes an empty string, and a column missing from the row makes the indexer
            // throw.
            PayflowInfo model = new PayflowInfo();

            model.flow_no = aDR["flow_no"].ToString();
            model.pay_way = aDR["pay_way"].ToString();
            model.card_no = aDR["card_no"].ToString();
            // pay_amount is parsed from its text form with decimal.Parse, so the column must be
            // non-NULL and readable in the current culture. A NULL gives an empty string and Parse
            // throws FormatException; convert_amt below follows the same rule.
            model.pay_amount = decimal.Parse(aDR["pay_amount"].ToString());
            // The row's pos_id column is stored in the model's counter_no field.
            model.counter_no = aDR["pos_id"].ToString();
            // oper_date is parsed from its text form with DateTime.Parse, so the stored value must
            // be a date the current culture can read.
            model.oper_date = DateTime.Parse(aDR["oper_date"].ToString());
            model.oper_id = aDR["oper_id"].ToString();
            model.vip_no = aDR["vip_no"].ToString();
            model.memo = aDR["memo"].ToString();
            model.coin_no = aDR["coin_no"].ToString();
            model.convert_amt = decimal.Parse(aDR["convert_amt"].ToString());

            return model;
        }

        /// <summary>
        /// 获取充值流水账号信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public PayflowInfo GetPayFlowModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // aRowIndex must lie in 0..Rows.Count-1, otherwise the Rows indexer throws.
            return this.GetPayFlowModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /// <summary>
        /// 获取充值流水账号信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <returns></returns>
        public List<PayflowInfo> GetPayFlowModelListFromDataTable(DataTable aDT)
        {
            // An empty table returns null rather than an empty list, so callers must check for
            // null before iterating.
            if (aDT.Rows.Count > 0)
            {
                List<PayflowInfo> listPayFlow = new List<PayflowInfo>();
                for (int i = 0; i < aDT.Rows.Count; i++)
                {
                    listPayFlow.Add(this.GetPayFlowModelFromDataTable(aDT, i));
                }
                return listPayFlow;
            }

            return null;
        }

        #endregion

        #region 获取充值流水账数据

        /// <summary>
        /// 支付流水账交易号是否存在
        /// </summary>
        /// <param name="aPayTradeNo"></param>
        /// <returns></returns>
        public bool IsLhPayTradeNoExists(string aPayTradeNo)
        {
            // Counts payflow rows that carry the given trade number, across all branches and
            // registers.
            string strSql = @"
					select COUNT(*)
					from payflow
					where pay_trade_no=@pay_trade_no";
            DataParameter[] aryParam = new DataParameter[] { new DataParameter("@pay_trade_no", aPayTradeNo) };
            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            // A null, DBNull or zero count all report the trade number as unused. Any positive
            // count, including duplicates, returns true. The count is parsed from its text form.
            if (obj == null || obj == DBNull.Value || int.Parse(obj.ToString()) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取充值流水账数据
        /// </summary>
		/// <param name="aBranchNo"></param>
		/// <param name="aPosId"></param>
		/// <param name="aFlowNo"></param>
		/// <returns></returns>
        public DataTable GetPayFlowDataTable(string aBranchNo, string aPosId, string aFlowNo)
        {
            // aBranchNo is matched against sheet_no and aPosId against pos_id; all three
            // conditions must hold.
            string strSql = "select * from payflow where flow_no = @flow_no and pos_id = @pos_id and sheet_no = @sheet_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@flow_no", aFlowNo), 
				new DataParameter("@pos_id", aPosId), 
				new DataParameter("@sheet_no", aBranchNo)
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 获取充值流水账数据(帐务查询用)
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aOperId"></param>
        /// <param name="aStartTime"></param>
        /// <param name="aEndTime"></param>
        /// <returns></returns>
        public DataTable GetPayFlowRechargeDataTable(string aBranchNo, string aOperId, DateTime aStartTime, DateTime aEndTime)
        {
            // flow_no is matched by prefix: the branch number followed by %, so branch 01 matches
            // 01001, 01002 and so on. The CASE compares the operator with pos_id when pos_id is
            // set, and with add_oper_id when pos_id is NULL.
            string strSql = @"
                    select * from payflow 
                    where flow_no like @p_flow_no
                        and {0}.sheet_no = @p_branch_no
                        and (
                                  case
                                  when pos_id is null then {0}.add_oper_id
                                  else {0}.pos_id 
                                  end
                              )= @p_oper_id
                    ";
            // For both the cloud and sqlite database types, {0} is replaced with the table name
            // payflow, which qualifies sheet_no, add_oper_id and pos_id.
            if ("cloud" == DataBase.CurDbType)
            {
                strSql = string.Format(strSql, "payflow", aBranchNo);
            }
            else if ("sqlite" == DataBase.CurDbType)
            {
                strSql = string.Format(strSql, "payflow");
            }

            // The same branch number feeds both the LIKE prefix and the sheet_no equality.
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@p_flow_no", aBranchNo + "%"), 
				new DataParameter("@p_branch_no", aBranchNo), 
				new DataParameter("@p_oper_id", aOperId)
			};
            // The query has no ORDER BY, so rows come back in whatever order the database returns
            // them.
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 获取充值流水账数据
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aPosId"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public List<PayflowInfo> GetPayFlowModelList(string aBranchNo, string aPosId, string aFlowNo)
        {
            // Queries with all three keys, then maps each row with the same reader that
            // GetPayFlowModelListFromDataTable uses. No rows gives null.
            DataTable dt = this.GetPayFlowDataTable(aBranchNo, aPosId, aFlowNo);
            if (dt.Rows.Count > 0)
            {
                List<PayflowInfo> listPayFlow = new List<PayflowInfo>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    listPayFlow.Add(this.GetPayFlowModelFromDataTable(dt, i));
                }
                return listPayFlow;
            }

            return null;
        }

        /// <summary>
        /// 获取充值流水账中指定流水号的行数
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public int GetPayFlowCountOfFlowNo(string aBranchNo, string aFlowNo)
        {
            // Counts the payflow lines of one flow number in a branch, whatever the register. For
            // example, two payflow rows with the same sheet_no and flow_no give 2.
            string strSql = @"select count(*) from payflow where sheet_no = @sheet_no and flow_no = @flow_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@flow_no", aFlowNo)
			};
            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            // A missing or DBNull result is treated as zero; otherwise the count is parsed from
            // its text form.
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }

            return int.Parse(obj.ToString());
        }

        #endregion
		#region 获取购物流水账数据
        /// <summary>
        /// 获取购物流水账中指定流水号的行数
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public int GetSaleFlowCountOfFlowNo(string aBranchNo, string aFlowNo)
        {
            // Same counting rule as GetPayFlowCountOfFlowNo but on saleflow, so it gives the
            // number of item lines stored under the flow number.
            string strSql = @"select count(*) from saleflow where sheet_no = @sheet_no and flow_no = @flow_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@flow_no", aFlowNo)
			};
            // A null or DBNull result becomes 0; otherwise the text form of the count is parsed as
            // an int.
            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }

            return int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获取购物流水账信息
        /// </summary>
        /// <param name="aDR"></param>
        /// <returns></returns>
        public SaleFlowInfo GetSaleFlowModelFromDataRow(DataRow aDR)
        {
            // Maps one saleflow row. The quantity, price, rate, amount and flow_id columns are
            // parsed as decimal and oper_date as DateTime, so those columns must be non-NULL and
            // readable in the current culture, or Parse throws.
            SaleFlowInfo model = new SaleFlowInfo();

			model.flow_no = aDR["flow_no"].ToString();
            model.sale_qnty = decimal.Parse(aDR["sale_qnty"].ToString());
			model.item_no = aDR["item_no"].ToString();
			model.item_subno = aDR["item_subno"].ToString();
			model.unit_no = aDR["unit_no"].ToString();
			model.card_id = aDR["card_id"].ToString();
			model.sale_price = decimal.Parse(aDR["sale_price"].ToString());
			model.source_price = decimal.Parse(aDR["source_price"].ToString());
			model.sale_rate = decimal.Parse(aDR["sale_rate"].ToString());
			model.pref_amt = decimal.Parse(aDR["pref_amt"].ToString());
			model.vip_price = decimal.Parse(aDR["vip_price"].ToString());
			model.oper_date = DateTime.Parse(aDR["oper_date"].ToString());
			model.oper_id = aDR["oper_id"].ToString();
			model.posid = aDR["posid"].ToString();
			model.sell_way = aDR["sell_way"].ToString();
			model.sale_man = aDR["sale_man"].ToString();
			model.item_name = aDR["item_name"].ToString();
			model.branch_no = aDR["branch_no"].ToString();
			model.flow_id = decimal.Parse(aDR["flow_id"].ToString());
			model.sale_money = decimal.Parse(aDR["sale_money"].ToString());
			model.price = decimal.Parse(aDR["price"].ToString());
			model.item_clsno = aDR["item_clsno"].ToString();
			model.item_brand = aDR["item_brand"].ToString();
			model.item_size = aDR["item_size"].ToString();
			model.serials_no = aDR["serials_no"].ToString();
			model.card_no = aDR["card_no"].ToString();

            return model;
        }

        /// <summary>
        /// 获取购物流水账信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public SaleFlowInfo GetSaleFlowModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // Same index rule as the payment flow variant: the index must be within the table's
            // rows.
            return this.GetSaleFlowModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /// <summary>
        /// 获取购物流水账信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <returns></returns>
        public List<SaleFlowInfo> GetSaleFlowModelListFromDataTable(DataTable aDT)
        {
            // Returns null for an empty table, like the other list builders here.
            if (aDT.Rows.Count > 0)
            {
                List<SaleFlowInfo> listSaleFlow = new List<SaleFlowInfo>();
                for (int i = 0; i < aDT.Rows.Count; i++)
                {
                    listSaleFlow.Add(this.GetSaleFlowModelFromDataTable(aDT, i));
                }
                return listSaleFlow;
            }

            return null;
        }

        /// <summary>
        /// 查询购物流水账数据
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowDataTable(string aBranchNo, string aFlowNo)
        {
            // Loads the item lines of one flow number in a branch, from any register. With a
            // single flow_no the first sort key has no effect, so the lines come out ordered by
            // item_no.
            string strSql = "select * from saleflow where sheet_no = @sheet_no and flow_no = @flow_no order by flow_no desc,item_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@flow_no", aFlowNo)
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 查询购物流水账数据(迷你版)
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowDataTableMini(string aBranchNo, string aPosId, string aFlowNo)
        {
            // Same as GetSaleFlowDataTable but also limited to one register through pos_id.
            string strSql = "select * from saleflow where sheet_no = @sheet_no and pos_id = @pos_id and flow_no = @flow_no order by flow_no desc,item_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@pos_id", aPosId), 
				new DataParameter("@flow_no", aFlowNo)
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 获取购物流水账数据
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aPosId"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public List<SaleFlowInfo> GetSaleFlowModelList(string aBranchNo, string aPosId, string aSheetNo)
        {
            // aSheetNo is passed in the flow-number position and matched against flow_no;
            // aBranchNo goes to sheet_no and aPosId to pos_id.
            DataTable dt = this.GetSaleFlowDataTableMini(aBranchNo, aPosId, aSheetNo);
            if (dt.Rows.Count > 0)
            {
                List<SaleFlowInfo> listSaleFlow = new List<SaleFlowInfo>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    listSaleFlow.Add(this.GetSaleFlowModelFromDataTable(dt, i));
                }
                return listSaleFlow;
            }

            return null;
        }

        /// <summary>
        /// 取得指定收银机上的最大流水帐号
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aPosId"></param>
        /// <returns></returns>
        public string GetSaleFlowMaxFlowNo(string aBranchNo, string aPosId)
        {
            // Finds today's highest flow number for one register in a branch. sale_date is
            // compared with the local clock formatted as yyyy-MM-dd, so rows from earlier days are
            // ignored.
            string strSql = "select Max(flow_no) as flow_no from saleflow where sheet_no = @sheet_no and pos_id = @pos_id and sale_date = @sale_date";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@pos_id", aPosId),
				new DataParameter("@sale_date", DateTime.Now.ToString("yyyy-MM-dd")),
			};
            object objMaxFlowNo = CDBHelper.GetSingleResult(strSql, aryParam);
            // MAX over no rows yields NULL, which is returned here as an empty string.
            if (objMaxFlowNo == null || objMaxFlowNo == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return objMaxFlowNo.ToString();
            }
        }

        /// <summary>
        /// 取得某门店当天某POS中某笔流水账之前一个POS全部商品的总合信息按一笔流水账话单处理上传不加备注信息
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aPosId"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public string GetPreSaleFlowNo(string aBranchNo, string aPosId, string aFlowNo)
        {
            // sale_date is compared with the local clock formatted yyyy-MM-dd, as in
            // GetSaleFlowMaxFlowNo. It returns the greatest flow_no below aFlowNo for today, or an
            // empty string when aFlowNo is the first.
            string strSql = @"
                        select flow_no
                        from saleflow
                        where
                        sheet_no = @sheet_no and
                        pos_id = @pos_id and
                        sale_date = @sale_date and
                        flow_no < @flow_no
                        order by flow_no desc limit 1
                        ";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@pos_id", aPosId),
				new DataParameter("@flow_no", aFlowNo),
				new DataParameter("@sale_date", DateTime.Now.ToString("yyyy-MM-dd")),
			};
            object objMaxFlowNo = CDBHelper.GetSingleResult(strSql, aryParam);
            if (objMaxFlowNo == null || objMaxFlowNo == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return objMaxFlowNo.ToString();
            }
        }

        /// <summary>
        /// 取得某门店当天某POS中某笔流水账之后一个POS全部商品的总合信息按一笔流水账话单处理上传不加备注信息
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aPosId"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public string GetNextSaleFlowNo(string aBranchNo, string aPosId, string aFlowNo)
        {
            // Mirror of GetPreSaleFlowNo: it sorts ascending and takes one row, giving the
            // smallest flow_no above aFlowNo among today's sales on the register.
            string strSql = @"
                        select flow_no
                        from saleflow
                        where
                        sheet_no = @sheet_no and
                        pos_id = @pos_id and
                        sale_date = @sale_date and
                        flow_no > @flow_no
                        order by flow_no asc limit 1
                        ";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@pos_id", aPosId),
				new DataParameter("@flow_no", aFlowNo),
				new DataParameter("@sale_date", DateTime.Now.ToString("yyyy-MM-dd")),
			};
            object objMaxFlowNo = CDBHelper.GetSingleResult(strSql, aryParam);
            // When aFlowNo is already the day's last flow, no row comes back and an empty string
            // is returned.
            if (objMaxFlowNo == null || objMaxFlowNo == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return objMaxFlowNo.ToString();
            }
        }

        /// <summary>
        /// 查询购物流水账数据(进退货用)
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowDataTableForRet(string aBranchNo, string aFlowNo)
        {
            // Reads from saleflow_ret instead of saleflow and keeps only rows whose type is 0.
            string strSql = "select * from saleflow_ret where type = 0 and sheet_no = @sheet_no and flow_no = @flow_no order by flow_no desc,item_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@flow_no", aFlowNo)
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 获取某流水号中的指定商品编码的数量
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <param name="aOperId"></param>
        /// <param name="aFlowNo"></param>
        /// <param name="aItemNo"></param>
        /// <returns></returns>
        public decimal GetItemNumOfSaleFlow(string aBranchNo, string aFlowNo, string aItemNo)
        {
            // Starts at zero, so an item that is not in the flow returns 0.
            decimal result = 0;

            // Sums sale_qnty over every line of the item in that flow. An item entered on two
            // lines with 2 and 1 gives 3, and a negative line lowers the total.
            string strSql = @"select sum(sale_qnty) from saleflow where sheet_no = @sheet_no and flow_no = @flow_no and item_no = @item_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@flow_no", aFlowNo), 
				new DataParameter("@item_no", aItemNo),
			};
            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            // SUM over no rows yields NULL, which leaves the result at 0. Otherwise the text form
            // is parsed as decimal.
            if (obj != null && obj != DBNull.Value)
            {
                result = decimal.Parse(obj.ToString());
            }

            return result;
        }
        
        #endregion

		#region 通过流水号获取会员卡号
        /// <summary>
        /// 如果不是会员单返回NULL，如果是会员单返回卡号
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public string GetCardIdByFlowNo(string aFlowNo)
        {
            string strResult = null;

            // The lookup uses the flow number alone, without branch or register, and only the
            // first column of the result is used.
            string strSql = @"select card_id from member_score where flow_no = @flow_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@flow_no", aFlowNo)
			};
            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            if (obj != null && obj != DBNull.Value)
            {
                return obj.ToString();
            }

            // strResult stays null, so a flow with no member_score row, or with a NULL card_id,
            // returns null.
            return strResult;
        }
        #endregion

        #region 保存销售单据
        /// <summary>
        /// 保存销售单据
        /// </summary>
        /// <returns></returns>
        public bool SaveSaleBill(bool aFromDataSync, bool aIsServer, List<SaleFlowInfo> aListSaleflow, List<PayflowInfo> aListPayflow, IDbTransaction aTrans)
        {
            // 销售流水和支付流水在一个事务中写入本地交易库；没有传入事务时自己开启并提交
            IDbTransaction tTrans = aTrans ?? DBManage.LocalDal.BeginDynamicTrans();
            // When this method opened the transaction it also commits it or rolls it back. A
            // transaction passed in is left open for the caller to finish.
            try
            {
                // Sale lines are written before payment lines. If either save throws and the
                // transaction is local, both are undone together.
                DBManage.LocalDal.SaleFlow_Save(aListSaleflow, tTrans);
                DBManage.LocalDal.PayFlow_Save(aListPayflow, tTrans);
                if (aTrans == null)
                {
                    tTrans.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                // A transaction owned by the caller is not rolled back here. In every failure case
                // the message goes to GlobalInfo.LocalErrMsg, the exception is logged, and false
                // is returned instead of throwing.
                if (aTrans == null)
                {
                    tTrans.Rollback();
                }
                GlobalInfo.LocalErrMsg = ex.Message;
                LhLog.Error(LogType.BllLog, "SaleBillBLL", "SaveSaleBill", ex);
                return false;
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
