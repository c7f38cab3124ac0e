/*
 * Works out and records a member's points for one sale. The constructor takes the sale and payment
 * flows. UpdateVipAcc then runs three steps in order: PrepareVipAcc sums the sale money, copies
 * store, terminal and operator details from the flows, and turns the total into points; UpdateAmt
 * adds the amount and points to the member's totals; FinishVipAcc writes one points-list record.
 * All three share the instance fields set by PrepareVipAcc. Rule lookups read VipSet rows through
 * DBManage.LocalDal. Once the jf_type "0" base amount and points-per-base are found, BaseIntegral
 * and AccScore keep them for later calls on the same instance.
 */
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Common;
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 提供会员积分消费的BLL相关操作
    /// </summary>
    public class VipAccBLL
    {
        /// <summary>
        /// 类名称
        /// </summary>
        public readonly string CLASS_NAME = "VipAccBLL";
        /// <summary>
        /// 销售流水列表
        /// </summary>
        private List<SaleFlowInfo> saleFlowList;
        /// <summary>
        /// 支付流水列表
        /// </summary>
        private List<PayflowInfo> payFlowList;
        /// <summary>
        /// 操作时间
        /// </summary>
        private DateTime? _operDate;
        /// <summary>
        /// 流水单号
        /// </summary>
        private string _flowSheetNo;
        /// <summary>
        /// 应付金额
        /// </summary>
        private decimal _payableAmt;
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string CardId;
        /// <summary>
        /// 会员卡类型
        /// </summary>
        private string CardType;
        /// <summary>
        /// 积分基准
        /// </summary>
        private decimal BaseIntegral;
        /// <summary>
        /// 积分基准换算分
        /// </summary>
        private decimal AccScore;
        /// <summary>
        /// 会员ID
        /// </summary>
        private string VipId;

        private int _calcCount;

        private DataTable _vipSetTable;

        /// <summary>
        /// Sum of sale_money over every sale flow, recomputed by each PrepareVipAcc call.
        /// </summary>
        private decimal _totalAmt;

        /// <summary>
        /// Points earned by this sheet, set by PrepareVipAcc and read by UpdateAmt and
        /// FinishVipAcc.
        /// </summary>
        private decimal _totalAcc;
        /// <summary>
        /// 品牌
        /// </summary>
        private string brandNo;
        /// <summary>
        /// 门店
        /// </summary>
        private string branchNo;
        /// <summary>
        /// 机号
        /// </summary>
        private string posId;
        /// <summary>
        /// 单号
        /// </summary>
        private string sheetNo;

        private string remark;
        /// <summary>
        /// 积分方式
        /// </summary>
        private string jfType;
        /// <summary>
        /// 营业员
        /// </summary>
        private string saleManId;
        /// <summary>
        /// 导购员
        /// </summary>
        private string guideId;
        /// <summary>
        /// 操作员
        /// </summary>
        private string operId;
        /// <summary>
        /// 计算过程
        /// </summary>
        private string calcProcess;
    

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public VipAccBLL()
        {
        }
        /// <summary>
        /// 构造函数,参数为本次交易的销售流水记录和支付流水记录
        /// </summary>
        /// <param name="aListSaleflow">The a list saleflow.</param>
        /// <param name="aListPayflow">The a list payflow.</param>
        public VipAccBLL(List<SaleFlowInfo> aListSaleflow, List<PayflowInfo> aListPayflow)
        {
            // The lists are held by reference, so items the caller adds before UpdateVipAcc is
            // called are still counted.
            this.saleFlowList = aListSaleflow;
            this.payFlowList = aListPayflow;

            this._flowSheetNo = "";
            this._payableAmt = 0;

            // The sheet number comes from the first payment flow if there is one, otherwise from
            // the first sale flow, otherwise it stays "". Reading Count on a null list throws
            // NullReferenceException.
            if (this.payFlowList.Count > 0) this._flowSheetNo = this.payFlowList[0].flow_no;
            else if (this.saleFlowList.Count > 0) this._flowSheetNo = this.saleFlowList[0].flow_no;
        }

        /// <summary>
        /// 获取会员的剩余积分
        /// </summary>
        /// <param name="aBranchNo">The a branch no.</param>
        /// <param name="aFlowNo">The a flow no.</param>
        /// <param name="aCardId">The a card id.</param>
        /// <returns></returns>
        public decimal GetAccNum(string aBranchNo, string aFlowNo, string aCardId)
        {
            string strSql = "  SELECT SUM(ISNULL(AccNum,0)) FROM VipAcc";
            strSql += " WHERE BrandNo='" + (brandNo ?? "").Replace("'", "''") + "'";
            strSql += " AND BranchNo='" + (aBranchNo ?? "").Replace("'", "''") + "'";
            strSql += " AND CardId='" + (aCardId ?? "").Replace("'", "''") + "'";
            strSql += " AND SheetNo!='" + (aFlowNo ?? "").Replace("'", "''") + "'";


            // The result is the remaining-points figure from the local DAL for this branch, card
            // and flow number.
            return DBManage.LocalDal.VipAccList_GetAccNum(aBranchNo, aFlowNo, aCardId);
        }

        /// <summary>
        /// 更新会员表中的积分（调用会员积分存储过程）
        /// </summary>
        /// <param name="aVipInfo">The a vip info.</param>
        /// <param name="aTrans">当前事务对象</param>
        /// <returns></returns>
        public bool UpdateVipAcc(VipInfo aVipInfo, IDbTransaction aTrans)
        {
            // This must run first, because UpdateAmt and FinishVipAcc read _totalAmt, _totalAcc,
            // branchNo, operId and calcProcess, and PrepareVipAcc is what sets them.
            this.PrepareVipAcc(aVipInfo, aTrans);
            // PrepareVipAcc has worked out this sheet's amount and points; they are added to the
            // member's totals, and FinishVipAcc writes the points record.
            this.UpdateAmt(aVipInfo.card_id, this._totalAmt, this._totalAcc, aTrans);
            this.FinishVipAcc(aVipInfo, aTrans);
            // Returns true whenever the three steps finish without an exception.
            return true;
        }

        /// <summary>
        /// 取得该会员可用积分
        /// </summary>
        public decimal GetVipRemainAcc(string aCardId)
        {
            return DBManage.LocalDal.VipInfo_GetVipRemainAcc(aCardId);
        }

        /// <summary>
        /// 返回会员系统参考参数
        /// </summary>
        /// <param name="aCardType"></param>
        /// <param name="aVarId"></param>
        /// <returns></returns>
        public string GetVipRefValue(string aCardType, string aVarId)
        {
            SOLRANIX.ZM.Data.VipBLL vipBLL = new VipBLL();
            // The card type id is turned into a type name before the rule lookup. An unknown id
            // falls back to the default name. branchNo is set only by PrepareVipAcc, so on a fresh
            // instance it is null.
            string rValue = DBManage.LocalDal.VipInfo_GetAccRule(vipBLL.GetVipTypeByTypeID(aCardType), aVarId, this.branchNo);

            return rValue;
        }

        /// <summary>
        /// 刷新参考参数表
        /// </summary>
        public void FlushVipReferDT()
        {
            // 参考参数每次从本地库读取，没有缓存需要刷新
        }

        /// <summary>
        /// 返回会员系统赠送规则，可以根据不同会员类型的规则作不同调整
        /// </summary>
        /// <param name="aDR"></param>
        /// <returns></returns>
        public VipSetInfo GetVipSetModelFromDataRow(DataRow aDR)
        {
            // Always returns an object. A null row gives an empty VipSetInfo rather than null.
            VipSetInfo myVipSetInfo = new SOLRANIX.ZM.Data.VipSetInfo();

            if (aDR != null)
            {
                // Text columns are trimmed. Numeric columns go through LHDbValueTrans.
                myVipSetInfo.vip_type = aDR["vip_type"].ToString().Trim();
                myVipSetInfo.jf_type = aDR["jf_type"].ToString().Trim();
                myVipSetInfo.vip_item_cls = aDR["vip_item_cls"].ToString().Trim();
                myVipSetInfo.vip_amt = LHDbValueTrans.GetDecimal(aDR["vip_amt"]);
                myVipSetInfo.vip_num = LHDbValueTrans.GetInt(aDR["vip_num"]);
                myVipSetInfo.low_amt = LHDbValueTrans.GetDecimal(aDR["low_amt"]);
                myVipSetInfo.high_amt = LHDbValueTrans.GetDecimal(aDR["high_amt"]);
                myVipSetInfo.memo = aDR["memo"].ToString().Trim();
            }

            return myVipSetInfo;
        }

        public VipSetInfo GetVipSetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            // An index outside the table makes the DataRowCollection indexer throw
            // IndexOutOfRangeException.
            return this.GetVipSetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        public List<VipSetInfo> GetVipSetModelListFromDataTable(DataTable aDT)
        {
            List<SOLRANIX.ZM.Data.VipSetInfo> myVipSetInfoList = new List<SOLRANIX.ZM.Data.VipSetInfo>();
            // An empty table gives an empty list, not null.
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                SOLRANIX.ZM.Data.VipSetInfo myVipSetInfo = this.GetVipSetModelFromDataRow(aDT.Rows[i]);
                myVipSetInfoList.Add(myVipSetInfo);
            }
            return myVipSetInfoList;
        }

        /// <summary>
        /// 根据会员类型和积分方式取得所有大类和品牌的积分设置信息
        /// </summary>
        /// <param name="aVipType"></param>
        /// <param name="aJsType"></param>
        /// <param name="aAmt"></param>
        /// <returns></returns>
        public DataTable GetVipSetDataTable(string aVipType, string aJsType, decimal aAmt)
        {
            return DBManage.LocalDal.VipSet_GetDataTable1(aVipType, aJsType, aAmt);
        }

        /// <summary>
        /// 根据会员类型、积分方式和类别取得积分赠送规则
        /// <para>
        /// 先查询所有可能的积分赠送规则，再优先级匹配
        /// </para>
        /// <para>
        /// 这里除了会员类型和积分方式是精确匹配之外
        /// </para>
        /// <para>
        /// 其他的ItemClsno、ItemBrand会做模糊查询
        /// </para>
        /// </summary>
        /// <param name="aVipType">The a vip type.</param>
        /// <param name="aJfType">The a jf type.</param>
        /// <param name="aItemClsNo">The a item cls no.</param>
        /// <returns></returns>
        public VipSetInfo GetVipSetModel(string aVipType, string aJfType, string aItemClsNo)
        {
            VipSetInfo myVipSetInfo = new VipSetInfo();

            switch (aJfType)
            {
                //无余额累计
                case "0":
                    // Rule "0" needs both values nonzero. When either is still zero, they are
                    // loaded from the first jf_type "0" rule of this member type, for example
                    // vip_amt 100 and vip_num 5, and kept on the instance.
                    if (this.BaseIntegral == 0 || this.AccScore == 0)
                    {
                        DataRow myDr = this.GetVipSetFirstRow(aVipType, "0");
                        if (myDr != null)
                        {
                            this.BaseIntegral = LHDbValueTrans.GetDecimal(myDr["vip_amt"]);
                            this.AccScore = LHDbValueTrans.GetDecimal(myDr["vip_num"]);
                        }
                    }
                    // If no rule supplied both values, the result is null, and PrepareVipAcc then
                    // skips the points calculation.
                    if (this.BaseIntegral != 0 && this.AccScore != 0)
                    {
                        myVipSetInfo.vip_type = aVipType; //设置模糊查询的会员类型
                        myVipSetInfo.jf_type = aJfType;   //设置模糊查询的积分方式
                        // The object built here is only a query. It is replaced by the first
                        // matching rule row, or by null when no row matches.
                        myVipSetInfo.vip_item_cls = aItemClsNo; //设置模糊查询的大类

                        //从会员系统积分赠送规则中，精确取得积分赠送规则
                        myVipSetInfo = this.GetVipSetModelByRule(myVipSetInfo);
                    }
                    else
                    {
                        myVipSetInfo = null;
                    }
                    break;

                //有余额累计
                case "1":
                    // Types "1" and "2" skip the base-amount check and depend only on a matching
                    // rule row existing.
                    myVipSetInfo.vip_type = aVipType; //设置模糊查询的会员类型
                    myVipSetInfo.jf_type = aJfType;   //设置模糊查询的积分方式
                    myVipSetInfo.vip_item_cls = aItemClsNo; //设置模糊查询的大类

                    //从会员系统积分赠送规则中精确取得积分赠送规则
                    myVipSetInfo = this.GetVipSetModelByRule(myVipSetInfo);
                    break;
                //积分换购
                case "2":
                    myVipSetInfo.vip_type = aVipType; //设置模糊查询的会员类型
                    myVipSetInfo.jf_type = aJfType;   //设置模糊查询的积分方式
                    myVipSetInfo.vip_item_cls = aItemClsNo; //设置模糊查询的大类

                    //从会员系统积分赠送规则中精确取得积分赠送规则 
                    myVipSetInfo = this.GetVipSetModelByRule(myVipSetInfo);
                    break;
                default:
                    // Any other points type yields null.
                    myVipSetInfo = null;
                    break;
            }

            return myVipSetInfo;
        }


        /// <summary>
        /// 根据会员类型、积分方式及消费金额取得积分赠送规则
        /// </summary>
        /// <param name="aVipType"></param>
        /// <param name="aJfType"></param>
        /// <param name="aItemClsNo"></param>
        /// <param name="aAmt"></param>
        /// <returns></returns>
        public VipSetInfo GetVipSetModel(string aVipType, string aJfType, string aItemClsNo, decimal aAmt)
        {
            // Unlike the three-argument overload, this one returns the query object itself, with
            // vip_amt and memo filled from the rule row.
            VipSetInfo myVipSetInfo = new VipSetInfo();

            switch (aJfType)
            {
                //无余额累计
                case "0":
                    if (this.BaseIntegral == 0 || this.AccScore == 0)
                    {
                        DataRow myDr = this.GetVipSetFirstRow(aVipType, "0");
                        if (myDr != null)
                        {
                            this.BaseIntegral = LHDbValueTrans.GetDecimal(myDr["vip_amt"]);
                            this.AccScore = LHDbValueTrans.GetDecimal(myDr["vip_num"]);
                        }

                    }

                    // The same nonzero check as the three-argument overload decides between a
                    // filled object and null.
                    if (this.BaseIntegral != 0 && this.AccScore != 0)
                    {
                        myVipSetInfo.vip_type = aVipType; //设置模糊查询的会员类型
                        myVipSetInfo.jf_type = aJfType;   //设置模糊查询的积分方式
                        myVipSetInfo.vip_item_cls = aItemClsNo; //设置模糊查询的大类
                        // low_amt and vip_num keep these query values in the returned object. They
                        // are not replaced by the rule row.
                        myVipSetInfo.low_amt = aAmt;  //设置模糊查询的金额
                        myVipSetInfo.vip_num = 1; //设置模糊查询的赠送量（这里确保取单条数据就可以了）

                        //从会员系统积分赠送规则中，精确取得积分赠送规则
                        DataTable myDT = DBManage.LocalDal.VipSet_GetDataTable2(aVipType, aJfType, "");
                        // The rule rows are fetched with an empty class, and the first row whose
                        // trimmed vip_type equals aVipType exactly supplies vip_amt and memo. If
                        // no row matches, the object is still returned, with vip_amt at its
                        // default.
                        foreach (DataRow dr in myDT.Rows)
                        {
                            if (aVipType == dr["vip_type"].ToString().Trim())
                            {
                                myVipSetInfo.vip_amt = LHDbValueTrans.GetDecimal(dr["vip_amt"]);
                                myVipSetInfo.memo = dr["memo"].ToString();
                                break;
                            }
                        }

                    }
                    else
                    {
                        myVipSetInfo = null;
                    }
                    break;
                //有余额累计
                case "1":
                    // Same as the "0" branch but with no base-amount check, so this branch never
                    // returns null.
                    myVipSetInfo.vip_type = aVipType; //设置模糊查询的会员类型
                    myVipSetInfo.jf_type = aJfType;   //设置模糊查询的积分方式
                    myVipSetInfo.vip_item_cls = aItemClsNo; //设置模糊查询的大类
                    myVipSetInfo.low_amt = aAmt;  //设置模糊查询的金额
                    myVipSetInfo.vip_num = 1; //设置模糊查询的赠送量（这里确保取单条数据就可以了）

                    //从会员系统积分赠送规则中精确取得积分赠送规则
                    DataTable myDT0 = DBManage.LocalDal.VipSet_GetDataTable2(aVipType, aJfType, "");

                    foreach (DataRow dr in myDT0.Rows)
                    {
                        if (aVipType == dr["vip_type"].ToString().Trim())
                        {
                            myVipSetInfo.vip_amt = LHDbValueTrans.GetDecimal(dr["vip_amt"]);
                            myVipSetInfo.memo = dr["memo"].ToString();
                            break;
                        }
                    }
                    break;
                default:
                    myVipSetInfo = null;
                    break;
            }

            return myVipSetInfo;
        }

        /// <summary>
        /// 插入该交易的积分记录
        /// </summary>
        public int Add(VipAccListInfo aModel, IDbTransaction aTrans)
        {
            // Passes the caller's transaction through and returns the DAL's result unchanged.
            return DBManage.LocalDal.VipAccList_Add(aModel, aTrans);
        }

        /// <summary>
        /// 更新会员累计消费额和累计积分
        /// </summary>
        /// <param name="aCardId">会员卡卡号</param>
        /// <param name="aSaleAmt">计入累计的消费额</param>
        /// <param name="aTotalPoints">计入累计的积分</param>
        /// <param name="aTrans">当前Sqlite事务对象</param>
        /// <returns>更新的行数</returns>
        public int UpdateAmt(string aCardId, decimal aSaleAmt, decimal aTotalPoints, IDbTransaction aTrans)
        {
            // The member table is in the item DB, so this runs outside the caller's sale DB
            // transaction. The result is the updated row count.
            return DBManage.LocalDal.VipInfo_AddAcc(aCardId, aSaleAmt, aTotalPoints);
        }

        /// <summary>
        /// 计算本单的积分：消费额按会员类型的积分规则（无余额累计，jf_type=0）折算
        /// </summary>
        private bool PrepareVipAcc(VipInfo aVipInfo, IDbTransaction aTrans)
        {
            // The totals are reset so that calling this again does not add the flows twice.
            this._totalAmt = 0;
            this._totalAcc = 0;
            this.CardId = aVipInfo.card_id;
            this.CardType = aVipInfo.card_type;
            this.sheetNo = this._flowSheetNo;
            // With a null sale list, the amount and points stay 0.
            if (this.saleFlowList != null)
            {
                foreach (SaleFlowInfo tSaleFlow in this.saleFlowList)
                {
                    this._totalAmt += tSaleFlow.sale_money;
                    // These are overwritten on every pass, so the last sale flow's branch,
                    // terminal, operator, sales clerk and date are the ones recorded.
                    this.branchNo = tSaleFlow.branch_no;
                    this.posId = tSaleFlow.posid;
                    this.operId = tSaleFlow.oper_id;
                    this.saleManId = tSaleFlow.sale_man;
                    this._operDate = tSaleFlow.oper_date;
                }
            }

            // The returned rule is used only as a null check. The rate comes from BaseIntegral and
            // AccScore, which this call may load.
            VipSetInfo tVipSet = this.GetVipSetModel(aVipInfo.card_type, "0", "");
            if (tVipSet != null && this.BaseIntegral > 0)
            {
                // Points are whole multiples of the base. For example, 258.50 / 100 = 2.585,
                // floored to 2, times 5 gives 10. A negative total such as -258.50 floors to -3
                // and gives -15.
                this._totalAcc = Math.Floor(this._totalAmt / this.BaseIntegral) * this.AccScore;
            }
            // Records the formula as text, using the current culture's decimal format, for the
            // record's description field.
            this.calcProcess = this._totalAmt + "/" + this.BaseIntegral + "*" + this.AccScore + "=" + this._totalAcc;
            return true;
        }

        /// <summary>
        /// 写入本单的积分记录
        /// </summary>
        private bool FinishVipAcc(VipInfo aVipInfo, IDbTransaction aTrans)
        {
            // Every value except the card fields comes from the preceding PrepareVipAcc call.
            VipAccListInfo tVipAcc = new VipAccListInfo();
            tVipAcc.branch_no = this.branchNo;
            tVipAcc.flow_no = this.sheetNo;
            tVipAcc.card_id = aVipInfo.card_id;
            tVipAcc.card_no = aVipInfo.card_no;
            tVipAcc.card_type = aVipInfo.card_type;
            tVipAcc.acc_num = this._totalAcc;
            tVipAcc.consum_amt = this._totalAmt;
            tVipAcc.oper_id = this.operId;
            // The current time is used when _operDate is still null, as when there were no sale
            // flows.
            tVipAcc.ope_date = this._operDate ?? DateTime.Now;
            tVipAcc.oper_type = "0";
            tVipAcc.oper_des = this.calcProcess;
            tVipAcc.com_flag = "0";
            this.Add(tVipAcc, aTrans);
            return true;
        }

        /// <summary>
        /// 会员类型、积分方式的第一条积分规则
        /// </summary>
        private DataRow GetVipSetFirstRow(string aVipType, string aJfType)
        {
            DataTable tDT = DBManage.LocalDal.VipSet_GetDataTable2(aVipType, aJfType, "");
            // A null or empty table gives null.
            return (tDT != null && tDT.Rows.Count > 0) ? tDT.Rows[0] : null;
        }

        /// <summary>
        /// 按会员类型、积分方式和大类精确取得积分规则，没有时返回null
        /// </summary>
        private VipSetInfo GetVipSetModelByRule(VipSetInfo aQuery)
        {
            DataTable tDT = DBManage.LocalDal.VipSet_GetDataTable2(aQuery.vip_type, aQuery.jf_type, aQuery.vip_item_cls);
            if (tDT == null || tDT.Rows.Count == 0)
            {
                return null;
            }
            // When several rules match, only the first row returned is used.
            return this.GetVipSetModelFromDataRow(tDT.Rows[0]);
        }

    }
}
