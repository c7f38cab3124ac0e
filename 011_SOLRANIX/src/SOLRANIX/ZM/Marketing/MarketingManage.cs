using System.Collections.Generic;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Data.Api;
using SOLRANIX.ZM.Data.Util;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 促销管理类
    /// </summary>
    public static class MarketingManage
    {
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
            // Always returns true. Neither aListMaster nor aPlanMasterModel is read or modified.
            return true;
        }


        /// <summary>
        /// 取得统计编号
        /// </summary>
        /// <param name="aListGroupModel"></param>
        /// <returns></returns>
        public static List<string> GetStatNoList(List<MarketingStatInfo> aListGroupModel)
        {
            // Returns null, not an empty list, for any input.
            return null;
        }

        /// <summary>
        /// 将String转换成相应的实体类
        /// </summary>
        /// <param name="aParamString"></param>
        /// <returns></returns>
        public static ComputeParam GenComputeParam(string aParamString)
        {
            // Returns null for every string, empty or null included, so callers must check the
            // result before reading its fields.
            return null;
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
            // Always returns true. The stats and the current line keep the values the caller
            // passed in.
            return true;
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
            // Always returns true. Note that the parameter names differ from those in the XML doc
            // above. The stats are not adjusted.
            return true;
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
        public static bool ActionCheckout(List<SaleFlowInfo> listSaleFlow, MarketingStatInfo allModel, List<MarketingStatInfo> listCls, List<MarketingStatInfo> listBrand, MarketingStatInfo listItem, PlanMasterInfo planModel)
        {
            // Always returns true. No discount is written back to the sale lines.
            return true;
        }


        /// <summary>
        /// 找出符合分组,没有则返回NUL
        /// </summary>
        /// <param name="aListStat"></param>
        /// <param name="aGroupNo"></param>
        /// <returns></returns>
        private static MarketingStatInfo GetMarketingStatInfo(List<MarketingStatInfo> aListStat, string aGroupNo)
        {
            // Returns null for every group number, which matches the documented "none found"
            // result.
            return null;
        }

        /// <summary>
        /// 日销售商品统计最大分组统计[取订分类或,注意提取]
        /// </summary>
        /// <param name="aListSaleFlow">日销售列表</param>
        /// <param name="aIsSourceMoney">是否按金额或数量统计</param>
        /// <param name="aIsConSpec">是否统计特例商品</param>
        public static MarketingStatInfo GetAllStatInfo(List<SaleFlowInfo> aListSaleFlow, bool aIsSourceMoney, bool aIsConSpec)
        {
            // Returns null whatever the money/quantity flag and the special-item flag are set to.
            return null;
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
            // Returns null rather than a list. The 1/2/0 meaning in the doc comment never applies
            // because no entries come back.
            return null;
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
            // Returns null for any input, so callers must check it before use.
            return null;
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
            // Returns null, not an empty list.
            return null;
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
            // Returns null for every item number, including one present in the list.
            return null;
        }

        /// <summary>
        /// 取得计算字符串
        /// </summary>
        /// <param name="aPlanMaster"></param>
        /// <returns></returns>
        public static string GetRuleValue(PlanMasterInfo aPlanMaster)
        {
            // Returns null, not an empty string. String operations on the result need a null
            // check.
            return null;
        }

        /// <summary>
        /// 转换成促销条件计算模型
        /// </summary>
        /// <param name="aRuleCondition"></param>
        /// <returns></returns>
        public static List<ComputeModel> GetComputeModelList(string aRuleCondition)
        {
            // Returns null for any condition string, empty included.
            return null;
        }

        /// <summary>
        /// 转换成促销条件计算模型
        /// </summary>
        /// <param name="aParam"></param>
        /// <returns></returns>
        public static ComputeModel GetComputeModel(string aParam)
        {
            // Returns null for any parameter string.
            return null;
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
            // Always returns 0m. Comparisons against the result see zero money and zero quantity.
            return default(decimal);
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
            // Always returns 0m whatever the operator. An unknown operator or a zero divisor gives
            // that same zero.
            return default(decimal);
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
            // Always returns true, so every sale line counts as qualifying regardless of the rule
            // string or parameters.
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
            // Always returns 0, the index of the first entry. An empty list or a missing plan
            // yields that same 0.
            return 0;
        }

        /// <summary>
        /// 根据主键排序大小
        /// </summary>
        /// <param name="aModelA"></param>
        /// <param name="aModelB"></param>
        /// <returns></returns>
        private static int GetPMECompare(PlanMasterExtend aModelA, PlanMasterExtend aModelB)
        {
            // Always returns 0, so any two entries compare as equal. A sort using this comparer
            // gives no ordering.
            return 0;
        }

        /// <summary>
        /// 根据ID号判断是哪一种促销类型,退货Log,积分更新退货
        /// </summary>
        /// <param name="aCurSaleFlow"></param>
        /// <returns></returns>
        public static bool PMERollBack(MarketingStatInfo aAllStatInfo, List<MarketingStatInfo> aListClsStatInfo, List<MarketingStatInfo> aListBrandStatInfo, MarketingStatInfo aItemStatInfo, SaleFlowInfo aCurSaleFlow)
        {
            // Always returns true. The stats and the current line are not rolled back.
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
        }

        /// <summary>
        /// 更新SaleFlowInfo中的附加信息plan_discount_flag 与discount
        /// </summary>
        /// <param name="aPlanMaster"></param>
        /// <param name="aSaleFlow"></param>
        /// <param name="aPromotionMoney"></param>
        public static void UpdateSaleflowCheckout(PlanMasterInfo aPlanMaster, SaleFlowInfo aSaleFlow, decimal aPromotionMoney)
        {
        }

        /// <summary>
        /// 由字址串转换成数组
        /// </summary>
        /// <param name="aString"></param>
        /// <returns></returns>
        public static string[] GetArrayFromString(string aString)
        {
            // Returns null, not an empty array, for any input string.
            return null;
        }
    }
}
