/*
 * Answers yes/no questions about sales flows, return records and special-price sales, and writes
 * return records. Each check runs a COUNT query through CDBHelper.GetSingleResult and treats a
 * null, DBNull or zero result as "not found". AddRetRecord reuses one insert statement and builds
 * a fresh parameter set for each returned item.
 */
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 进退货返回值操作
    /// </summary>
    public class SaleRetBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 购物进退货相关

        /// <summary>
        /// 指定流水单号是否存在
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public bool IsSaleFlowExist(string aBranchNo, string aFlowNo)
        {
            // Checks the sales lines of one branch; any count above zero means the flow exists.
            string strSql = @"
					select COUNT(*)
					from saleflow
					where sheet_no=@sheet_no and flow_no=@flow_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@sheet_no", aBranchNo), 
				new DataParameter("@flow_no", aFlowNo)
			};

            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            // The scalar is parsed from its text, so a result of "3" gives true and "0" gives
            // false. A null or DBNull result is caught first and never reaches int.Parse.
            if (obj == null || obj == DBNull.Value || int.Parse(obj.ToString()) == 0)
            {
                return false;

            }

            return true;
        }
        /// <summary>
        /// 根据流水号判断是否进退货
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public bool IsSaleFlowNoHaveRetRecord(string aFlowNo)
        {
            // There is no branch filter and no type filter: a return record of any type for this
            // flow number, in any branch, counts.
            string strSql = @"
					select COUNT(*)
					from saleflow_ret
					where flow_no=@flow_no";
            // Only the flow number is bound. Any existing saleflow_ret row for it makes the flow
            // count as already returned.
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@flow_no", aFlowNo)
			};

            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            if (obj == null || obj == DBNull.Value || int.Parse(obj.ToString()) == 0)
            {
                return false;

            }

            return true;
        }

        /// <summary>
        /// 记录退货：原流水号、退货流水号、商品、退货数量(type 0)
        /// </summary>
        public bool AddRetRecord(string aBranchNo, string aFlowNo, string aRetFlowNo, List<SaleFlowInfo> aListRetFlow)
        {
            // The type is written as the literal 0, and this single statement is reused for every
            // item in the list.
            string strSql = @"
					insert into saleflow_ret (type, sheet_no, flow_no, ret_flow_no, item_no, sale_qnty, oper_date)
					values (0, @sheet_no, @flow_no, @ret_flow_no, @item_no, @sale_qnty, @oper_date)";
            // Each item is inserted by its own RunSQL call. An empty list inserts nothing and
            // still returns true.
            foreach (SaleFlowInfo tRow in aListRetFlow)
            {
                // DateTime.Now is read per item, so the rows of one return can carry slightly
                // different oper_date values.
                DataParameter[] aryParam = new DataParameter[] 
				{ 
					new DataParameter("@sheet_no", aBranchNo), 
					new DataParameter("@flow_no", aFlowNo),
					new DataParameter("@ret_flow_no", aRetFlowNo),
					new DataParameter("@item_no", tRow.item_no),
					new DataParameter("@sale_qnty", tRow.sale_qnty),
					new DataParameter("@oper_date", DateTime.Now)
				};
                CDBHelper.RunSQL(strSql, aryParam);
            }
            // RunSQL's result is not checked, so the method returns true whenever no exception
            // escapes the loop.
            return true;
        }
        #endregion

        #region 特价手环相关

        /// <summary>
        /// 购物特价流水账是否存在
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public bool IsSaleSpeExist(string aStoreNo, string aFlowNo)
        {
            // Keyed by store_no and flow_no in sale_spe.
            string strSql = @"
					select COUNT(*)
					from sale_spe
					where store_no=@store_no and flow_no=@flow_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@store_no", aStoreNo), 
				new DataParameter("@flow_no", aFlowNo)
			};

            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            // This uses the same null, DBNull and zero test as the other checks, applied to
            // sale_spe rows for this store.
            if (obj == null || obj == DBNull.Value || int.Parse(obj.ToString()) == 0)
            {
                return false;

            }

            return true;
        }
        #endregion

    }
}
