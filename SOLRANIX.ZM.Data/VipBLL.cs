/*
 * Checks whether member cards may be used and loads member records from the local SQLite data
 * layer into VipInfo objects. Lookups by card id, open id or free WHERE text convert the first row
 * with GetModeFromDataRow and then fill use_num with today's use count. The lookup by mobile
 * converts every row but does not fill use_num. CheckVipValidPay applies the checks in order: the
 * card must exist, IsVipValid tests the card status and then the date range under system parameter
 * "00077", and finally the daily use limit is tested. Balance updates, recharge, designated-item
 * usage, gift eligibility and type-name lookups pass almost directly to DBManage.LocalDal. Apart
 * from readonly strings, instances hold no state.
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
            // A null model counts as valid and leaves aRetMsg untouched. CheckVipValidPay rejects
            // null before it gets here.
            if (aVipModel == null) return true;
            // Each blocked status sets its own message and ends in the final return false.
            if (aVipModel.card_status == AppConst.VIP_CARD_STATUS_NOT_ACTIVE)
            {
                aRetMsg = AppMessage.MSG0515;
            }
            else if (aVipModel.card_status == AppConst.VIP_CARD_STATUS_SET_LOSS)
            {
                aRetMsg = AppMessage.MSG0516;
            }
            else if (aVipModel.card_status == AppConst.VIP_CARD_STATUS_EXPIRE)
            {
                aRetMsg = AppMessage.MSG0517;
            }
            else if (aVipModel.card_status == AppConst.VIP_CARD_STATUS_BLACK_NAME)
            {
                aRetMsg = AppMessage.MSG0532;
            }
            else
            {
                //检查进销存是否允许取消卡无效功能
                // 未设置参数00077时按"0"（不允许取消）检查有效期
                string sysDefault = new SysParamsBLL().GetSysVarValue(aVipModel.branch_no, "00077", false);

                // An empty value or "0" means the dates are checked. Any other value skips the
                // date check.
                if (String.IsNullOrEmpty(sysDefault) || sysDefault == "0")
                {
                    //验证当前时间是否在会员卡开始和结束日期之间
                    if (DateTime.Now < aVipModel.vip_start_date || DateTime.Now > aVipModel.vip_end_date)
                    {
                        DateTime endDate = aVipModel.vip_end_date;
                        // The message names the end date as yyyy-MM-dd when the card has expired.
                        // Otherwise the card has not reached its start date. The comparison uses
                        // the current time of day, so an end date stored at midnight expires at
                        // that moment.
                        string tip = (DateTime.Now > aVipModel.vip_end_date) ? "(该卡已于" + endDate.ToString("yyyy-MM-dd") + "到期)" : "(该卡尚未到开始使用时间)";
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
            // A missing card is reported as not found before any status check.
            if (aVipModel == null)
            {
                retMsg = Resources.VIP_CARD_NOT_FIND;
                return false;
            }

            // 卡状态与有效期
            if (!this.IsVipValid(aVipModel, ref retMsg))
            {
                return false;
            }

            // 限制使用次数（今日）
            if (aVipModel.limit_times != null && aVipModel.limit_times > 0 && aVipModel.use_num >= aVipModel.limit_times)
            {
                // The limit applies only when limit_times is positive. For example, with a limit
                // of 3 and use_num 3 from today's count, the card is refused.
                retMsg = "该会员卡今日使用次数已满！";
                return false;
            }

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

            // An empty or null id returns true without a query. Otherwise single quotes are
            // doubled so the id stays inside the SQL literal.
            if (!String.IsNullOrEmpty(cardId))
            {
                //查询该会员卡号是否存在
                queryParam = " WHERE card_id = '" + cardId.Replace("'", "''") + "'";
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
            // or the indexer throws ArgumentException. Empty dates become open-ended.
            VipInfo rVipModel = null;

            if (aDR != null)
            {
                // use_num is not set here. The single-record lookups set it afterwards.
                rVipModel = new VipInfo();
                rVipModel.card_id = LHDbValueTrans.GetString(aDR["card_id"]);//卡号
                rVipModel.card_no = LHDbValueTrans.GetString(aDR["card_no"]);//内码
                rVipModel.card_type = LHDbValueTrans.GetString(aDR["card_type"]);//卡类型
                rVipModel.type_name = LHDbValueTrans.GetString(aDR["type_name"]);//卡类型名称
                rVipModel.vip_name = LHDbValueTrans.GetString(aDR["vip_name"]);//客户姓名
                rVipModel.vip_sex = LHDbValueTrans.GetString(aDR["vip_sex"]);//性别
                rVipModel.birthday = LHDbValueTrans.GetDateTime(aDR["birthday"]);//生日
                rVipModel.social_id = LHDbValueTrans.GetString(aDR["social_id"]);//身份证号
                rVipModel.vip_add = LHDbValueTrans.GetString(aDR["vip_add"]);//住址
                rVipModel.pass = LHDbValueTrans.GetString(aDR["pass"]);//消费密码
                rVipModel.card_status = LHDbValueTrans.GetString(aDR["card_status"]);//会员状态
                rVipModel.branch_no = LHDbValueTrans.GetString(aDR["branch_no"]);//发行门店
                rVipModel.sale_amt = LHDbValueTrans.GetDecimal(aDR["sale_amt"]);//累计消费额
                rVipModel.save_amt = LHDbValueTrans.GetDecimal(aDR["save_amt"]);//累计储值
                rVipModel.remain_amt = LHDbValueTrans.GetDecimal(aDR["remain_amt"]);//储值余额
                rVipModel.acc_num = LHDbValueTrans.GetDecimal(aDR["acc_num"]);//积分
                rVipModel.acc_amt = LHDbValueTrans.GetDecimal(aDR["acc_amt"]);//剩余积分的现金价值
                rVipModel.now_acc_num = LHDbValueTrans.GetDecimal(aDR["now_acc_num"]);//本期积分
                rVipModel.dec_num = LHDbValueTrans.GetDecimal(aDR["dec_num"]);//已用积分
                rVipModel.acc_flag = LHDbValueTrans.GetString(aDR["acc_flag"]);//积分标志
                rVipModel.discount = LHDbValueTrans.GetDecimal(aDR["discount"]);//折扣
                rVipModel.price_type = LHDbValueTrans.GetInt(aDR["price_type"]);//会员价类型
                rVipModel.mobile = LHDbValueTrans.GetString(aDR["mobile"]);//手机
                rVipModel.duty = LHDbValueTrans.GetString(aDR["duty"]);//职务
                rVipModel.limit_times = LHDbValueTrans.GetDecimal(aDR["limit_times"]);//每日限用次数
                // MaxValue and MinValue make the date range in IsVipValid pass for cards with no
                // dates.
                rVipModel.vip_end_date = LHDbValueTrans.GetDateTime(aDR["vip_end_date"], DateTime.MaxValue);//过期时间
                rVipModel.vip_start_date = LHDbValueTrans.GetDateTime(aDR["vip_start_date"], DateTime.MinValue);//生效日期
                rVipModel.oper_id = LHDbValueTrans.GetString(aDR["oper_id"]);//操作人
                rVipModel.memo = LHDbValueTrans.GetString(aDR["memo"]);//备注
                rVipModel.vip_tel = LHDbValueTrans.GetString(aDR["vip_tel"]);//电话
                rVipModel.vip_email = LHDbValueTrans.GetString(aDR["vip_email"]);//Email
                rVipModel.company = LHDbValueTrans.GetString(aDR["company"]);//单位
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
            DataRow rVipDR = null;
            // Looks up by card id only, passing null for the mobile, and uses only the first row
            // returned.
            DataTable tVipDT = DBManage.LocalDal.VipInfo_GetDataTable(aCardId, null);
            if (tVipDT != null && tVipDT.Rows.Count > 0) rVipDR = tVipDT.Rows[0];

            if (rVipDR != null)
            {
                //将会员记录行转换为会员实体对象
                rVipModel = this.GetModeFromDataRow(rVipDR);
                long useNumOfToday = this.GetVipUseNumOfToday(rVipModel.card_id);
                // The long count is narrowed to int for use_num, which CheckVipValidPay compares
                // with limit_times.
                rVipModel.use_num = (int)useNumOfToday;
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
            DataRow rVipDR = null;
            // A null open id becomes an empty string, and quotes are doubled before the text is
            // embedded in the WHERE clause.
            DataTable tVipDT = DBManage.LocalDal.VipInfo_GetDataTable2(" WHERE open_id = '" + (aOpenId ?? "").Replace("'", "''") + "'");
            if (tVipDT != null && tVipDT.Rows.Count > 0) rVipDR = tVipDT.Rows[0];

            if (rVipDR != null)
            {
                rVipModel = this.GetModeFromDataRow(rVipDR);
                //取得该会员今日消费次数
                long useNumOfToday = this.GetVipUseNumOfToday(rVipModel.card_id);
                rVipModel.use_num = (int)useNumOfToday;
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
            // Returns null, not an empty list, when nothing matches.
            List<VipInfo> rListVip = null;
            DataRow[] rVipDRs = null;
            DataTable tVipDT = DBManage.LocalDal.VipInfo_GetDataTable(null, aMobile);
            // Select() with no filter returns every row of the table.
            if (tVipDT != null) rVipDRs = tVipDT.Select();

            if (rVipDRs != null && rVipDRs.Length > 0)
            {
                rListVip = new List<VipInfo>();
                foreach (DataRow dr in rVipDRs)
                {
                    // These models keep use_num unset, unlike the single-record lookups.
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
           // aQueryParam goes to the DAL as raw SQL text, so quoting values is the caller's job,
           // as IsVipCardIdExists does.
           VipInfo rVipModel = null;
            DataRow vipDR = null;
            DataTable tVipDT = DBManage.LocalDal.VipInfo_GetDataTable2(aQueryParam);
            if (tVipDT != null && tVipDT.Rows.Count > 0) vipDR = tVipDT.Rows[0];

            if (vipDR != null)
            {
                //将会员记录行转换为会员实体对象
                rVipModel = this.GetModeFromDataRow(vipDR);
                long useNumOfToday = this.GetVipUseNumOfToday(rVipModel.card_id);
                rVipModel.use_num = (int)useNumOfToday;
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
            // Takes the same raw WHERE text as GetModelByParam and returns the DAL's table as is.
            DataTable rVipDT = DBManage.LocalDal.VipInfo_GetDataTable2(aQueryParam);

            return rVipDT;
        }

        /// <summary>
        /// 获取该会员今日使用次数
        /// </summary>
        /// <param name="aCardId">会员id</param>
        /// <returns>该会员今日使用次数</returns>
        public long GetVipUseNumOfToday(string aCardId)
        {
            return DBManage.LocalDal.VipAccList_GetUseNumOfToday(aCardId);
        }

        /// <summary>
        /// 插入一条会员记录
        /// </summary>
        /// <param name="aModel">会员实体对象</param>
        /// <returns>插入与否</returns>
        public bool Add(VipInfo aModel)
        {
            // True when the DAL reports at least one row inserted.
            return DBManage.LocalDal.VipInfo_Add(aModel) > 0;
        }

        /// <summary>
        /// 修改会员积分
        /// </summary>
        /// <param name="aModel">会员实体对象</param>
        /// <returns>修改与否</returns>
        public bool Update(VipInfo aModel)
        {
            // Passes zero as the amount argument and the model's acc_num as the points argument.
            return DBManage.LocalDal.VipInfo_UpdateAmt(aModel.card_id, 0, aModel.acc_num) > 0;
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
            // 储值卡付款：扣减储值余额
            return DBManage.LocalDal.VipInfo_UpdateRemainAmt(aVipModel.card_id, -aPayAmt) > 0;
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
            // 本地会员储值余额增加充值金额，成功返回空串
            if (aVipModel == null || DBManage.LocalDal.VipInfo_UpdateRemainAmt(aVipModel.card_id, aRechargeAmt) <= 0)
            {
                // Fails when the model is null or no row was updated. The balance grows by
                // aRechargeAmt, so a recharge of 100 paid with 90 adds 100.
                return Resources.VIP_TEND_RECHARGE_FAIL;
            }
            return Resources.VIP_TEND_SUCCESS;
        }

        /// <summary>
        /// 将会员指定商品记录行转换为会员指定商品实体对象
        /// </summary>
        /// <param name="aDR">会员指定商品记录行</param>
        /// <returns>会员指定商品实体对象</returns>
        public TendVipInfo GetTendVipModelFromDataRow(DataRow aDR)
        {
           // Unlike GetModeFromDataRow, a null row throws NullReferenceException here.
           TendVipInfo rTendVipModel = new TendVipInfo();

            // Unlike the other columns, string columns use ToString, so DBNull becomes an empty
            // string.
            rTendVipModel.card_id = aDR["card_id"].ToString();//会员卡号
            rTendVipModel.card_no = aDR["card_no"].ToString();//会员卡内码
            rTendVipModel.item_no = aDR["item_no"].ToString();//商品编码
            rTendVipModel.sale_price = LHDbValueTrans.GetDecimal(aDR["sale_price"]);//售价
            rTendVipModel.limit_qty = LHDbValueTrans.GetDecimal(aDR["limit_qty"]);//可用数量
            rTendVipModel.limit_amt = LHDbValueTrans.GetDecimal(aDR["limit_amt"]);//可用金额
            rTendVipModel.real_qty = LHDbValueTrans.GetDecimal(aDR["real_qty"]);//已用数量
            rTendVipModel.real_operdate = LHDbValueTrans.GetDateTime(aDR["real_operdate"]);//最后使用时间
            rTendVipModel.comments = aDR["comments"].ToString();//备注
            rTendVipModel.com_flag = aDR["com_flag"].ToString();//标志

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
            return DBManage.LocalDal.TendVip_GetDataTable(aCardId, aListItemNo);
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
            // The single item number is wrapped in a one-element list for the list-based DAL
            // query.
            return DBManage.LocalDal.TendVip_GetDataTable(aCardId, new List<string> { aItemNo });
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
            // Any non-negative row count, including zero, counts as success.
            return DBManage.LocalDal.TendVip_UpdateRealQty(aCardId, listTendVipModel) >= 0;
        }

        /// <summary>
        /// 令指定会员卡发行单位可以按累计消费额换领赠品（调用会员积分存储过程）
        /// </summary>
        /// <param name="aBranchNo">门店编码</param>
        /// <param name="aAccNum">累计消费额</param>
        /// <returns>能否按累计消费额换领赠品</returns>
        public bool IsAccHaveVipGift(string aBranchNo, decimal aAccNum)
        {
            // 积分换购（jf_type=2）规则中有所需积分不超过当前积分的
            DataTable tVipSetDT = DBManage.LocalDal.VipSet_GetDataTableByJfType("2");
            // A null rule table means no gift is available.
            if (tVipSetDT == null) return false;
            foreach (DataRow dr in tVipSetDT.Rows)
            {
                // Returns true at the first rule whose required points do not exceed aAccNum. For
                // example, with rules of 500 and 1000 and 800 points, the 500 rule matches.
                if (LHDbValueTrans.GetDecimal(dr["vip_amt"]) <= aAccNum) return true;
            }
            return false;
        }

        /// <summary>
        /// 根据会员类型ID(M/V/L)获取代表会员类型的字符串
        /// </summary>
        /// <param name="aTypeId">会员类型ID</param>
        /// <returns>代表会员类型的字符串</returns>
        public string GetVipTypeByTypeID(string aTypeId)
        {
            // The default name is returned when the type table is null or no type_id matches.
            string rType = "一般会员";
            DataTable vipTpeDT = DBManage.LocalDal.VipType_GetDataTable();
            if (vipTpeDT == null) return rType;

            foreach (DataRow vr in vipTpeDT.Rows)
            {
                // Equals compares ordinally and case-sensitively, and the first match wins.
                if (vr["type_id"].ToString().Equals(aTypeId))
                {
                    rType = vr["type_name"].ToString();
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
            return DBManage.LocalDal.VipType_GetDataTable();
        }

        /// <summary>
        /// 测试查询数据库
        /// </summary>
        public void TestSqlite()
        {
            // Runs the type query and discards the result, so only an exception from the DAL has
            // any effect.
            DBManage.LocalDal.VipType_GetDataTable();
        }

        /// <summary>
        /// 返回会员状态的描述
        /// </summary>
        /// <param name="aStatus">会员状态</param>
        /// <returns>会员状态描述</returns>
        public string GetVipStatusString(string aStatus)
        {
            // Switch labels must be compile-time constants. Unknown statuses, null, and statuses
            // with no case here all fall to "无效".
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
