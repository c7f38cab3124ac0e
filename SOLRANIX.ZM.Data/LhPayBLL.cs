using System;
using System.Collections.Generic;
using System.Data;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 支付设置
    /// </summary>
    public class LhPayBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 取得支付设置

        /// <summary>
        /// 取得支付设置信息
        /// </summary>
        /// <param name="aDR"></param>
        /// <returns></returns>
        public LhPayInfo GetModelFromDataRow(DataRow aDR)
        {
            // All fields are copied as text with no parsing, so NULLs become empty strings. Every
            // named column must exist or the indexer throws.
            LhPayInfo model = new LhPayInfo();
            model.branch_no = aDR["branch_no"].ToString();
            model.shop_no = aDR["shop_no"].ToString();
            model.shop_key = aDR["shop_key"].ToString();
            model.memo = aDR["memo"].ToString();
            model.paygate = aDR["paygate"].ToString();

            return model;
        }

        /// <summary>
        /// 取得支付设置信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public LhPayInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /// <summary>
        /// 取得支付设置信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <returns></returns>
        public List<LhPayInfo> GetModelListFromDataTable(DataTable aDT)
        {
            // An empty table yields null, not an empty list.
            if (aDT.Rows.Count > 0)
            {
                List<LhPayInfo> listLhPay = new List<LhPayInfo>();
                for (int i = 0; i < aDT.Rows.Count; i++)
                {
                    listLhPay.Add(this.GetModelFromDataTable(aDT, i));
                }
                return listLhPay;
            }

            return null;
        }

        #endregion

        #region 取得支付信息

        /// <summary>
        /// 获取支付设置数据
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string aBranchNo)
        {
            string strSql = "select * from lh_pay where branch_no = @branch_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@branch_no", aBranchNo) 
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 取得支付设置模型
        /// </summary>
        /// <param name="aBranchNo"></param>
        /// <returns></returns>
        public LhPayInfo GetModel(string aBranchNo)
        {
            // If a branch has several settings rows, only the first one returned is used; null
            // means the branch has no payment settings.
            DataTable dt = this.GetDataTable(aBranchNo);
            if (dt.Rows.Count == 0)
            {
                return null;
            }

            return this.GetModelFromDataRow(dt.Rows[0]);
        }

        #endregion
    }
}
