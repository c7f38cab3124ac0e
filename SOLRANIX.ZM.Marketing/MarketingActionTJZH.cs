/*
 * Prices a combination. Detail rows are grouped by group_no, and each group needs one entry, an
 * item number or a class code, bought in at least its sale_qnty. ExecResult builds item and class
 * totals with GetStatList and groups the details with getComItemList. It picks the first
 * qualifying entry of each group and takes the number of whole sets the weakest group allows. It
 * then reprices that many units on the matching lines at the entry's sale_price, using the plan
 * found in MarketingManage.mListPlanMaster, which MarketingManage.ActionItemAdd fills before
 * calling here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Data;

namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 组合满符合商品从中根据共际配置挑选符合的商品折扣
    /// </summary>
    public class MarketingActionTJZH
    {
        /// <summary>
        /// 统计符合组合商品折扣
        /// </summary>
        /// <param name="aListSaleFlow"></param>
        /// <param name="aDtDetail"></param>
        /// <returns></returns>
        public bool ExecResult(List<SaleFlowInfo> aListSaleFlow, DataTable aDtDetail)
        {
            // 每组(group_no)任选一个买满sale_qnty的商品, 各组都齐时这些商品每套按组内sale_price卖
            List<MarketingStatInfo> tListStat = GetStatList(aListSaleFlow);
            List<PromotionPgInfo> tListCom = getComItemList(aDtDetail);
            decimal tSetQty = decimal.MaxValue;
            foreach (PromotionPgInfo tCom in tListCom)
            {
                foreach (ItemPgInfo tItem in tCom.listitem)
                {
                    // Totals are keyed by item number, by full class code and by two-character
                    // class prefix, so an entry is found when its plu_no equals any of these.
                    MarketingStatInfo tStatInfo = tListStat.Find(t => t.mStatNo == tItem.item_no);
                    if (tStatInfo != null && tItem.sale_qnty > 0 && tStatInfo.mTotalQty >= tItem.sale_qnty)
                    {
                        tCom.is_valid = true;
                        // The group shrinks to the chosen entry, and the break keeps the first
                        // qualifying entry in detail row order.
                        tCom.listitem = new List<ItemPgInfo> { tItem };
                        // Example: an entry quantity of 2 with 5 units bought allows 2 sets. The
                        // smallest figure across all groups is kept.
                        tSetQty = Math.Min(tSetQty, Math.Floor(tStatInfo.mTotalQty / tItem.sale_qnty));
                        break;
                    }
                }
                // A single group with no qualifying entry ends the whole combination with no
                // change.
                if (!tCom.is_valid)
                {
                    return false;
                }
            }
            // An empty detail table skips the loop above, so that case is caught here.
            if (tListCom.Count == 0)
            {
                return false;
            }

            DataRow tRow = aDtDetail.Rows[0];
            // All rows share one plan_no and row_id because the caller filtered the table by
            // row_id.
            PlanMasterInfo tPlanMaster = MarketingManage.mListPlanMaster.Find(p => p.plan_no == tRow["plan_no"].ToString() && p.row_id == Convert.ToInt32(tRow["row_id"]));
            foreach (PromotionPgInfo tCom in tListCom)
            {
                ItemPgInfo tItem = tCom.listitem[0];
                // Example with 1 set: group A (1 unit at 15) on a line of 2 at 20 cuts 5, so the
                // price becomes (40 - 5) / 2 = 17.5. Group B (class 01, 2 units at 5) on a class
                // 0103 line of 3 at 8 cuts 6, so the price becomes (24 - 6) / 3 = 6.
                decimal tUnits = tSetQty * tItem.sale_qnty;
                foreach (SaleFlowInfo tSaleFlow in aListSaleFlow)
                {
                    // A line qualifies by exact item number or by a class code that starts with
                    // the entry's plu_no. It also needs a current sale_price above the set price.
                    if (tUnits <= 0 || tItem.sale_price >= tSaleFlow.sale_price
                        || (tSaleFlow.item_no != tItem.item_no && !(tSaleFlow.item_clsno ?? "").StartsWith(tItem.item_no)))
                    {
                        continue;
                    }
                    // Units are handed out line by line until this entry's share runs out, and the
                    // saving is then spread over the whole line.
                    decimal tQty = Math.Min(tUnits, tSaleFlow.sale_qnty);
                    tUnits -= tQty;
                    decimal tMoney = (tSaleFlow.sale_price - tItem.sale_price) * tQty;
                    MarketingManage.UpdateSaleflow(tPlanMaster, tSaleFlow, Math.Round((tSaleFlow.sale_price * tSaleFlow.sale_qnty - tMoney) / tSaleFlow.sale_qnty, 4));
                }
            }
            return true;
        }

        /// <summary>
        /// 根据销售商品,转换成统计数组[大分类+分类也算做]
        /// </summary>
        /// <param name="aListSaleFlow"></param>
        /// <returns></returns>
        private List<MarketingStatInfo> GetStatList(List<SaleFlowInfo> aListSaleFlow)
        {
            // Class totals include each line's two-character prefix as well, so a group may name a
            // big class.
            List<MarketingStatInfo> rListStat = MarketingManage.GetItemStatInfoList(aListSaleFlow, MarketingConfig.pos_cx_ma_source, true);
            rListStat.AddRange(MarketingManage.GetClsStatInfoList(aListSaleFlow, MarketingConfig.pos_cx_ma_source, true));
            return rListStat;
        }

        /// <summary>
        /// 根据配置档单申请商品参与组合列表
        /// </summary>
        /// <param name="aDtDetail"></param>
        /// <returns></returns>
        private List<PromotionPgInfo> getComItemList(DataTable aDtDetail)
        {
            List<PromotionPgInfo> rListCom = new List<PromotionPgInfo>();
            foreach (DataRow tDR in aDtDetail.Rows)
            {
                // Rows are grouped by group_no in the order first seen, and each row becomes one
                // entry of its group.
                int tGroupNo = Convert.ToInt32(tDR["group_no"]);
                PromotionPgInfo tCom = GetgComItemByGNo(rListCom, tGroupNo);
                if (tCom == null)
                {
                    tCom = new PromotionPgInfo { group_no = tGroupNo, listitem = new List<ItemPgInfo>() };
                    rListCom.Add(tCom);
                }
                // row_id here carries the group number, not the detail row's own row_id.
                tCom.listitem.Add(new ItemPgInfo { row_id = tGroupNo, item_no = tDR["plu_no"].ToString(), sale_qnty = Convert.ToDecimal(tDR["sale_qnty"]), sale_price = Convert.ToDecimal(tDR["sale_price"]) });
            }
            return rListCom;
        }

        /// <summary>
        /// 根据共际号在列表中返回
        /// </summary>
        /// <param name="aListCom"></param>
        /// <param name="aGroupNo"></param>
        /// <returns></returns>
        private PromotionPgInfo GetgComItemByGNo(List<PromotionPgInfo> aListCom, int aGroupNo)
        {
            return aListCom.Find(t => t.group_no == aGroupNo);
        }



        /// <summary>
        /// 套餐中商品["comm_item_item"]
        /// </summary>
        public class ItemPgInfo
        {
            /// <summary>
            /// Links the item to its bundle group. It is a plain int with a default of zero.
            /// </summary>
            public int row_id;              //所属套餐组号
            /// <summary>
            /// Holds the detail's plu_no, which ExecResult matches either as an item number or as a
            /// class code prefix.
            /// </summary>
            public string item_no;          //商品编号
            /// <summary>
            /// Units each set needs from this entry.
            /// </summary>
            public decimal sale_qnty;       //销售数量
            /// <summary>
            /// Unit price for the matched units within each set.
            /// </summary>
            public decimal sale_price;      //销售价格
        }

        /// <summary>
        /// 促销组申请商品
        /// </summary>
        public class PromotionPgInfo
        {
            public int group_no;                //促销组号
            /// <summary>
            /// Set to true in ExecResult once one entry of the group qualifies.
            /// </summary>
            public bool is_valid;               //是否有效
            /// <summary>
            /// Null unless assigned. A default-constructed PromotionPgInfo has no item list.
            /// </summary>
            public List<ItemPgInfo> listitem;   //商品列表
        }
    }
}
