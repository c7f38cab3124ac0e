/*
 * Reads promotion plans from the local item database and maps them into PlanMasterInfo objects.
 * The plan-list methods fetch a table from the local data layer and hand it to
 * GetPlanMasterListFromDataTable, which copies each column by name. GetPlanNoListOfPG runs one
 * query per item number and merges the plan numbers without duplicates. The current sale bill
 * given to the constructor is stored on the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.DAO;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    public class MarketingBLL
    {
        public readonly string CLASS_NAME = "MarketingBLL";

        /// <summary>
        /// 促销方案取数方式
        /// </summary>
        public enum InvokeNetEnum
        {
            /// <summary>
            /// 每次调用Web服务(无Web服务, 每次读本地方案)
            /// </summary>
            EveryInvokWebService,
            /// <summary>
            /// 读本地方案
            /// </summary>
            OpenLocalInfo
        }

        /// <summary>
        /// 取数方式, 两种都读本地商品库中的方案
        /// </summary>
        public InvokeNetEnum mInvokeNetEnum = InvokeNetEnum.OpenLocalInfo;

        /// <summary>
        /// 当前销售单
        /// </summary>
        private SaleBillInfo mCurSaleBillInfo;

        /// <summary>
        /// 调用构造器
        /// </summary>
        /// <param name="aCurSaleBillInfo">当前销售单</param>
        public MarketingBLL(SaleBillInfo aCurSaleBillInfo)
        {
            mCurSaleBillInfo = aCurSaleBillInfo;
        }

        /**
         * cntTakeAmt
         */
        private decimal CountTakeAmt(DataTable table, string fieldName)
        {
            // The total is 0 for any table and field name, including an empty table.
            return default(decimal);
        }

        /**
         * 从DataTable中获取VipInfo集合
         */
        private DataTable GetVipDataTable(DataTable table)
        {
            // Null for any input table.
            return null;
        }

        /**
         * 从DataTable中获取PlanMasterInfo实例
         */
        public List<PlanMasterInfo> GetPlanMasterListFromDataTable(DataTable aDT)
        {
            List<PlanMasterInfo> rListPlan = new List<PlanMasterInfo>();
            // A null table gives an empty list rather than null.
            if (aDT == null)
            {
                return rListPlan;
            }
            foreach (DataRow tDR in aDT.Rows)
            {
                PlanMasterInfo tPlan = new PlanMasterInfo();
                // Every column is read by name, so a missing column throws. ToString turns DBNull
                // into an empty string, but Convert.ToInt32 on a DBNull row_id throws.
                tPlan.plan_no = tDR["plan_no"].ToString();
                tPlan.row_id = Convert.ToInt32(tDR["row_id"]);
                tPlan.plan_name = tDR["plan_name"].ToString();
                // rule_no alone is trimmed and upper-cased; for example, " pg1 " becomes "PG1".
                tPlan.rule_no = tDR["rule_no"].ToString().Trim().ToUpper();
                tPlan.rule_flag = tDR["rule_flag"].ToString();
                tPlan.rule_condition = tDR["rule_condition"].ToString();
                tPlan.rule_result = tDR["rule_result"].ToString();
                tPlan.rule_describe = tDR["rule_describe"].ToString();
                tPlan.plu_flag = tDR["plu_flag"].ToString();
                tPlan.range_flag = tDR["range_flag"].ToString();
                tPlan.vip_type = tDR["vip_type"].ToString();
                tPlan.branch_no = tDR["branch_no"].ToString();
                DateTime tConfirmDate;
                // An empty or unparsable confirm_date leaves the field at its default instead of
                // throwing. Parsing follows the current culture.
                if (DateTime.TryParse(tDR["confirm_date"].ToString(), out tConfirmDate))
                {
                    tPlan.confirm_date = tConfirmDate;
                }
                rListPlan.Add(tPlan);
            }
            return rListPlan;
        }

        /**
         * 获取营销活动套餐明细数据
         */
        public DataTable GetPlanDetailAllDataTable(string aPlanNo)
        {
            return DBManage.LocalDal.Plan_GetDetailDataTable(aPlanNo);
        }

        /**
         * 营销促销和指定VIP类别有关的营销计划编码
         * @param aBranchNo
         * @param aVipType
         * @param aListItem
         */
        public List<string> GetPlanNoListOfPG(string aBranchNo, string aVipType, List<string> aListItem)
        {
            List<string> rListPlanNo = new List<string>();
            // The query runs once per item number, and plan numbers keep their first-seen order.
            // Example: items A and B both in plan P1, with B also in P2, give [P1, P2]. An empty
            // item list gives an empty list, and a null list throws.
            foreach (string tItemNo in aListItem)
            {
                foreach (DataRow tDR in DBManage.LocalDal.Plan_GetPlanDataTableOfPG(aBranchNo, aVipType, tItemNo).Rows)
                {
                    // Contains is a linear scan, so the cost grows with the number of plans found
                    // times the rows returned.
                    if (!rListPlanNo.Contains(tDR["plan_no"].ToString()))
                    {
                        rListPlanNo.Add(tDR["plan_no"].ToString());
                    }
                }
            }
            return rListPlanNo;
        }

        /**
         * 获取营销计划,返回List<PlanMasterInfo>
         */
        public List<PlanMasterInfo> GetPlanMasterList(string aBranchNo, string aVipType,
                                                      string aPluFlag, string aClsNo,
                                                      string aBrandNo, string aItemNo)
        {
            // 无Web服务: 两种取数方式都读本地商品库
            return GetPlanMasterListFromDataTable(DBManage.LocalDal.Plan_GetPlanMasterDataTable(aBranchNo, aVipType, aPluFlag, aClsNo, aBrandNo, aItemNo));
        }

        /**
         * 获取营销计划,多条件，返回List<PlanMasterInfo>
         */
        public List<PlanMasterInfo> GetPlanMasterList2(string aBranchNo, string aVipType, string aPluFlag,
                                                       List<string> aListCls, List<string> aListBrand,
                                                       List<string> aListItem)
        {
            // Same mapping as GetPlanMasterList, but with lists of categories, brands and items
            // passed as given instead of single values.
            return GetPlanMasterListFromDataTable(DBManage.LocalDal.Plan_GetPlanMasterTOTDataTable(aBranchNo, aVipType, aPluFlag, aListCls, aListBrand, aListItem));
        }

        /**
         * 获取N+M营销活动中M产品已送数量
         */
        public DataTable GetSendBarcodeQty(string aPlanNo, int aRowId)
        {
            return DBManage.LocalDal.Plan_GetSendBarcodeQtyDataTable(aPlanNo, aRowId);
        }
    }
}
