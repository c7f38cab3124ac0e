/*
 * Central static engine for promotions. It totals sale lines by whole bill, class, brand and item,
 * parses rule strings such as SUM(ALL.AMT)>=100 into compare models, and evaluates them in
 * NeedPromote. ActionItemAdd first undoes checkout discounts, then dispatches item-time rules by
 * rule_no; ActionItemDecrease undoes them; ActionCheckout runs the amount-based rules later. Lines
 * are changed only through UpdateSaleflow, UpdateSaleflowCheckout and PMERollBack, which keep
 * price (the pre-promotion unit price), sale_price, sale_money and pref_amt consistent. Shared
 * state is the static mListPlanMaster and the DicParm cached on each plan.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 促销管理类
    /// </summary>
    public static class MarketingManage
    {
        public const string CLASS_NAME = "MarketingManage";

        /// <summary>
        /// Static and shared by every caller. It stays null until assigned, so readers must check
        /// before use.
        /// </summary>
        public static List<PlanMasterInfo> mListPlanMaster;

        /// <summary>
        /// 添加促销主表Model
        /// </summary>
        /// <param name="aListMaster"></param>
        /// <param name="aPlanMasterModel"></param>
        /// <returns></returns>
        public static bool AddPlanMaster(List<PlanMasterExtend> aListMaster, PlanMasterInfo aPlanMasterModel)
        {
            PlanMasterExtend tPlanExtend = new PlanMasterExtend();
            tPlanExtend.PlanModel = aPlanMasterModel;
            tPlanExtend.mMarketingNo = aPlanMasterModel.plan_no;
            // A plan is identified by plan_no plus row_id, so a second entry with the same pair is
            // rejected and false is returned.
            if (GetPMEIndex(aListMaster, tPlanExtend) >= 0)
            {
                return false;
            }
            aListMaster.Add(tPlanExtend);
            // Keeps the list ordered by plan_no, then by row_id.
            aListMaster.Sort(GetPMECompare);
            return true;
        }


        /// <summary>
        /// 取得统计编号
        /// </summary>
        /// <param name="aListGroupModel"></param>
        /// <returns></returns>
        public static List<string> GetStatNoList(List<MarketingStatInfo> aListGroupModel)
        {
            // Codes come out in input order, and duplicates are kept.
            List<string> rListStatNo = new List<string>();
            foreach (MarketingStatInfo tStatInfo in aListGroupModel)
            {
                rListStatNo.Add(tStatInfo.mStatNo);
            }
            return rListStatNo;
        }

        /// <summary>
        /// 将String转换成相应的实体类
        /// </summary>
        /// <param name="aParamString"></param>
        /// <returns></returns>
        public static ComputeParam GenComputeParam(string aParamString)
        {
            // "ALL.AMT"/"CLS.QTY"/"BIGCLS.AMT"/"BRAND.QTY"/"ITEM.AMT" 为统计, 其它为值(数字或方案参数名)
            ComputeParam rParam = new ComputeParam();
            // A null string is treated as empty, and matching is done in upper case.
            string tParam = (aParamString ?? "").Trim().ToUpper();
            int tDot = tParam.IndexOf('.');
            // The kind is whatever follows the first dot, and a dot in the first position does not
            // count.
            string tKind = tDot > 0 ? tParam.Substring(tDot + 1) : "";
            // Anything that is not an AMT or QTY statistic becomes a VALUE, such as 100 or a
            // parameter name like QTY, which GetStatResult resolves later.
            if (tKind != "AMT" && tKind != "QTY")
            {
                rParam.mCodeNo = "VALUE";
                rParam.mSourceStr = tParam;
                return rParam;
            }
            // SUM is only a default here, because GetComputeModel overwrites it with the actual
            // function name. Example: CLS.QTY gives source CLS, type 1, quantity, and BIGCLS.AMT
            // gives type 0, amount.
            rParam.mCodeNo = "SUM";
            rParam.mSourceStr = tParam.Substring(0, tDot);
            rParam.mTypeNo = rParam.mSourceStr == "BIGCLS" ? "0" : "1";
            rParam.mIsAmt = tKind == "AMT";
            rParam.mIsQty = tKind == "QTY";
            return rParam;
        }


        /*===============================事件============*/

        /// <summary>
        /// [商品]添加时事件
        /// </summary>
        /// <param name="aModelAll"></param>
        /// <param name="aListCls"></param>
        /// <param name="aListBrand"></param>
        /// <param name="aModelItem"></param>
        /// <param name="aSaleFlow"></param>
        /// <param name="aModelPlanMaster"></param>
        /// <returns></returns>
        public static bool ActionItemAdd(List<SaleFlowInfo> aListSaleFlow, MarketingStatInfo aAllStatInfo, List<MarketingStatInfo> aListClsStatInfo, List<MarketingStatInfo> aListBrandStatInfo, MarketingStatInfo aItemStatInfo, SaleFlowInfo aCurSaleFlow, PlanMasterInfo aPlanMaster)
        {
            // 商品变动后结账促销作废, 结账前(ActionCheckout)重新计算
            foreach (SaleFlowInfo tSaleFlow in aListSaleFlow)
            {
                // Only lines with TotPlan entries are rolled back, and only UpdateSaleflowCheckout
                // sets TotPlan, so item-time prices survive this step.
                if (tSaleFlow.TotPlan != null && tSaleFlow.TotPlan.Count > 0)
                {
                    PMERollBack(aAllStatInfo, aListClsStatInfo, aListBrandStatInfo, aItemStatInfo, tSaleFlow);
                }
            }
            // The list is created lazily on first use.
            if (mListPlanMaster == null)
            {
                mListPlanMaster = new List<PlanMasterInfo>();
            }
            // Each plan is registered once, so MarketingActionTJZH can find it by plan_no and
            // row_id.
            if (!mListPlanMaster.Exists(p => p.plan_no == aPlanMaster.plan_no && p.row_id == aPlanMaster.row_id))
            {
                mListPlanMaster.Add(aPlanMaster);
            }

            // Checkout rules and unknown rule numbers fall to default and return true with no
            // change.
            switch (aPlanMaster.rule_no)
            {
                case "SDTJ":
                    return new MarketingActionSDTJ().ActionItemAdd(aListSaleFlow, aCurSaleFlow, aPlanMaster);
                case "MMXJ":
                    return new MarketingActionMMXJ().ActionItemAdd(aListSaleFlow, aCurSaleFlow, aPlanMaster);
                case "ZJZK":
                    return new MarketingActionZJZK().Action(aListSaleFlow, aCurSaleFlow, aPlanMaster);
                case "ZJTJ":
                    return new MarketingActionZJTJ().ActionItemAdd(aListSaleFlow, aAllStatInfo, aListClsStatInfo, aListBrandStatInfo, aItemStatInfo, aCurSaleFlow, aPlanMaster);
                case "OSTJ":
                    return new MarkertingActionOSTJ().ActionItemAdd(aListSaleFlow, aAllStatInfo, aListClsStatInfo, aListBrandStatInfo, aItemStatInfo, aCurSaleFlow, aPlanMaster);
                case "TJZH":
                    // 组合只在参加的商品中挑选
                    List<SaleFlowInfo> tListPlanSaleFlow = GetPlanSaleFlowList(aListSaleFlow, aPlanMaster);
                    // MarketingActionTJZH takes a DataTable, so the plan's details are filtered to
                    // this row_id and copied into a new table.
                    DataTable tDtDetail = new MarketingBLL(SaleBillBLL.mCurSaleBillInfo).GetPlanDetailAllDataTable(aPlanMaster.plan_no);
                    tDtDetail.DefaultView.RowFilter = "row_id = " + aPlanMaster.row_id;
                    return new MarketingActionTJZH().ExecResult(tListPlanSaleFlow, tDtDetail.DefaultView.ToTable());
                default:
                    return true;
            }
        }


        /// <summary>
        /// 商品退货
        /// </summary>
        /// <param name="aModelAll"></param>
        /// <param name="aListCls"></param>
        /// <param name="aListBrand"></param>
        /// <param name="aModelItem"></param>
        /// <param name="aSaleFlow"></param>
        /// <returns></returns>
        public static bool ActionItemDecrease(List<SaleFlowInfo> listSaleFlow, MarketingStatInfo allModel, List<MarketingStatInfo> listCls, List<MarketingStatInfo> listBrand, MarketingStatInfo itemModel, SaleFlowInfo curSale)
        {
            // 退掉的行所在的方案先撤消, 之后由ActionItemAdd按剩余数量重算
            if (curSale.CurPlan != null)
            {
                // For ZJTJ and OSTJ every line of the plan is undone. For other rules only the
                // returned line is rolled back, below.
                switch (curSale.CurPlan.PlanModel.rule_no)
                {
                    case "ZJTJ":
                        new MarketingActionZJTJ().ActionItemDecrease(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale);
                        break;
                    case "OSTJ":
                        new MarkertingActionOSTJ().ActionItemDecrease(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale);
                        break;
                }
            }
            // The result is PMERollBack's, which is always true.
            return PMERollBack(allModel, listCls, listBrand, itemModel, curSale);
        }

        /// <summary>
        /// 结账完后
        /// </summary>
        /// <param name="aModelAll"></param>
        /// <param name="aListCls"></param>
        /// <param name="aListBrand"></param>
        /// <param name="aModelItem"></param>
        /// <param name="aSaleFlow"></param>
        /// <param name="aModelPlanMaster"></param>
        /// <returns></returns>
        public static bool ActionCheckout(List<SaleFlowInfo> listSaleFlow, MarketingStatInfo allModel, List<MarketingStatInfo> listCls, List<MarketingStatInfo> listBrand, MarketingStatInfo itemModel, PlanMasterInfo planModel)
        {
            // Only the amount-based rules run at checkout, and any other rule_no returns true with
            // no change.
            switch (planModel.rule_no)
            {
                case "MMJS":
                    return new MarketingActionMMJS().Action(listSaleFlow, allModel, listCls, listBrand, itemModel, planModel);
                case "MMJZS":
                    return new MarketingActionMMJZS().Action(listSaleFlow, planModel);
                case "MMZK":
                    return new MarketingActionMMZK().Action(listSaleFlow, planModel);
                default:
                    return true;
            }
        }


        /// <summary>
        /// 找出符合分组,没有则返回NUL
        /// </summary>
        /// <param name="aListStat"></param>
        /// <param name="aGroupNo"></param>
        /// <returns></returns>
        private static MarketingStatInfo GetMarketingStatInfo(List<MarketingStatInfo> aListStat, string aGroupNo)
        {
            // A null list gives null, which GetStatResult turns into 0.
            if (aListStat == null)
            {
                return null;
            }
            return aListStat.Find(t => t.mStatNo == aGroupNo);
        }

        /// <summary>
        /// 日销售商品统计最大分组统计[取订分类或,注意提取]
        /// </summary>
        /// <param name="aListSaleFlow">日销售列表</param>
        /// <param name="aIsSourceMoney">是否按金额或数量统计</param>
        /// <param name="aIsConSpec">是否统计特例商品</param>
        public static MarketingStatInfo GetAllStatInfo(List<SaleFlowInfo> aListSaleFlow, bool aIsSourceMoney, bool aIsConSpec)
        {
            // A single key, ALL, collapses every counted line into one entry. An empty list gives
            // a zero entry, so callers never get null.
            List<MarketingStatInfo> tListStat = GetStatInfoList(aListSaleFlow, aIsSourceMoney, aIsConSpec, t => new string[] { "ALL" });
            return tListStat.Count > 0 ? tListStat[0] : new MarketingStatInfo { mStatNo = "ALL" };
        }

        /// <summary>
        /// 日销售商品统计品牌统计,取订分类或,注意提
        /// </summary>
        /// <param name="aListSaleFlow">日销售列表</param>
        /// <param name="aIsSourceMoney">是否按金额或数量统计</param>
        /// <param name="aIsConSpec">是否统计特例商品</param>
        /// <returns>List,注意为 1=必须参加,2=可以参加,取0时表示没有商品为表参加</returns>
        public static List<MarketingStatInfo> GetBrandStatInfoList(List<SaleFlowInfo> aListSaleFlow, bool aIsSourceMoney, bool aIsConSpec)
        {
            // Lines with no brand are grouped under an empty string.
            return GetStatInfoList(aListSaleFlow, aIsSourceMoney, aIsConSpec, t => new string[] { t.item_brand ?? "" });
        }

        /// <summary>
        ///  日销售商品统计分类统计,取订分类或,注意提取
        /// </summary>
        /// <param name="aListSaleFlow">日销售列表</param>
        /// <param name="aIsSourceMoney">是否按金额或数量统计</param>
        /// <param name="aIsConSpec">是否统计特例商品</param>
        /// <returns>List,注意为 1=必须参加,2=可以参加,取0时表示没有商品为表参加</returns>
        public static List<MarketingStatInfo> GetClsStatInfoList(List<SaleFlowInfo> aListSaleFlow, bool aIsSourceMoney, bool aIsConSpec)
        {
            // 分类和其大分类(前两位)都统计
            return GetStatInfoList(aListSaleFlow, aIsSourceMoney, aIsConSpec, t => GetClsNoArray(t.item_clsno));
        }

        /// <summary>
        ///  日销售商品统计商品统计
        /// </summary>
        /// <param name="aListSaleFlow">日销售列表</param>
        /// <param name="aIsSourceMoney">是否按金额或数量统计</param>
        /// <param name="aIsConSpec">是否统计特例商品</param>
        /// <returns>List,注意为 1=必须参加,2=可以参加,取0时表示没有商品为表参加</returns>
        public static List<MarketingStatInfo> GetItemStatInfoList(List<SaleFlowInfo> aListSaleFlow, bool aIsSourceMoney, bool aIsConSpec)
        {
            // Lines with no item number are grouped under an empty string.
            return GetStatInfoList(aListSaleFlow, aIsSourceMoney, aIsConSpec, t => new string[] { t.item_no ?? "" });
        }

        /// <summary>
        /// 获取特定商品统计在List中查找
        /// </summary>
        /// <param name="aListSaleFlow">日销售列表</param>
        /// <param name="aItemNo">商品编号</param>
        /// <param name="aIsSourceMoney">是否按金额或数量统计</param>
        /// <param name="aIsConSpec">是否统计特例商品</param>
        /// <returns>List,注意为 1=必须参加,2=可以参加,取0时表示没有商品为表参加</returns>
        public static MarketingStatInfo GetItemStatInfo(List<SaleFlowInfo> aListSaleFlow, string aItemNo, bool aIsSourceMoney, bool aIsConSpec)
        {
            MarketingStatInfo rStatInfo = GetMarketingStatInfo(GetItemStatInfoList(aListSaleFlow, aIsSourceMoney, aIsConSpec), aItemNo);
            // An item not present gives a zero entry under its own number, so callers can read
            // mTotalQty without a null check.
            return rStatInfo ?? new MarketingStatInfo { mStatNo = aItemNo };
        }

        /// <summary>
        /// 取得计算字符串
        /// </summary>
        /// <param name="aPlanMaster"></param>
        /// <returns></returns>
        public static string GetRuleValue(PlanMasterInfo aPlanMaster)
        {
            // DicParm is built only once and cached on the plan object, so a later change to
            // rule_result is not seen while DicParm is set.
            if (aPlanMaster.DicParm == null)
            {
                // 方案参数来自规则结果: "MONEY=10;RATE=90"
                aPlanMaster.DicParm = new Dictionary<string, string>();
                foreach (string tItem in GetArrayFromString(aPlanMaster.rule_result))
                {
                    // Pieces without exactly one = are dropped. Keys are upper-cased, and a
                    // repeated key keeps its last value. Example: money=10; rate=90 gives MONEY to
                    // 10 and RATE to 90.
                    string[] tPair = tItem.Split('=');
                    if (tPair.Length == 2)
                    {
                        aPlanMaster.DicParm[tPair[0].Trim().ToUpper()] = tPair[1].Trim();
                    }
                }
            }
            // The condition comes back trimmed and upper-cased, and null becomes empty.
            return (aPlanMaster.rule_condition ?? "").Trim().ToUpper();
        }

        /// <summary>
        /// 转换成促销条件计算模型
        /// </summary>
        /// <param name="aRuleCondition"></param>
        /// <returns></returns>
        public static List<ComputeModel> GetComputeModelList(string aRuleCondition)
        {
            List<ComputeModel> rListModel = new List<ComputeModel>();
            // Conditions are separated by ; , or &, and each becomes one model.
            foreach (string tParam in GetArrayFromString(aRuleCondition))
            {
                rListModel.Add(GetComputeModel(tParam));
            }
            return rListModel;
        }

        /// <summary>
        /// 转换成促销条件计算模型
        /// </summary>
        /// <param name="aParam"></param>
        /// <returns></returns>
        public static ComputeModel GetComputeModel(string aParam)
        {
            // 形如 SUM(ALL.AMT)>=100, AVG(ITEM.AMT)<10, SUM(CLS.QTY)>=[QTY]
            ComputeModel rModel = new ComputeModel();
            string tParam = aParam.Trim().ToUpper();
            // Two-character symbols are tried first, so >= is not read as >.
            foreach (string tSymbol in new string[] { ">=", "<=", "<>", ">", "<", "=" })
            {
                int tPos = tParam.IndexOf(tSymbol);
                // A symbol in the first position is ignored. With no symbol at all, mParm1 stays
                // null and NeedPromote skips the model.
                if (tPos > 0)
                {
                    rModel.mCompareSymbol = tSymbol;
                    string tLeft = tParam.Substring(0, tPos).Trim();
                    int tBracket = tLeft.IndexOf('(');
                    // Without a bracket, the left side is read as a plain value rather than a
                    // statistic.
                    rModel.mComputeName = tBracket > 0 ? tLeft.Substring(0, tBracket).Trim() : "VALUE";
                    rModel.mParm1 = GenComputeParam(tBracket > 0 ? tLeft.Substring(tBracket + 1).TrimEnd(')') : tLeft);
                    if (rModel.mParm1.mCodeNo != "VALUE")
                    {
                        // A statistic takes the function name, SUM or AVG, as its code.
                        rModel.mParm1.mCodeNo = rModel.mComputeName;
                    }
                    // Brackets are stripped, so [QTY] becomes the parameter name QTY. Example:
                    // SUM(CLS.QTY)>=[QTY] gives symbol >=, a SUM over CLS quantities, and VALUE
                    // QTY.
                    rModel.mParm2 = GenComputeParam(tParam.Substring(tPos + tSymbol.Length).Trim('[', ']', ' '));
                    break;
                }
            }
            return rModel;
        }

        /// <summary>
        /// 取得促销统计结果[计算结过]
        /// </summary>
        /// <param name="aModelAll"></param>
        /// <param name="aListCls"></param>
        /// <param name="aListBrand"></param>
        /// <param name="aModelItem"></param>
        /// <param name="aSaleFlow"></param>
        /// <param name="aParmString"></param>
        /// <returns></returns>
        public static decimal GetStatResult(ComputeParam aModelParm, Dictionary<string, string> aDicPram, MarketingStatInfo aAllGroupInfo, List<MarketingStatInfo> aListClsGroupInfo, List<MarketingStatInfo> aListBrandGroupInfo, MarketingStatInfo aItemGroupInfo, SaleFlowInfo aSaleFlow)
        {
            decimal rValue;
            // A value is first looked up as a plan parameter and otherwise parsed as a literal,
            // and an unparseable value gives 0. Example: QTY with parameter QTY=3 gives 3, while
            // 100 gives 100.
            if (aModelParm.mCodeNo == "VALUE")
            {
                string tValue;
                if (aDicPram == null || !aDicPram.TryGetValue(aModelParm.mSourceStr, out tValue))
                {
                    tValue = aModelParm.mSourceStr;
                }
                decimal.TryParse(tValue, out rValue);
                return rValue;
            }

            MarketingStatInfo tStatInfo = null;
            switch (aModelParm.mSourceStr)
            {
                case "ALL":
                    tStatInfo = aAllGroupInfo;
                    break;
                case "CLS":
                case "BIGCLS":
                    // CLS and BIGCLS use the class of the line passed in, and with no line they
                    // use an empty code.
                    string[] tArrayCls = GetClsNoArray(aSaleFlow == null ? "" : aSaleFlow.item_clsno);
                    // BIGCLS (type 0) takes the last element, which is the two-character prefix
                    // when the class is longer; CLS takes the full code.
                    tStatInfo = GetMarketingStatInfo(aListClsGroupInfo, aModelParm.mTypeNo == "0" ? tArrayCls[tArrayCls.Length - 1] : tArrayCls[0]);
                    break;
                case "BRAND":
                    tStatInfo = GetMarketingStatInfo(aListBrandGroupInfo, aSaleFlow == null ? "" : aSaleFlow.item_brand);
                    break;
                case "ITEM":
                    tStatInfo = aItemGroupInfo;
                    break;
            }
            // A source with no matching totals counts as 0.
            if (tStatInfo == null)
            {
                return 0;
            }
            rValue = aModelParm.mIsAmt ? tStatInfo.mTotalMoney : tStatInfo.mTotalQty;
            // AVG ignores AMT or QTY and gives money per unit, and 0 when the quantity is 0.
            // Example: 90 over 3 units gives 30.
            if (aModelParm.mCodeNo == "AVG")
            {
                rValue = MathCompute("/", tStatInfo.mTotalMoney, tStatInfo.mTotalQty);
            }
            return rValue;
        }

        /// <summary>
        /// 数据运算
        /// </summary>
        /// <param name="Operator"></param>
        /// <param name="parmA"></param>
        /// <param name="parmB"></param>
        /// <returns></returns>
        public static decimal MathCompute(string Operator, decimal parmA, decimal parmB)
        {
            switch (Operator)
            {
                case "+":
                    return parmA + parmB;
                case "-":
                    return parmA - parmB;
                case "*":
                    return parmA * parmB;
                case "/":
                    // Division by zero gives 0 rather than throwing, and an unknown operator also
                    // gives 0.
                    return parmB == 0 ? 0 : parmA / parmB;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 商品是否要参加促销活动
        /// </summary>
        /// <param name="aAllStatInfo"></param>
        /// <param name="aListClsStatInfo"></param>
        /// <param name="aListBrandStatInfo"></param>
        /// <param name="aItemStatInfo"></param>
        /// <param name="aSaleFlow"></param>
        /// <param name="aRuleCondition"></param>
        /// <param name="aDicPram"></param>
        /// <returns></returns>
        public static bool NeedPromote(MarketingStatInfo aAllStatInfo, List<MarketingStatInfo> aListClsStatInfo, List<MarketingStatInfo> aListBrandStatInfo, MarketingStatInfo aItemStatInfo, SaleFlowInfo aSaleFlow, string aRuleCondition, Dictionary<string, string> aDicPram)
        {
            // 条件之间为"并且", 无条件时参加
            foreach (ComputeModel tModel in GetComputeModelList(aRuleCondition))
            {
                // Models whose text had no comparison symbol are skipped.
                if (tModel.mParm1 == null)
                {
                    continue;
                }
                decimal tValue1 = GetStatResult(tModel.mParm1, aDicPram, aAllStatInfo, aListClsStatInfo, aListBrandStatInfo, aItemStatInfo, aSaleFlow);
                decimal tValue2 = GetStatResult(tModel.mParm2, aDicPram, aAllStatInfo, aListClsStatInfo, aListBrandStatInfo, aItemStatInfo, aSaleFlow);
                bool tIsOk;
                switch (tModel.mCompareSymbol)
                {
                    case ">=": tIsOk = tValue1 >= tValue2; break;
                    case "<=": tIsOk = tValue1 <= tValue2; break;
                    case "<>": tIsOk = tValue1 != tValue2; break;
                    case ">": tIsOk = tValue1 > tValue2; break;
                    case "<": tIsOk = tValue1 < tValue2; break;
                    // Default covers =.
                    default: tIsOk = tValue1 == tValue2; break;
                }
                // All conditions must hold, and the first failure stops. Example:
                // SUM(ALL.QTY)>=3&SUM(ALL.AMT)>=100 with 4 units worth 80 returns false. An empty
                // condition returns true.
                if (!tIsOk)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 根据促销主表主键获取数据PlanMasterExtendInfo列表中的Index
        /// </summary>
        /// <param name="aListMaster"></param>
        /// <param name="aPlanModel"></param>
        /// <returns></returns>
        public static int GetPMEIndex(List<PlanMasterExtend> aListMaster, PlanMasterExtend aPlanModel)
        {
            // Gives -1 when no entry matches on plan_no and row_id.
            return aListMaster.FindIndex(t => GetPMECompare(t, aPlanModel) == 0);
        }

        /// <summary>
        /// 根据主键排序大小
        /// </summary>
        /// <param name="aModelA"></param>
        /// <param name="aModelB"></param>
        /// <returns></returns>
        private static int GetPMECompare(PlanMasterExtend aModelA, PlanMasterExtend aModelB)
        {
            // Ordinal comparison of plan_no, then row_id. Both entries need a PlanModel.
            int rResult = string.Compare(aModelA.PlanModel.plan_no, aModelB.PlanModel.plan_no, StringComparison.Ordinal);
            return rResult != 0 ? rResult : aModelA.PlanModel.row_id.CompareTo(aModelB.PlanModel.row_id);
        }

        /// <summary>
        /// 根据ID号判断是哪一种促销类型,退货Log,积分更新退货
        /// </summary>
        /// <param name="aCurSaleFlow"></param>
        /// <returns></returns>
        public static bool PMERollBack(MarketingStatInfo aAllStatInfo, List<MarketingStatInfo> aListClsStatInfo, List<MarketingStatInfo> aListBrandStatInfo, MarketingStatInfo aItemStatInfo, SaleFlowInfo aCurSaleFlow)
        {
            // 恢复促销前单价(price); 统计按促销前金额, 不用改
            if (string.IsNullOrEmpty(aCurSaleFlow.plan_no))
            {
                // A line with no plan is left untouched.
                return true;
            }
            // The base price is read before plan_no is cleared. Otherwise GetBasePrice would take
            // the promotional sale_price as the new base.
            aCurSaleFlow.sale_price = GetBasePrice(aCurSaleFlow);
            aCurSaleFlow.sale_money = Math.Round(aCurSaleFlow.price * aCurSaleFlow.sale_qnty, 2);
            aCurSaleFlow.pref_amt = 0;
            // Clearing plan_no makes the line eligible again in GetPlanSaleFlowList.
            aCurSaleFlow.plan_no = "";
            aCurSaleFlow.CurPlan = null;
            aCurSaleFlow.TotPlan = null;
            return true;
        }

        /// <summary>
        /// 更新SaleFlowInfo中的附加信息plan_discount_flag 与discount
        /// </summary>
        /// <param name="aPlanMaster"></param>
        /// <param name="aSaleFlow"></param>
        /// <param name="aPromotionPrice"></param>
        public static void UpdateSaleflow(PlanMasterInfo aPlanMaster, SaleFlowInfo aSaleFlow, decimal aPromotionPrice)
        {
            // This is read before plan_no is set, so a line with no plan saves its current
            // sale_price as price here.
            decimal tBasePrice = GetBasePrice(aSaleFlow);
            aSaleFlow.plan_no = aPlanMaster.plan_no;
            // Only CurPlan is set and TotPlan is left alone, so ActionItemAdd's checkout rollback
            // does not touch these lines.
            aSaleFlow.CurPlan = new PlanMasterExtend { PlanModel = aPlanMaster, mMarketingNo = aPlanMaster.plan_no, mMarketingPrice = aPromotionPrice };
            aSaleFlow.sale_price = aPromotionPrice;
            aSaleFlow.sale_money = Math.Round(aPromotionPrice * aSaleFlow.sale_qnty, 2);
            // Example: base 10, quantity 2 and promotion price 7.5 give sale_money 15 and pref_amt
            // 5.
            aSaleFlow.pref_amt = Math.Round(tBasePrice * aSaleFlow.sale_qnty, 2) - aSaleFlow.sale_money;
        }

        /// <summary>
        /// 更新SaleFlowInfo中的附加信息plan_discount_flag 与discount
        /// </summary>
        /// <param name="aPlanMaster"></param>
        /// <param name="aSaleFlow"></param>
        /// <param name="aPromotionMoney"></param>
        public static void UpdateSaleflowCheckout(PlanMasterInfo aPlanMaster, SaleFlowInfo aSaleFlow, decimal aPromotionMoney)
        {
            // Works from a discount amount instead of a price, and derives the unit price
            // afterwards.
            decimal tBaseMoney = Math.Round(GetBasePrice(aSaleFlow) * aSaleFlow.sale_qnty, 2);
            aSaleFlow.plan_no = aPlanMaster.plan_no;
            aSaleFlow.pref_amt = aPromotionMoney;
            aSaleFlow.sale_money = tBaseMoney - aPromotionMoney;
            // With quantity 0 the price falls back to the base price. Example: base money 99.99
            // for 3 units with 10 off gives sale_money 89.99 and sale_price 29.9967.
            aSaleFlow.sale_price = aSaleFlow.sale_qnty == 0 ? aSaleFlow.price : Math.Round(aSaleFlow.sale_money / aSaleFlow.sale_qnty, 4);
            aSaleFlow.CurPlan = new PlanMasterExtend { PlanModel = aPlanMaster, mMarketingNo = aPlanMaster.plan_no, mMarketingPrice = aSaleFlow.sale_price };
            // TotPlan marks the line as carrying a checkout discount, which the next ActionItemAdd
            // rolls back. AddPlanMaster skips a plan already listed.
            if (aSaleFlow.TotPlan == null)
            {
                aSaleFlow.TotPlan = new List<PlanMasterExtend>();
            }
            AddPlanMaster(aSaleFlow.TotPlan, aPlanMaster);
        }

        /// <summary>
        /// 由字址串转换成数组
        /// </summary>
        /// <param name="aString"></param>
        /// <returns></returns>
        public static string[] GetArrayFromString(string aString)
        {
            // Null gives an empty array, and empty pieces are dropped.
            return (aString ?? "").Split(new char[] { ';', ',', '&' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 取方案参数(规则结果中的数值), 没有时为0
        /// </summary>
        /// <param name="aPlanMaster"></param>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public static decimal GetParmValue(PlanMasterInfo aPlanMaster, string aKey)
        {
            string tValue;
            decimal rValue = 0;
            // Called for its side effect of filling DicParm. A missing key or a value that is not
            // a number gives 0, and keys must be upper case.
            GetRuleValue(aPlanMaster);
            if (aPlanMaster.DicParm.TryGetValue(aKey, out tValue))
            {
                decimal.TryParse(tValue, out rValue);
            }
            return rValue;
        }

        /// <summary>
        /// 取方案本行的明细(参加范围/组合商品)
        /// </summary>
        /// <param name="aPlanMaster"></param>
        /// <returns></returns>
        public static DataRow[] GetPlanDetail(PlanMasterInfo aPlanMaster)
        {
            // Loads every detail of the plan for the current bill each time it is called, then
            // keeps only this row_id's rows.
            DataTable tDT = new MarketingBLL(SaleBillBLL.mCurSaleBillInfo).GetPlanDetailAllDataTable(aPlanMaster.plan_no);
            return tDT.Select("row_id = " + aPlanMaster.row_id);
        }

        /// <summary>
        /// 参加方案的销售行: 先撤消本方案原有结果, 再取未参加其它方案、在方案范围内的行
        /// </summary>
        /// <param name="aListSaleFlow"></param>
        /// <param name="aPlanMaster"></param>
        /// <returns></returns>
        public static List<SaleFlowInfo> GetPlanSaleFlowList(List<SaleFlowInfo> aListSaleFlow, PlanMasterInfo aPlanMaster)
        {
            List<SaleFlowInfo> rListSaleFlow = new List<SaleFlowInfo>();
            // A whole-store plan ("1") has no detail filter, so every eligible line is taken.
            DataRow[] tArrayDetail = aPlanMaster.plu_flag == "1" ? null : GetPlanDetail(aPlanMaster);
            // The wrapper exists only so GetPMECompare can compare against this plan.
            PlanMasterExtend tPlanExtend = new PlanMasterExtend { PlanModel = aPlanMaster };
            foreach (SaleFlowInfo tSaleFlow in aListSaleFlow)
            {
                // 恢复/取回的单只有plan_no, 没有CurPlan
                if (tSaleFlow.plan_no == aPlanMaster.plan_no && (tSaleFlow.CurPlan == null || GetPMECompare(tSaleFlow.CurPlan, tPlanExtend) == 0))
                {
                    // This plan's own earlier result is undone so it can be recomputed from base
                    // prices. Lines of other plans keep theirs. The rollback stands even if the
                    // caller later applies nothing.
                    PMERollBack(null, null, null, null, tSaleFlow);
                }
                // Excluded are lines with zero or negative quantity, lines with a changed price,
                // lines still held by any plan, and special items unless the config allows them.
                if (tSaleFlow.sale_qnty <= 0 || tSaleFlow.change_price == "1" || !string.IsNullOrEmpty(tSaleFlow.plan_no)
                    || (!MarketingConfig.pos_cx_ma_sepcitem && tSaleFlow.spec_flag == "1"))
                {
                    continue;
                }
                // A line is in scope when any one detail row matches it.
                if (tArrayDetail == null || Array.Exists(tArrayDetail, d => IsDetailOfSaleFlow(d, tSaleFlow)))
                {
                    rListSaleFlow.Add(tSaleFlow);
                }
            }
            return rListSaleFlow;
        }

        /// <summary>
        /// 明细行是否包含该销售行: I-商品, C-分类(含下级), B-品牌
        /// </summary>
        public static bool IsDetailOfSaleFlow(DataRow aDetail, SaleFlowInfo aSaleFlow)
        {
            // C matches a class prefix, so 01 covers 0103. B needs the exact brand, and any other
            // type is compared with the item number.
            string tPluNo = aDetail["plu_no"].ToString();
            switch (aDetail["plu_type"].ToString())
            {
                case "C":
                    return (aSaleFlow.item_clsno ?? "").StartsWith(tPluNo);
                case "B":
                    return aSaleFlow.item_brand == tPluNo;
                default:
                    return aSaleFlow.item_no == tPluNo;
            }
        }

        /// <summary>
        /// 把促销金额按金额比例分摊到参加的行
        /// </summary>
        public static void ShareMoney(PlanMasterInfo aPlanMaster, List<SaleFlowInfo> aListSaleFlow, decimal aPromotionMoney)
        {
            // Shares are based on each line's rounded base money, not its current sale money.
            decimal tTotalMoney = 0;
            foreach (SaleFlowInfo tSaleFlow in aListSaleFlow)
            {
                tTotalMoney += Math.Round(GetBasePrice(tSaleFlow) * tSaleFlow.sale_qnty, 2);
            }
            // The discount never exceeds the total.
            aPromotionMoney = Math.Min(aPromotionMoney, tTotalMoney);
            decimal tLeftMoney = aPromotionMoney;
            for (int i = 0; i < aListSaleFlow.Count; i++)
            {
                decimal tMoney = tLeftMoney;
                // Every line except the last gets its rounded proportional share, and the last
                // takes the remainder so the parts add up exactly. Example: 10 off lines of 33.33,
                // 33.33 and 33.34 gives 3.33, 3.33 and 3.34.
                if (i < aListSaleFlow.Count - 1)
                {
                    tMoney = Math.Round(aPromotionMoney * Math.Round(GetBasePrice(aListSaleFlow[i]) * aListSaleFlow[i].sale_qnty, 2) / tTotalMoney, 2);
                }
                tLeftMoney -= tMoney;
                UpdateSaleflowCheckout(aPlanMaster, aListSaleFlow[i], tMoney);
            }
        }

        /// <summary>
        /// 促销前单价: 未参加促销的行即为当前售价
        /// </summary>
        private static decimal GetBasePrice(SaleFlowInfo aSaleFlow)
        {
            // A line with no plan has its current sale_price copied into price. A line with a plan
            // but no saved price, such as a restored bill, gets it rebuilt from its money.
            // Example: sale_money 45, pref_amt 5 and quantity 2 give price 25.
            if (string.IsNullOrEmpty(aSaleFlow.plan_no))
            {
                aSaleFlow.price = aSaleFlow.sale_price;
            }
            else if (aSaleFlow.price == 0 && aSaleFlow.sale_qnty != 0)
            {
                // 恢复/取回的单没有保存促销前单价
                aSaleFlow.price = Math.Round((aSaleFlow.sale_money + aSaleFlow.pref_amt) / aSaleFlow.sale_qnty, 4);
            }
            return aSaleFlow.price;
        }

        /// <summary>
        /// 分类编号与其大分类(前两位)
        /// </summary>
        private static string[] GetClsNoArray(string aClsNo)
        {
            aClsNo = aClsNo ?? "";
            // Example: 010203 gives 010203 and 01, while 01 or a shorter code gives only itself,
            // and null gives an empty code.
            return aClsNo.Length > 2 ? new string[] { aClsNo, aClsNo.Substring(0, 2) } : new string[] { aClsNo };
        }

        /// <summary>
        /// 按分组统计金额与数量(金额按促销前单价或原价)
        /// </summary>
        private static List<MarketingStatInfo> GetStatInfoList(List<SaleFlowInfo> aListSaleFlow, bool aIsSourceMoney, bool aIsConSpec, Func<SaleFlowInfo, string[]> aGetStatNo)
        {
            List<MarketingStatInfo> rListStat = new List<MarketingStatInfo>();
            foreach (SaleFlowInfo tSaleFlow in aListSaleFlow)
            {
                // Special items are skipped unless aIsConSpec is true.
                if (!aIsConSpec && tSaleFlow.spec_flag == "1")
                {
                    continue;
                }
                // Money is source_price or the base price times quantity, left unrounded.
                decimal tMoney = (aIsSourceMoney ? tSaleFlow.source_price : GetBasePrice(tSaleFlow)) * tSaleFlow.sale_qnty;
                // One line can count in several groups, such as a class and its big class, and
                // groups appear in the order first seen.
                foreach (string tStatNo in aGetStatNo(tSaleFlow))
                {
                    MarketingStatInfo tStatInfo = GetMarketingStatInfo(rListStat, tStatNo);
                    if (tStatInfo == null)
                    {
                        tStatInfo = new MarketingStatInfo { mStatNo = tStatNo };
                        rListStat.Add(tStatInfo);
                    }
                    tStatInfo.mTotalMoney += tMoney;
                    tStatInfo.mTotalQty += tSaleFlow.sale_qnty;
                }
            }
            return rListStat;
        }
    }
}
