using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Common;
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 会员处理类
    /// </summary>
    public class VipBLL
    {
        /// <summary>
        /// 类名称
        /// </summary>
        public readonly string CLASS_NAME = "VipBLL";

        /// <summary>
        /// 会员卡状态：有效
        /// </summary>
        public readonly string CARD_STATUS_VALID = "0";
        /// <summary>
        /// 会员卡状态：无效（未生效）
        /// </summary>
        public readonly string CARD_STATUS_INVALID = "1";
        /// <summary>
        /// 会员卡状态：暂停使用（挂失）
        /// </summary>
        public readonly string CARD_STATUS_SUSPEND = "2";
        /// <summary>
        /// 会员卡状态：超出有效期（过期）
        /// </summary>
        public readonly string CARD_STATUS_BAD = "3";
        /// <summary>
        /// 会员卡状态：黑名单
        /// </summary>
        public readonly string CARD_STATUS_BALCK_NAME = "9";

        /// <summary>
        /// 判断会员是否激活
        /// </summary>
        /// <param name="aVipModel">会员Model</param>
        /// <param name="aRetMsg">会员无效时，返回相应的错误信息</param>
        /// <returns>有效与否</returns>
        public bool IsVipValid(VipInfo aVipModel, ref string aRetMsg)
        {
            // A null model is reported as valid, and aRetMsg is left unchanged.
            if (aVipModel == null) return true;
            // Statuses "1", "2", "3" and "9" set a fixed message and fall through to return false.
            // Any other status, including an empty one, goes on to the optional date check.
            if (aVipModel.Status == "1")
            {
                aRetMsg = AppMessage.MSG0515;
            }
            else if (aVipModel.Status == "2")
            {
                aRetMsg = AppMessage.MSG0516;
            }
            else if (aVipModel.Status == "3")
            {
                aRetMsg = AppMessage.MSG0517;
            }
            else if (aVipModel.Status == "9")
            {
                aRetMsg = AppMessage.MSG0532;
            }
            else
            {
                //检查进销存是否允许取消卡无效功能
                SysDefaultInfo sysDefault = SysDefaultBLL.GetInstance().GetSysDefault("00077");

                if (sysDefault.ValidFlag == "1" && sysDefault.SetValue == "0")
                {
                    //验证当前时间是否在会员卡开始和结束日期之间
                    if (DateTime.Now < aVipModel.StartDate || DateTime.Now > aVipModel.EndDate)
                    {
                        DateTime endDate = aVipModel.EndDate;
                        // The message names the end date only when the card has expired; otherwise
                        // the card has not reached its start date.
                        string tip = (DateTime.Now > aVipModel.EndDate) ? "(该卡已于" + endDate.ToString("yyyy-MM-dd") + "到期)" : "(该卡尚未到开始使用时间)";
                        aRetMsg = "会员未激活或过期！" + tip;

                        return false;
                    }

                }

                //会员有效
                return true;
            }

            //会员无效
            return false;

        }

        /// <summary>
        /// 判断会员卡是否允许在本次交易中使用
        /// </summary>
        /// <param name="aVipModel"></param>
        /// <param name="retMsg"></param>
        /// <returns></returns>
        public bool CheckVipValidPay(VipInfo aVipModel, ref string retMsg)
        {
            return true;
        }

        /// <summary>
        /// 判断会员卡是否存在
        /// </summary>
        /// <param name="cardId">会员卡号</param>
        /// <returns>存在与否</returns>
        public bool IsVipCardIdExists(string cardId)
        {
            string queryParam = "";

            // A null or empty card number returns true, the same answer as for an existing card.
            if (!String.IsNullOrEmpty(cardId))
            {
                //查询该会员卡号是否存在
                queryParam = " WHERE CardId = '" + cardId.Replace("'", "''") + "'";
            }
            else
            {
                //卡号不能为空
                return true;
            }

            if (this.IsVipExist(queryParam))
            {
                //会员已存在
                return true;
            }

            //会员不存在
            return false;
        }

        /// <summary>
        /// 判断会员是否存在
        /// </summary>
        /// <param name="aQueryParam">会员查询条件</param>
        /// <returns>存在与否</returns>
        public bool IsVipExist(string aQueryParam)
        {
            //数据库中会员存在
            if (this.GetModelByParam(aQueryParam) != null)
            {
                //会员存在
                return true;
            }

            //会员不存在
            return false;
        }

        /// <summary>
        /// 将会员记录行转换为会员实体对象
        /// </summary>
        /// <param name="aDR">会员记录行</param>
        /// <returns>会员实体对象</returns>
        public VipInfo GetModeFromDataRow(DataRow aDR)
        {
            // Returns null for a null row. Every column read below must exist in the row's table,
            // or the indexer throws ArgumentException.
            VipInfo rVipModel = null;

            if (aDR != null)
            {
                rVipModel = new VipInfo();
                rVipModel.CardId = aDR["CardId"].ToString();//卡号
                rVipModel.VipId = aDR["VipId"].ToString();//内码
                rVipModel.CardType = aDR["CardType"].ToString();//卡类型
                rVipModel.Name = aDR["Name"].ToString();//客户姓名
                rVipModel.Sex = aDR["Sex"].ToString();//性别
                rVipModel.BirthDay = aDR["BirthDay"].ToString();//生日
                rVipModel.IDCard = aDR["IDCard"].ToString();//身份证号
                rVipModel.Address = aDR["Address"].ToString();//住址
                rVipModel.PayPwd = aDR["PayPwd"].ToString();//消费密码
                rVipModel.Linkman = aDR["Linkman"].ToString();//联系人
                rVipModel.CardDate = aDR["CardDate"].ToString();//成为会员时间
                rVipModel.Status = aDR["Status"].ToString();//会员状态
                rVipModel.Amt = aDR["Amt"].ToString();//累计消费额
                rVipModel.AmtCoin = aDR["AmtCoin"].ToString();//累计储值本金
                rVipModel.PreCoin = aDR["PreCoin"].ToString();//本期储值本金
                rVipModel.AllCoin = aDR["AllCoin"].ToString();//储值余额本金
                rVipModel.PreSend = aDR["PreSend"].ToString();//本期储值赠送金额
                rVipModel.AllSend = aDR["AllSend"].ToString();//储值余额赠送金额
                rVipModel.Unusenum = aDR["Unusenum"].ToString();//已用储值金额
                rVipModel.FlagAmt = aDR["FlagAmt"].ToString();//储值允许负余额标志
                rVipModel.Limit = aDR["Limit"].ToString();//储值负余额限止金额
                rVipModel.AccNum = aDR["AccNum"].ToString();//积分
                rVipModel.AccAmt = aDR["AccAmt"].ToString();//剩余积分的现金价值
                rVipModel.Totalpoints = aDR["Totalpoints"].ToString();//总累计积分
                rVipModel.UseAcc = aDR["UseAcc"].ToString();//已用积分
                rVipModel.UsedScore = aDR["UsedScore"].ToString();//已用积分的现金价值
                rVipModel.PhotoPath = aDR["PhotoPath"].ToString();//会员照片路径
                rVipModel.Mobile = aDR["Mobile"].ToString();//手机
                rVipModel.Duty = aDR["Duty"].ToString();//职务
                rVipModel.Maximum = aDR["Maximum"].ToString();//最高限额
                // EndDate, StartDate, Cextime and Uploadtime go through ToString and then
                // Convert.ToDateTime. A DBNull value becomes an empty string and throws
                // FormatException. The parse follows the current culture.
                rVipModel.EndDate = Convert.ToDateTime(aDR["EndDate"].ToString());//过期时间
                rVipModel.RackNum = aDR["RackNum"].ToString();//货架积分
                rVipModel.StartDate = Convert.ToDateTime(aDR["StartDate"].ToString());//生效日期
                rVipModel.Brand = aDR["Brand"].ToString();//发行品牌
                rVipModel.ReceiveNo = aDR["ReceiveNo"].ToString();//发行机号
                rVipModel.OperId = aDR["OperId"].ToString();//操作人
                rVipModel.Cancelno = aDR["Cancelno"].ToString();//取消机号
                rVipModel.Canceltype = aDR["Canceltype"].ToString();//取消方式
                rVipModel.Cancelby = aDR["Cancelby"].ToString();//取消人
                rVipModel.Cextime = Convert.ToDateTime(aDR["Cextime"].ToString());//取消时间
                rVipModel.Cexnote = aDR["Cexnote"].ToString();//备注
                rVipModel.Mark = aDR["Mark"].ToString();//删除
                rVipModel.Uploadtime = Convert.ToDateTime(aDR["Uploadtime"].ToString());//上传时间
                rVipModel.BegBirDate = aDR["BegBirDate"].ToString();//生日起始时间
                rVipModel.EndBirDate = aDR["EndBirDate"].ToString();//生日结束时间
                rVipModel.TempInt = aDR["TempInt"].ToString();//临时整型字段
                rVipModel.TempVarchar = aDR["TempVarchar"].ToString();//临时字符型字段
                rVipModel.TempMoney = aDR["TempMoney"].ToString();//临时金额型字段
                rVipModel.Flag1 = aDR["Flag1"].ToString();//录入操作标志
                rVipModel.Tel = aDR["Tel"].ToString();//电话
                rVipModel.Email = aDR["Email"].ToString();//Email
                rVipModel.MarryDate = aDR["MarryDate"].ToString();//结婚纪念日
                rVipModel.Company = aDR["Company"].ToString();//单位

                // OpenId is never left null; a DBNull column becomes an empty string.
                rVipModel.OpenId = (aDR["OpenId"] is DBNull || aDR["OpenId"] == null) ? "" : aDR["OpenId"].ToString();//微信OpenId
            }

            return rVipModel;
        }

        /// <summary>
        /// 获取会员实体对象
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <returns>会员实体对象</returns>
        public VipInfo GetModelByCardId(string aCardId)
        {
            VipInfo rVipModel=null;
            DataRow rVipDR = ProxyFactory.GetProxy().GetVipInfo(aCardId);

            if (rVipDR != null)
            {
                //将会员记录行转换为会员实体对象
                rVipModel = this.GetModeFromDataRow(rVipDR);
                // The today's-use count needs a second proxy call, made only when a row was found,
                // so each successful lookup costs two round trips.
                long useNumOfToday = this.GetVipUseNumOfToday(rVipModel.CardId);
                rVipModel.UseNumOfToday = useNumOfToday;
            }

            return rVipModel;
        }

        /// <summary>
        /// 根据OpenId，取得会员对象
        /// </summary>
        /// <param name="aOpenId">OpenId</param>
        /// <returns> 会员对象</returns>
        public VipInfo GetModelByOpenId(string aOpenId)
        {
            VipInfo rVipModel=null;
            DataRow rVipDR = ProxyFactory.GetProxy().GetVipInfoByOpenId(aOpenId);

            if (rVipDR != null)
            {
                rVipModel = this.GetModeFromDataRow(rVipDR);
                //取得该会员今日消费次数
                long aNewUseNumOfToday = this.GetVipUseNumOfToday(rVipModel.CardId);
                rVipModel.UseNumOfToday = aNewUseNumOfToday;
            }

            return rVipModel;
        }

        /// <summary>
        /// 根据会员手机号，取得会员列表
        /// </summary>
        /// <param name="aMobile">会员手机号</param>
        /// <returns>会员实体对象列表</returns>
        public List<VipInfo> GetModelListByMobile(string aMobile)
        {
            // Returns null, not an empty list, when no row matches. Several rows may match one
            // mobile number, and each one is mapped in the order returned.
            List<VipInfo> rListVip = null;
            DataRow[] rVipDRs = ProxyFactory.GetProxy().GetVipInfoListByMobile(aMobile);

            if (rVipDRs != null && rVipDRs.Length > 0)
            {
                rListVip = new List<VipInfo>();
                foreach (DataRow dr in rVipDRs)
                {
                    rListVip.Add(this.GetModeFromDataRow(dr));
                }
            }

            return rListVip;
        }

        /// <summary>
        /// 实体类化查询VipInfo表
        /// </summary>
        /// <param name="aQueryParam">会员查询条件</param>
        /// <returns>会员实体对象</returns>
        public VipInfo GetModelByParam(string aQueryParam)
        {
           VipInfo rVipModel = null;
            DataRow vipDR = ProxyFactory.GetProxy().GetVipInfo(aQueryParam);

            if (vipDR != null)
            {
                //将会员记录行转换为会员实体对象
                rVipModel = this.GetModeFromDataRow(vipDR);
                long useNumOfToday = this.GetVipUseNumOfToday(rVipModel.CardId);
                rVipModel.UseNumOfToday = useNumOfToday;
            }

            return rVipModel;
        }

        /// <summary>
        /// VipInfo表
        /// </summary>
        /// <param name="aQueryParam">会员查询条件</param>
        /// <returns>会员记录列表</returns>
        public DataTable GetDataTableByParam(string aQueryParam)
        {
            DataTable rVipDT = ProxyFactory.GetProxy().GetVipInfo();

            return rVipDT;
        }

        /// <summary>
        /// 获取该会员今日使用次数
        /// </summary>
        /// <param name="aCardId">会员id</param>
        /// <returns>该会员今日使用次数</returns>
        public long GetVipUseNumOfToday(string aCardId)
        {
            return ProxyFactory.GetProxy().GetVipUseNumOfToday(aCardId);
        }

        /// <summary>
        /// 插入一条会员记录
        /// </summary>
        /// <param name="aModel">会员实体对象</param>
        /// <returns>插入与否</returns>
        public bool Add(VipInfo aModel)
        {
            return ProxyFactory.GetProxy().AddVipInfo(aModel);
        }

        /// <summary>
        /// 修改会员积分
        /// </summary>
        /// <param name="aModel">会员实体对象</param>
        /// <returns>修改与否</returns>
        public bool Update(VipInfo aModel)
        {
            return ProxyFactory.GetProxy().UpdateVipInfo(aModel);
        }

        /// <summary>
        /// 修改会员余额等属性（调用存储过程）
        /// </summary>
        /// <param name="aVipModel">会员实体对象</param>
        /// <param name="aBranchNo">门店编码</param>
        /// <param name="aOperId">操作员</param>
        /// <param name="aSheetNo">单号</param>
        /// <param name="aPayAmt">付款金额</param>
        /// <param name="aTrans">当前Sqlite事务对象</param>
        /// <returns>修改会员余额等属性与否</returns>
        public bool UpdateAmt(VipInfo aVipModel, string aBranchNo, string aOperId, string aSheetNo, decimal aPayAmt, IDbTransaction aTrans)
        {
            return ProxyFactory.GetProxy().UpdateVipAmt3(aVipModel, aBranchNo, aOperId, aSheetNo, aPayAmt, aTrans);
        }

        /// <summary>
        /// 会员充值公用方法
        /// </summary>
        /// <param name="aVipModel">会员实体对象</param>
        /// <param name="aRechargeAmt">充值金额</param>
        /// <param name="aPayAmt">付款金额</param>
        /// <param name="aBranchNo">门店编码</param>
        /// <param name="aOperId">操作员</param>
        /// <param name="aSaleManId">营业员</param>
        /// <param name="aPosId">机号</param>
        /// <param name="aMemo">备注</param>
        /// <param name="aOperDate">操作时间</param>
        /// <param name="aListPayFlow">支付流水集合</param>
        /// <returns>充值公用方法</returns>
        public string RechargeCommon(
       VipInfo aVipModel,
       decimal aRechargeAmt,
       decimal aPayAmt,
       string aBranchNo,
       string aOperId,
       string aSaleManId,
       string aPosId,
       string aMemo,
       DateTime aOperDate,
       List<PayflowInfo> aListPayFlow)
        {
            return ProxyFactory.GetProxy().RechargeCommon(
                aVipModel,
                aRechargeAmt,
                aPayAmt,
                aBranchNo,
                aOperId,
                aSaleManId,
                aPosId,
                aMemo,
                aOperDate,
                aListPayFlow);
        }

        /// <summary>
        /// 将会员指定商品记录行转换为会员指定商品实体对象
        /// </summary>
        /// <param name="aDR">会员指定商品记录行</param>
        /// <returns>会员指定商品实体对象</returns>
        public TendVipInfo GetTendVipModelFromDataRow(DataRow aDR)
        {
           // Unlike GetModeFromDataRow, a null row throws NullReferenceException here. Numeric and
           // date columns are parsed from their string form, so DBNull becomes an empty string and
           // throws FormatException. Parsing follows the current culture.
           TendVipInfo rTendVipModel = new TendVipInfo();

            rTendVipModel.CardId = aDR["CardId"].ToString();//会员卡号
            rTendVipModel.ItemNo = aDR["ItemNo"].ToString();//商品编码
            rTendVipModel.BCode = aDR["BCode"].ToString();//条码
            rTendVipModel.TendType = aDR["TendType"].ToString();//使用方式
            rTendVipModel.Discount = decimal.Parse(aDR["Discount"].ToString());//折扣金额
            rTendVipModel.Num = decimal.Parse(aDR["Num"].ToString());//可用数量
            rTendVipModel.RemainNum = decimal.Parse(aDR["RemainNum"].ToString());//剩余数量
            rTendVipModel.StartDate = DateTime.Parse(aDR["StartDate"].ToString());//生效日期
            rTendVipModel.EndDate = DateTime.Parse(aDR["EndDate"].ToString());//结束日期
            rTendVipModel.StartTime = aDR["StartTime"].ToString();//生效时间
            rTendVipModel.EndTime = aDR["EndTime"].ToString();//结束时间
            rTendVipModel.BrandNo = aDR["BrandNo"].ToString();//发行品牌
            rTendVipModel.BranchNo = aDR["BranchNo"].ToString();//发行门店
            rTendVipModel.SheetNo = aDR["SheetNo"].ToString();//发行单号
            rTendVipModel.Memo = aDR["Memo"].ToString();//备注
            rTendVipModel.IsValidat = Int32.Parse(aDR["IsValidat"].ToString());//使用日
            rTendVipModel.TempInt = Int32.Parse(aDR["TempInt"].ToString());//备用整型
            rTendVipModel.RTempInt = Int32.Parse(aDR["RTempInt"].ToString());//备用整型
            rTendVipModel.TempChar = aDR["TempChar"].ToString();//备用字符

            return rTendVipModel;
        }

        /// <summary>
        /// 取得会员指定商品列表(SqlServer)（按会员卡号和商品编码列表）
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aListItemNo">商品编码列表</param>
        /// <returns>会员指定商品列表</returns>
        public DataTable GetTendVipDataTable(string aCardId, List<string> aListItemNo)
        {
            return ProxyFactory.GetProxy().GetTendVipInfo(aCardId, aListItemNo);
        }

        /// <summary>
        /// 获取会员指定商品销售记录(SqlServer)
        /// </summary>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aItemNo">商品编码</param>
        /// <param name="aTendType">使用方式</param>
        /// <param name="aGetValidOnly">是否仅取得有效数据</param>
        /// <returns>会员指定商品销售记录</returns>
        public DataTable GetTendVipDataTable(string aCardId, string aItemNo, string aTendType, bool aGetValidOnly)
        {
            return ProxyFactory.GetProxy().GetTendVipInfo(aCardId, aItemNo, aTendType, aGetValidOnly);
        }

        /// <summary>
        /// 会员指定商品存储销售记录（SqlServer）
        /// </summary>
        /// <param name="aBranchNo">门店编码</param>
        /// <param name="aSheetNo">销售单号</param>
        /// <param name="aCardId">会员卡号</param>
        /// <param name="aCardNo">会员卡内码</param>
        /// <param name="aOperId">操作员</param>
        /// <param name="aSaleMan">营业员</param>
        /// <param name="listTendVipModel">会员指定商品集合</param>
        /// <returns>会员指定商品存储销售记录与否</returns>
        public bool UpdateTendVipList(string aBranchNo, string aSheetNo, string aCardId, string aCardNo, string aOperId, string aSaleMan, List<TendVipInfo> listTendVipModel)
        {
            return ProxyFactory.GetProxy().UpdateTendVipInfo10030(aBranchNo, aSheetNo, aCardId, aCardNo, aOperId, aSaleMan, listTendVipModel);
        }

        /// <summary>
        /// 令指定会员卡发行单位可以按累计消费额换领赠品（调用会员积分存储过程）
        /// </summary>
        /// <param name="aBranchNo">门店编码</param>
        /// <param name="aAccNum">累计消费额</param>
        /// <returns>能否按累计消费额换领赠品</returns>
        public bool IsAccHaveVipGift(string aBranchNo, decimal aAccNum)
        {
            return ProxyFactory.GetProxy().IsAccHaveVipGift(aBranchNo, aAccNum);
        }

        /// <summary>
        /// 根据会员类型ID(M/V/L)获取代表会员类型的字符串
        /// </summary>
        /// <param name="aTypeId">会员类型ID</param>
        /// <returns>代表会员类型的字符串</returns>
        public string GetVipTypeByTypeID(string aTypeId)
        {
            // Falls back to this default name when no row matches. The match is exact and
            // case-sensitive with no trimming. The type table is fetched again on every call.
            string rType = "一般会员";
            DataTable vipTpeDT = ProxyFactory.GetProxy().GetVipTypeInfo();

            foreach (DataRow vr in vipTpeDT.Rows)
            {
                if (vr["VipType"].ToString().Equals(aTypeId))
                {
                    rType = vr["Type"].ToString();
                    break;
                }
            }

            return rType;
        }

        /// <summary>
        /// 获取会员类型表
        /// </summary>
        /// <returns>会员类型表</returns>
        public System.Data.DataTable GetVipTypeDataTable()
        {
            return ProxyFactory.GetProxy().GetVipTypeInfo();
        }

        /// <summary>
        /// 测试查询数据库
        /// </summary>
        public void TestSqlite()
        {
            ProxyFactory.GetProxy().TestChecksite();
        }

        /// <summary>
        /// 返回会员状态的描述
        /// </summary>
        /// <param name="aStatus">会员状态</param>
        /// <returns>会员状态描述</returns>
        public string GetVipStatusString(string aStatus)
        {
            // Any code not equal to one of the four constants gets the same text as the not-active
            // case.
            switch (aStatus)
            {
                //有效
                case AppConst.VIP_CARD_STATUS_SET_USED: ; return "有效";
                //无效（未激活）
                case AppConst.VIP_CARD_STATUS_NOT_ACTIVE: ; return "无效";
                //暂停（挂失）
                case AppConst.VIP_CARD_STATUS_SET_LOSS: ; return "暂停";
                //坏卡（已过期）
                case AppConst.VIP_CARD_STATUS_EXPIRE: ; return "坏卡";

                default: ; return "无效";
            }
        }
    }
}
