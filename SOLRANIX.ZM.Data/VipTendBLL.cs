/*
 * Business layer for member stored-value items (VipTend). It covers lookups, validity checks, and
 * two updating flows, AddConsume and Recharge. Each flow reads the item through GetModel, changes
 * its counters in memory and writes it back through _ssDAL. It then adds a log row whose id is
 * built from SystemId.VIPTEND_LOG_SYSTEMID. Recharge may also void a lost card, inserts payment
 * rows and can warn about a low score. Each step runs only if the previous one succeeded, and any
 * failure returns an empty string. The class is a lazily created singleton holding one
 * SS_VipTendDal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 表[VipTend]的业务逻辑类，DAO类是[SS_VipTendDal]，Model类是[VipTendInfo]
    /// </summary>
    public partial class VipTendBLL
    {        
        private static readonly string TERMINAL_NO = Resources.TERMINAL_NO ;
        #region 构造函数及单例
        /// <summary>
        /// volatile lets the double-checked lock below hand a fully constructed instance to other
        /// threads.
        /// </summary>
        private static volatile VipTendBLL _instance;
        private static readonly object syncRoot = new object();
        /// <summary>
        /// This is the single DAL object shared by every caller, because the private constructor
        /// leaves Instance as the only way to get a VipTendBLL.
        /// </summary>
        private SS_VipTendDal _ssDAL = new SS_VipTendDal();
        private VipTendBLL()
        {
        }
        public static VipTendBLL Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        // The second null check inside the lock stops two racing threads from each
                        // creating an instance.
                        if (_instance == null)
                        {
                            _instance = new VipTendBLL();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion

        #region "只返回数据的函数------------只返回数据，不会有任何数据更新"
        /// <summary>
        /// 取得会员的储值项目记录
        /// </summary>
        /// <param name="aCardId">卡号，当aGetValidOnly=true时，不可为空串</param>
        /// <param name="aItemNo">储值项目号，为空串表示不加本条件，当aGetValidOnly=true时，不可为空串</param>
        /// <param name="aTendType">储值方式，为空串表示不加本条件，当aGetValidOnly=true时，不可为空串</param>
        /// <param name="aGetValidOnly">true表示只取可用的储值项目数据</param>
        /// <returns>表智</returns>
        public DataTable GetDataTable(string aCardId, string aItemNo, string aTendType, bool aGetValidOnly)
        {
            DataTable dt = _ssDAL.ss_VipTend_GetDataTable(aCardId, aItemNo, aTendType, aGetValidOnly);
            return dt;
        }
        /// <summary>
        /// 把表智的一行转换成模型类的实例对像
        /// </summary>
        /// <param name="aDR">数据来自表智的一行</param>
        /// <returns>模型类的实例</returns>
        public VipTendInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }
        /// <summary>
        /// 把表智的指定一行转换成模型类的实例对像
        /// </summary>
        /// <param name="aDt">表智</param>
        /// <param name="aRowIndex">指定行号，必须是在有效的数据范围内，否则产生异常</param>
        /// <returns>模型类的实例</returns>
        public VipTendInfo GetModelFromDataTable(DataTable aDt, int aRowIndex)
        {
            return _ssDAL._GetModelFromDataTable(aDt, aRowIndex);
        }
        /// <summary>
        /// 把表智的数据转换成模型类的实例数组
        /// </summary>
        /// <param name="aDt">表智</param>
        /// <returns>模型类的实例数组</returns>
        public List<VipTendInfo> GetModelListFromDataTable(DataTable aDt)
        {
            return _ssDAL._GetModelListFromDataTable(aDt);
        }
        /// <summary>
        /// 取得会员的储值项目记录
        /// </summary>
        /// <param name="aCardId">主关键字之一，不可为空串</param>
        /// <param name="aItemNo">主关键字之一，不可为空串</param>
        /// <param name="aTendType">储值方式，当aGetValidOnly=true时，不可为空串</param>
        /// <param name="aGetValidOnly">true表示只取可用的储值项目数据</param>
        public VipTendInfo GetModel(string aCardId, string aItemNo, string aTendType, bool aGetValidOnly)
        {
            // Both AddConsume and Recharge read through this method. AddConsume asks for usable
            // items only, and Recharge does not.
            return _ssDAL.ss_VipTend_GetModel(aCardId, aItemNo, aTendType, aGetValidOnly);
        }
        /// <summary>
        /// 取得会员的储值项目记录数组
        /// </summary>
        /// <param name="aCardId">主关键字之一---会员卡号，当aGetValidOnly=true时，不可为空串</param>
        /// <param name="aItemNo">储值项目号，为空串表示不加本条件，当aGetValidOnly=true时，不可为空串</param>
        /// <param name="aTendType">储值方式，为空串表示不加本条件，当aGetValidOnly=true时，不可为空串</param>
        /// <param name="aGetValidOnly">true表示只取可用的储值项目数据</param>
        /// <returns>储值记录数组</returns>
        public List<VipTendInfo> GetModelList(string aCardId, string aItemNo, string aTendType, bool aGetValidOnly)
        {
            return _ssDAL.ss_VipTend_GetModelList(aCardId, aItemNo, aTendType, aGetValidOnly);
        }
        /// <summary>
        /// 判断储值项目是否有效--过期或余额为0都属于无效
        /// </summary>
        /// <param name="aModel">指定储值项目</param>
        /// <returns>false---无效，true---有效</returns>
        public bool IsVipTendValid(VipTendInfo aModel)
        {
            // A static data-layer call that does not use this instance's _ssDAL. The result comes
            // back unchanged.
            return SS_VipTendDal.ss_VipTend_IsVipTendValid(aModel);
        }
        #endregion

        #region "更新数据的函数------------还有数据相关的其他表的更新操作"
        /// <summary>
        /// 行智发生消费后的处理
        /// </summary>
        /// <param name="aFlowNo">销售流水号</param>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aItemNo">储值项目号</param>
        /// <param name="aTendType">储值方式</param>
        /// <param name="aConsumeAmount">消费额</param>
        /// <param name="aBranchNo">营业机构号</param>
        /// <param name="aOperId">收银员</param>
        /// <param name="aSaleManId">促销员</param>
        /// <param name="aPosId">收银机号</param>
        /// <param name="aOperDate">操期与时间</param>
        /// <returns>空串表示操作失败，否则成功，返回值为储值消费流水号</returns>
        public string AddConsume(string aFlowNo, string aCardId, string aItemNo, string aTendType, decimal aConsumeAmount, string aBranchNo, string aOperId, string aSaleManId, string aPosId, DateTime aOperDate)
        {
            // This stays empty on every early failure path, so callers test the result against an
            // empty string.
            string vTendId = "";
            //获取储值账号
            VipTendInfo vVipTend = GetModel(aCardId, aItemNo, aTendType, true);
            //如果aConsumeAmount储值消费额为0提示用户选择价格方案，储值支付价格方案时不能为0
            if (vVipTend == null)
            {
                // When no usable item is found, item-type and amount-type tenders each get their
                // own warning. Any other tender type returns an empty string with no message.
                if (Resources.TEND_TYPE_ITEM.Equals(aTendType))
                {
                    MessageUtil.ShowWarning(Resources.ITEM_TEND_NOT_FIND);
                }
                else if (Resources.TEND_TYPE_AMOUNT.Equals(aTendType))
                {
                    MessageUtil.ShowWarning(Resources.AMT_TEND_NOT_FIND);
                }
                return vTendId;
            }
            else
            {
                // UsedNum and ConsumeAmount both grow by aConsumeAmount. For example, with UsedNum
                // "3", ConsumeAmount "50.00" and a consumption of 2, they become "5" and "52.00".
                // Both values are stored back as strings.
                decimal vConsumeTimesOld = Convert.ToDecimal(vVipTend.UsedNum);
                decimal vConsumeTimesNew = vConsumeTimesOld + aConsumeAmount;
                vVipTend.UsedNum = vConsumeTimesNew.ToString();

                //消费累计金额
                decimal vConsumeAmountOld = Convert.ToDecimal(vVipTend.ConsumeAmount);
                decimal vConsumeAmountNew = vConsumeAmountOld + aConsumeAmount;
                vVipTend.ConsumeAmount = vConsumeAmountNew.ToString();

                // The main row is written before the amount update and the log, so those later
                // steps work on the new totals.
                vVipTend.LastConsumeDate = aOperDate;

                //更新主表VipTend
                if (_ssDAL.ss_VipTend_UpdConsume(vVipTend, null) == false)
                {
                    // Stops before any amount update or log row is made if the main row cannot be
                    // written.
                    MessageUtil.ShowWarning(Resources.VIP_CONSUME_FAIL);
                    return vTendId;
                }

                //先计速度补充的情况再计算计次补充的情况
                //计次补充用光后部分消费从速度补充中扣除
                if (Resources.VIP_TEND_SUCCESS.Equals(UpdateVipTendAmount(vVipTend, aConsumeAmount, aBranchNo)) == false)
                {
                    // UpdateVipTendAmount must return exactly Resources.VIP_TEND_SUCCESS. Any
                    // other value is treated as failure, and the log row is then skipped.
                    MessageUtil.ShowWarning(Resources.VIP_CONSUME_FAIL);
                    return vTendId;
                }

                //取得用于日志记录的当前日期与时间
                DateTime vOccurDate = aOperDate; 

                //增加属于VipTend的变更纪录
                vTendId = Convert.ToInt64(SystemId.VIPTEND_LOG_SYSTEMID).ToString(Consts.DATETIME_FORMAT_19);
                // The item model is reused as the log record. Its log type is set to spend and its
                // log serial to the sale flow number. A memo line built from the log type and
                // operation time is appended, so the memo grows with each logged change.
                vVipTend.LogType = Resources.LOG_TYPE_SPEND;
                vVipTend.LogSerial = aFlowNo;
                vVipTend.Memo = vVipTend.Memo + string.Format(Resources.VIP_HANG_LOG_ADD, Resources.LOG_TYPE_SPEND, vOccurDate);
                vVipTend.BranchNo = aBranchNo;
                vVipTend.OperId = aOperId;
                vVipTend.OccurDate = vOccurDate;
                vVipTend.SaleManId = aSaleManId;
                  
                // The log row is keyed by vTendId and carries the item's Version. No payment rows
                // are passed for a consumption.
                if (_ssDAL.ss_VipTendLog_Add(vVipTend, vTendId, vVipTend.Version, null) == false)
                {
                    MessageUtil.ShowWarning(GlobalInfo.LocalErrMsg);
                    // This returns an empty string directly, because vTendId is already filled by
                    // now and could not signal the failure.
                    return "";
                }
                else
                {
                    // The new log id is also published in GlobalInfo.TempVipTendSerialNo for other
                    // code to read.
                    GlobalInfo.TempVipTendSerialNo = vTendId;
                }
            }
            // On success this is the vTendId stored just above.
            return GlobalInfo.TempVipTendSerialNo;
        }

        /// <summary>
        /// 行智冲值
        /// </summary>
        public string Recharge(string aCardId, string aItemNo, string aTendType, decimal aRechargeNum, decimal aRechargeAmt,
            decimal aPayAmt, DateTime aEndDate, string aBranchNo, string aOperId, string aSaleManId, 
            string aPosId, DateTime aOperDate, List<PayflowInfo> aListPayFlow)
        {
            // logId stays empty until the recharge log row is written, so every early failure
            // returns an empty string.
            string logId = "";
            // The card record supplies the valid date, card type, card code, current score and
            // lost-card reference used later in this method.
            VipInfo vModel = VipBLL.Instance.GetModelByCardIdNotToUpper(aCardId);
            if (vModel == null)
            {
                MessageUtil.ShowWarning(Resources.VIP_CARD_NOT_FIND);
                return logId;
            }
            // The item is read with aGetValidOnly=false, so it is found even when it would not
            // pass the usable-only filter.
            VipTendInfo vVipTend = VipTendBLL.Instance.GetModel(aCardId, aItemNo, aTendType, false);
            if (vVipTend == null)
            {
                MessageUtil.ShowWarning(Resources.VIP_TENDTYPE_NOT_FIND);
                return logId;
            }
            
            //结束日期需要和卡的有效期比较，两个日期都不为空的情况下，取结束日期小的
            if (aEndDate != null && vModel.ValidDate != null && aEndDate > Convert.ToDateTime(vModel.ValidDate))
            {
                // If the requested end date is later than the card's valid date, the card's date
                // is used instead.
                aEndDate= Convert.ToDateTime(vModel.ValidDate);
            }           
            
            // Each recharge moves five counters. TendTimes and RechargeTimes grow by aRechargeNum,
            // TendAmount and Balance grow by aRechargeAmt, and PayAmount grows by aPayAmt. For
            // example, Balance "100" with aRechargeAmt 50 and aPayAmt 45 gives Balance "150" and
            // adds 45 to PayAmount.
            decimal vTendTimesOld = Convert.ToDecimal(vVipTend.TendTimes);
            decimal vTendTimesNew = vTendTimesOld + aRechargeNum;
            vVipTend.TendTimes = vTendTimesNew.ToString();
            //充值结束日期
            vVipTend.EndDate = aEndDate;

            decimal vTendAmountOld = Convert.ToDecimal(vVipTend.TendAmount);
            decimal vTendAmountNew = vTendAmountOld + aRechargeAmt;
            vVipTend.TendAmount = vTendAmountNew.ToString();

            decimal vBalanceOld = Convert.ToDecimal(vVipTend.Balance);
            decimal vBalanceNew = vBalanceOld + aRechargeAmt;
            vVipTend.Balance = vBalanceNew.ToString();

            decimal vRechargeTimesOld = Convert.ToDecimal(vVipTend.RechargeTimes);
            decimal vRechargeTimesNew = vRechargeTimesOld + aRechargeNum;
            vVipTend.RechargeTimes = vRechargeTimesNew.ToString();

            decimal vPayAmountOld = Convert.ToDecimal(vVipTend.PayAmount);
            decimal vPayAmountNew = vPayAmountOld + aPayAmt;
            vVipTend.PayAmount = vPayAmountNew.ToString();

            vVipTend.LastDate = aOperDate;

            //储值项目更新
            if (_ssDAL.ss_VipTend_UpdRecharge(vVipTend) == false)
            {
                // A failed item update returns before any log, card or payment row is written.
                MessageUtil.ShowWarning(Resources.VIP_TEND_RECHARGE_FAIL);
                return logId;
            }


            //获取公共参数表的当前营业日期
            DateTime vOccurDate = aOperDate;
            // logId is built the same way as vTendId in AddConsume, by formatting the system id as
            // Int64.
            logId = Convert.ToInt64(SystemId.VIPTEND_LOG_SYSTEMID).ToString(Consts.DATETIME_FORMAT_19);
            
            vVipTend.LogType = Resources.LOG_TYPE_RECHARGE;
            // LogSerial comes from GlobalInfo.TempFlowNo in the Model namespace rather than from
            // an argument. The payment rows below take the same value as their flow number.
            vVipTend.LogSerial = SOLRANIX.ZM.Data.Model.GlobalInfo.TempFlowNo;
            vVipTend.Memo = vVipTend.Memo + string.Format(Resources.VIP_HANG_LOG_ADD, Resources.LOG_TYPE_RECHARGE, vOccurDate);

            vVipTend.OccurDate = vOccurDate;
            // aListPayFlow goes to this log write as well as to the payment inserts below. A
            // failed log write returns empty with no message.
            if (_ssDAL.ss_VipTendLog_Add(vVipTend, logId, vVipTend.Version, aListPayFlow) == false)
            {
                return "";
            }

            //作废统一充值卡的挂失卡-获取卡的类型
            VipCardTypeInfo vVipCardType = VipCardTypeBLL.Instance.GetModelByCardType(vModel.CardType);
            // Starts as "N". A blank NewRechargeCard is also treated as "N", and with "N" both the
            // lost-card step and the score warning are skipped.
            string vNewRechargeCard = "N";
            // An exception in this block (no card type found, voiding the lost card failing) ends
            // the recharge with an empty result, like the other failures in it.
            try
            {
                //统一充值卡的场合
                vNewRechargeCard = vVipCardType.NewRechargeCard;
                if (vNewRechargeCard.Trim() == "")
                {
                    vNewRechargeCard = "N";
                }
                // Only unified recharge cards ("Y") look for a lost card to void. The card's
                // RefVipCardId must be non-empty and different from aCardId.
                if (vNewRechargeCard.Equals("Y"))
                {
                    //读取挂失卡卡号
                    string vOldCardId = vModel.RefVipCardId;
                    if (vOldCardId != null && vOldCardId.Equals("") == false && vOldCardId.Equals(aCardId) == false)
                    {
                        //获取卡的信息
                        VipInfo vOldVipInfo = VipBLL.Instance.GetModelByCardIdNotToUpper(vOldCardId);
                        if (vOldVipInfo != null)
                        {
                            //作废挂失卡
                            vOldVipInfo.IsValid = "N";
                            // VipModify signals failure with an empty string, and that ends the
                            // recharge with an empty result.
                            string ss= VipBLL.Instance.VipModify(vOldVipInfo);
                            if (ss.Equals(""))
                            {
                                //回滚
                                return "";
                            }

                            //增加Vip的变更履历
                            VipLogInfo vModel_Vip = VipLOGBLL.Instance.GetModelBy(vOldCardId);
                            // The voided card's change log is written with the current cashier and
                            // the default branch from GlobalInfo. A missing log model or a failed
                            // add returns empty.
                            if (vModel_Vip == null)
                            {
                                return "";
                            }
                            if (false == VipLOGBLL.Instance.Add(vModel_Vip, SOLRANIX.ZM.Data.Model.GlobalInfo.TempFlowNo, GlobalInfo.CashInfo.OperID, 
                                GlobalInfo.DefaultBranch.BranchNo, Resources.VIP_CHANGE_LOG, aOperDate))
                            {
                                return "";
                            }
                        }
                        else
                        {
                            // A referenced lost card that cannot be found counts as a failure.
                            // Having no reference at all only shows a notice and carries on.
                            return "";
                        }
                    }
                    else
                    {
                        //无挂失卡时返回未找到挂失卡,且不退出正常进行
                        MessageUtil.DisplayText(Resources.VIP_NOLOST_CARD);
                    }
                }
            }
            catch(Exception exc)
            { 
                LhLog.Error(LogType.BllLog, "VipTendBLL", "Recharge", exc);
                return "";
            }

            #region 操作资料加入PayflowBLL

            // aListPayFlow must not be null here. Each payment row is tied to the flow number and
            // this recharge's logId, and Insert must report exactly 1 row or the method returns
            // empty.
            foreach (PayflowInfo vModelPayflow in aListPayFlow)
            {
                vModelPayflow.FlowNo = SOLRANIX.ZM.Data.Model.GlobalInfo.TempFlowNo;
                vModelPayflow.FlowNoSub = logId;
                //根据VipCardType中保存本金的次数计算本金
                if (vVipCardType != null && GetSaveCapitalCount(vModel.CardCode) <= Convert.ToInt16(vModelPayflow.Times.ToString()))
                {
                    // Capital is the full received amount once the payment's Times reaches the
                    // save-capital count for the card code. For example, with a count of 3, Times
                    // 3 gives Capital = ReceAmount and Times 2 gives 0. With no card type found,
                    // Capital is always 0.
                    vModelPayflow.Capital = Convert.ToDecimal(vModelPayflow.ReceAmount);
                }
                else
                {
                    vModelPayflow.Capital = 0;
                }
                if (PayflowBLL.Instance.Insert(vModelPayflow, null) != 1)
                {
                    return "";
                }
            }
            #endregion

            #region 积分兑换卡预警

            //统一充值卡的场合
            if (vNewRechargeCard.Equals("Y"))
            {
                //得到充值前积分
                int vVipScore;
                // With no stored current score, the card type's ExchangeCardScore is used as the
                // starting value.
                if (vModel.CurScore == null)
                {
                    //当前积分，需要充值的数量
                    VipCardTypeInfo vCurCardType = VipCardTypeBLL.Instance.GetModelByCardType(vModel.CardType);
                    vVipScore = vCurCardType.ExchangeCardScore;
                }
                else
                {
                    ////当前积分，需要充值的数量
                    vVipScore = Convert.ToInt32(vModel.CurScore);
                }
                //充值后可用积分
                vVipScore += Convert.ToInt32(aRechargeNum);
                //预警积分
                VipCardTypeInfo vModelCardType = VipCardTypeBLL.Instance.GetModelByCardType(vModel.CardType);
                // The warning shows only when the card type's exchange score and warn count are
                // both positive and the new score is between 1 and the warn count. For example, a
                // score of 8 plus a recharge of 2 gives 10, which warns at a warn count of 10; a
                // result of 11 would not.
                int vVipCardTypeScore = vModelCardType.ExchangeCardScore;
                int vVipCardTypeCount = vModelCardType.ForeWarnCount;
                //判断预警积分
                if (vVipCardTypeScore > 0)
                {
                    //判断输入值大于0
                    if (vVipCardTypeCount > 0)
                    {
                        //判断当前值
                        if (vVipScore > 0 && vVipScore <= vVipCardTypeCount)
                        {
                            MessageUtil.ShowWarning(string.Format(Resources.VIP_SCORE_ENOUGH_WARN, vVipScore));
                        }
                    }
                }
            }
            #endregion
            // On success, the recharge's log id is returned.
            return logId;
        }
        #endregion
    }
}
