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
            // Null rather than an empty list.
            return null;
        }

        /**
         * 获取营销活动套餐明细数据
         */
        public DataTable GetPlanDetailAllDataTable(string aPlanNo)
        {
            // Null for any plan number.
            return null;
        }

        /**
         * 营销促销和指定VIP类别有关的营销计划编码
         * @param aBranchNo
         * @param aVipType
         * @param aListItem
         */
        public List<string> GetPlanNoListOfPG(string aBranchNo, string aVipType, List<string> aListItem)
        {
            // Null whatever the branch, VIP type or item list, even an empty list.
            return null;
        }

        /**
         * 获取营销计划,返回List<PlanMasterInfo>
         */
        public List<PlanMasterInfo> GetPlanMasterList(string aBranchNo, string aVipType,
                                                      string aPluFlag, string aClsNo,
                                                      string aBrandNo, string aItemNo)
        {
            // None of the filters are applied; the result is null.
            return null;
        }

        /**
         * 获取营销计划,多条件，返回List<PlanMasterInfo>
         */
        public List<PlanMasterInfo> GetPlanMasterList2(string aBranchNo, string aVipType, string aPluFlag,
                                                       List<string> aListCls, List<string> aListBrand,
                                                       List<string> aListItem)
        {
            // Null for any combination of class, brand and item lists, null or empty ones
            // included.
            return null;
        }

        /**
         * 获取N+M营销活动中M产品已送数量
         */
        public DataTable GetSendBarcodeQty(string aPlanNo, int aRowId)
        {
            // Null for any plan and row id, so no sent quantity can be read.
            return null;
        }
    }
}
