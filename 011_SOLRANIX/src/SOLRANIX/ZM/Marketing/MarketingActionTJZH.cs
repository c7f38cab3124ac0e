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
            // Always returns true. The DataTable is not read, so an empty or null table gives the
            // same result.
            return true;
        }

        /// <summary>
        /// 根据销售商品,转换成统计数组[大分类+分类也算做]
        /// </summary>
        /// <param name="aListSaleFlow"></param>
        /// <returns></returns>
        private List<MarketingStatInfo> GetStatList(List<SaleFlowInfo> aListSaleFlow)
        {
            // Returns null, never an empty list. Callers that iterate the result must check for
            // null first.
            return null;
        }

        /// <summary>
        /// 根据配置档单申请商品参与组合列表
        /// </summary>
        /// <param name="aDtDetail"></param>
        /// <returns></returns>
        private List<PromotionPgInfo> getComItemList(DataTable aDtDetail)
        {
            // Returns null regardless of the table contents. Callers must not assume a list comes
            // back.
            return null;
        }

        /// <summary>
        /// 根据共际号在列表中返回
        /// </summary>
        /// <param name="aListCom"></param>
        /// <param name="aGroupNo"></param>
        /// <returns></returns>
        private PromotionPgInfo GetgComItemByGNo(List<PromotionPgInfo> aListCom, int aGroupNo)
        {
            // Returns null for every group number. That is the same value a failed lookup would
            // give, so callers cannot tell the two apart.
            return null;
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
            public string item_no;          //商品编号
            public decimal sale_qnty;       //销售数量
            public decimal sale_price;      //销售价格
        }

        /// <summary>
        /// 促销组申请商品
        /// </summary>
        public class PromotionPgInfo
        {
            public int group_no;                //促销组号
            public bool is_valid;               //是否有效
            /// <summary>
            /// Null unless assigned. A default-constructed PromotionPgInfo has no item list.
            /// </summary>
            public List<ItemPgInfo> listitem;   //商品列表
        }
    }
}
