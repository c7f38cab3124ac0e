/*
 * Manages held (hung) bills: header rows in the hungbill table, keyed by flow_no, and their item
 * lines in hungflow. Header rows become HungBillInfo models through a row reader, a
 * table-and-index wrapper and a list builder that returns null for an empty table. Callers can
 * check whether a flow number is taken, count held bills in total or by operator, and load one
 * bill by flow number. They can also read the highest flow number, add a bill with its lines
 * through the local DAL, and delete a header by flow number.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 挂单功能
    /// </summary>
    public class SaleBillHangBLL
    {
        #region 属性

        public readonly string CLASS_NAME;

        #endregion

        #region 挂单流水账信息

        /// <summary>
        /// 获取挂单流水账信息
        /// </summary>
        /// <param name="aDR"></param>
        /// <returns></returns>
        public HungBillInfo GetModelFromDataRow(DataRow aDR)
        {
            // Only flow_no, vip_cardid and sale_man are read. All three are copied as text, so a
            // NULL becomes an empty string.
            HungBillInfo model = new HungBillInfo();
           
			model.flow_no = aDR["flow_no"].ToString();
			model.vip_cardid = aDR["vip_cardid"].ToString();
			model.sale_man = aDR["sale_man"].ToString();

            return model;
        }

        /// <summary>
        /// 获取挂单流水账信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public HungBillInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return this.GetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        /// <summary>
        /// 获取挂单流水账信息
        /// </summary>
        /// <param name="aDT"></param>
        /// <returns></returns>
        public List<HungBillInfo> GetModelListFromDataTable(DataTable aDT)
        {
            // An empty table yields null, not an empty list.
            if (aDT.Rows.Count > 0)
            {
                List<HungBillInfo> listHungBill = new List<HungBillInfo>();
                for (int i = 0; i < aDT.Rows.Count; i++)
                {
                    listHungBill.Add(this.GetModelFromDataTable(aDT, i));
                }
                return listHungBill;
            }

            return null;
        }

        #endregion

        #region 取得挂单流水账数据

        /// <summary>
        /// 挂单流水账流水号是否存在
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public bool IsFlowNoExists(string aFlowNo)
        {
            string strSql = @"
					select COUNT(*)
					from hungbill
					where flow_no=@flow_no";
            DataParameter[] aryParam = new DataParameter[] { new DataParameter("@flow_no", aFlowNo) };
            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            // A null, DBNull or zero count all report the flow number as free.
            if (obj == null || obj == DBNull.Value || int.Parse(obj.ToString()) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 取得某一收银机中的挂单流水账数量
        /// </summary>
        /// <param name="aOperId"></param>
        /// <returns></returns>
        public int GetCountByOperID(string aOperId)
        {
            // Counts held bills by the oper_id column. A null or DBNull result counts as 0.
            string strSql = @"select count(*) from hungbill where oper_id = @oper_id";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@oper_id", aOperId)
			};
            object obj = CDBHelper.GetSingleResult(strSql, aryParam);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }

            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// 取得挂单流水账数据
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string aFlowNo)
        {
            string strSql = @"select * from hungbill where flow_no = @flow_no";

            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@flow_no", aFlowNo) 
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        /// <summary>
        /// 取得挂单流水账数据
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public HungBillInfo GetModelByFlowNo(string aFlowNo)
        {
            DataTable dt = this.GetDataTable(aFlowNo);
            if (dt.Rows.Count == 0)
            {
                return null;
            }

            // If several headers share the flow number, only the first returned row is used.
            return this.GetModelFromDataRow(dt.Rows[0]);
        }

        /// <summary>
        /// 取得挂单流水账数量
        /// </summary>
        /// <returns></returns>
        public int GetTotalCount()
        {
            string strSql = @"select count(*) from hungbill";

            // count(*) with no filter always returns exactly one row, so the value is parsed
            // directly.
            return int.Parse(CDBHelper.GetSingleResult(strSql).ToString());
        }
        #endregion

		#region 挂单打印函数

        /// <summary>
        /// 取得挂单流水账数据
        /// </summary>
        /// <param name="strFlowNo"></param>
        /// <returns></returns>
        public DataTable GetHungFlowDataTable(string strFlowNo)
        {
            // Loads a held bill's item lines from hungflow, sorted by item_no, for printing.
            string strSql = "select * from hungflow where flow_no = @flow_no order by item_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@flow_no", strFlowNo) 
			};
            return CDBHelper.Find(strSql, aryParam);
        }

        #endregion
       
        #region 取得最大挂单流水账单号

        /// <summary>
        /// 取得最大挂单流水账单号
        /// </summary>
        /// <returns></returns>
        public string GetMaxFlowNo()
        {
            // Takes the highest flow_no over all held bills, whatever the operator or date. An
            // empty table gives NULL and therefore an empty string.
            string strSql = @"select Max(flow_no) from hungbill";
            object objMaxFlowNo = CDBHelper.GetSingleResult(strSql);
            if (objMaxFlowNo == null || objMaxFlowNo == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return objMaxFlowNo.ToString();
            }
        }

        #endregion

        #region 添加挂单流水账

        /// <summary>
        /// 添加挂单流水账
        /// </summary>
        /// <param name="aListSaleFlow"></param>
        /// <param name="aHungBillModel"></param>
        /// <returns></returns>
        public bool Add(List<SaleFlowInfo> aListSaleFlow, HungBillInfo aHungBillModel)
        {
            // The add counts as successful only when HungBill_Add returns a positive number.
            return DBManage.LocalDal.HungBill_Add(aListSaleFlow, aHungBillModel) > 0;
        }

        #endregion

        #region 删除挂单流水账

        /// <summary>
        /// 删除指定流水号的挂单流水账
        /// </summary>
        /// <param name="aFlowNo"></param>
        /// <returns></returns>
        public int Delete(string aFlowNo)
        {
            // Deletes header rows from hungbill only; this method sends no statement to hungflow.
            string strSql = @"delete from hungbill where flow_no = @flow_no";
            DataParameter[] aryParam = new DataParameter[] 
			{ 
				new DataParameter("@flow_no", aFlowNo) 
			};
            return CDBHelper.RunSQL(strSql, aryParam);
        }

        #endregion
    }
}
