using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Common;
using System.Data;
using System.Data.SqlClient;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 提供会员积分消费的BLL相关操作
    /// </summary>
    public class VipAccBLL
    {
        /// <summary>
        /// 类名称
        /// </summary>
        public readonly string CLASS_NAME = "VipAccBLL";
        /// <summary>
        /// 销售流水列表
        /// </summary>
        private List<SaleFlowInfo> saleFlowList;
        /// <summary>
        /// 支付流水列表
        /// </summary>
        private List<PayflowInfo> payFlowList;
        /// <summary>
        /// 操作时间
        /// </summary>
        private DateTime? _operDate;
        /// <summary>
        /// 流水单号
        /// </summary>
        private string _flowSheetNo;
        /// <summary>
        /// 应付金额
        /// </summary>
        private decimal _payableAmt;
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string CardId;
        /// <summary>
        /// 会员卡类型
        /// </summary>
        private string CardType;
        /// <summary>
        /// 积分基准
        /// </summary>
        private decimal BaseIntegral;
        /// <summary>
        /// 积分基准换算分
        /// </summary>
        private decimal AccScore;
        /// <summary>
        /// 会员ID
        /// </summary>
        private string VipId;

        private int _calcCount;

        private DataTable _vipSetTable;

        private decimal _totalAmt;

        private decimal _totalAcc;
        /// <summary>
        /// 品牌
        /// </summary>
        private string brandNo;
        /// <summary>
        /// 门店
        /// </summary>
        private string branchNo;
        /// <summary>
        /// 机号
        /// </summary>
        private string posId;
        /// <summary>
        /// 单号
        /// </summary>
        private string sheetNo;

        private string remark;
        /// <summary>
        /// 积分方式
        /// </summary>
        private string jfType;
        /// <summary>
        /// 营业员
        /// </summary>
        private string saleManId;
        /// <summary>
        /// 导购员
        /// </summary>
        private string guideId;
        /// <summary>
        /// 操作员
        /// </summary>
        private string operId;
        /// <summary>
        /// 计算过程
        /// </summary>
        private string calcProcess;
    

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public VipAccBLL()
        {
        }
        /// <summary>
        /// 构造函数,参数为本次交易的销售流水记录和支付流水记录
        /// </summary>
        /// <param name="aListSaleflow">The a list saleflow.</param>
        /// <param name="aListPayflow">The a list payflow.</param>
        public VipAccBLL(List<SaleFlowInfo> aListSaleflow, List<PayflowInfo> aListPayflow)
        {
            // Both lists are kept by reference. A null list throws NullReferenceException on Count
            // below. Two empty lists leave the sheet number as an empty string.
            this.saleFlowList = aListSaleflow;
            this.payFlowList = aListPayflow;

            this._flowSheetNo = "";
            this._payableAmt = 0;

            // The payment flow takes precedence over the sales flow when both have rows. Only the
            // first row's SheetNo is read, so every row is expected to carry the same sheet
            // number.
            if (this.payFlowList.Count > 0) this._flowSheetNo = this.payFlowList[0].SheetNo;
            else if (this.saleFlowList.Count > 0) this._flowSheetNo = this.saleFlowList[0].SheetNo;
        }

        /// <summary>
        /// 获取会员的剩余积分
        /// </summary>
        /// <param name="aBranchNo">The a branch no.</param>
        /// <param name="aFlowNo">The a flow no.</param>
        /// <param name="aCardId">The a card id.</param>
        /// <returns></returns>
        public decimal GetAccNum(string aBranchNo, string aFlowNo, string aCardId)
        {
            // Sums the points recorded for this card at this branch, leaving out the given sheet
            // so the current transaction is not counted. ISNULL turns a null AccNum into zero
            // before summing.
            string strSql = "  SELECT SUM(ISNULL(AccNum,0)) FROM VipAcc";
            // Every value has its single quotes doubled before it is concatenated, e.g. O'Neil
            // becomes 'O''Neil'. A null argument matches an empty column value.
            strSql += " WHERE BrandNo='" + (brandNo ?? "").Replace("'", "''") + "'";
            strSql += " AND BranchNo='" + (aBranchNo ?? "").Replace("'", "''") + "'";
            strSql += " AND CardId='" + (aCardId ?? "").Replace("'", "''") + "'";
            strSql += " AND SheetNo!='" + (aFlowNo ?? "").Replace("'", "''") + "'";


            return DBHelper.GetSingleDecimal(strSql);
        }

        /// <summary>
        /// 更新会员表中的积分（调用会员积分存储过程）
        /// </summary>
        /// <param name="aVipInfo">The a vip info.</param>
        /// <param name="aTrans">当前事务对象</param>
        /// <returns></returns>
        public bool UpdateVipAcc(VipInfo aVipInfo, IDbTransaction aTrans)
        {
            this.PrepareVipAcc(aVipInfo, aTrans);
            // The points total passed on excludes the current sheet (see GetAccNum). Totalpoints
            // and UseCumAmt are strings here: null converts to 0, while an empty or non-numeric
            // string throws FormatException. calcProcess is passed by ref and may be rewritten by
            // the proxy.
            ProxyFactory.GetProxy().UpdateVipAcc(this.operId, this.branchNo, aVipInfo.CardId, this.GetAccNum(this.branchNo, this.sheetNo, aVipInfo.CardId), this._operDate, Convert.ToDecimal(aVipInfo.Totalpoints), Convert.ToDecimal(aVipInfo.UseCumAmt), ref this.calcProcess, aTrans);
            this.FinishVipAcc(aVipInfo, aTrans);
            return true;
        }

        /// <summary>
        /// 取得该会员可用积分
        /// </summary>
        public decimal GetVipRemainAcc(string aCardId)
        {
            IDbTransaction trans = null;
            return ProxyFactory.GetProxy().GetVipRemainAcc(aCardId, trans);
        }

        /// <summary>
        /// 返回会员系统参考参数
        /// </summary>
        /// <param name="aCardType"></param>
        /// <param name="aVarId"></param>
        /// <returns></returns>
        public string GetVipRefValue(string aCardType, string aVarId)
        {
            // The card type code is first turned into its display name, and that name, not the
            // code, is what the proxy receives. An unknown code becomes the default type name.
            SOLRANIX.ZM.Data.VipBLL vipBLL = new VipBLL();
            string rValue = ProxyFactory.GetProxy().GetVipRefValue(aVarId, vipBLL.GetVipTypeByTypeID(aCardType));

            return rValue;
        }

        /// <summary>
        /// 刷新参考参数表
        /// </summary>
        public void FlushVipReferDT()
        {
            ProxyFactory.GetProxy().FlushVipRefer();
        }

        /// <summary>
        /// 返回会员系统赠送规则，可以根据不同会员类型的规则作不同调整
        /// </summary>
        /// <param name="aDR"></param>
        /// <returns></returns>
        public VipSetInfo GetVipSetModelFromDataRow(DataRow aDR)
        {
            // Always returns an object. A null row gives an empty VipSetInfo rather than null.
            // Column Acc feeds Unit. Convert.ToDecimal throws InvalidCastException on DBNull, so
            // Acc, Num and Amt must be non-null.
            VipSetInfo myVipSetInfo = new SOLRANIX.ZM.Data.VipSetInfo();

            if (aDR != null)
            {
                myVipSetInfo.VipType = aDR["VipType"].ToString().Trim();
                myVipSetInfo.JfType = aDR["JFType"].ToString().Trim();
                myVipSetInfo.ItemClsNo = aDR["ItemClsNo"].ToString().Trim();
                myVipSetInfo.ItemBrand = aDR["ItemBrand"].ToString().Trim();
                myVipSetInfo.Unit = Convert.ToDecimal(aDR["Acc"]);
                myVipSetInfo.Num = Convert.ToDecimal(aDR["Num"]);
                myVipSetInfo.Amt = Convert.ToDecimal(aDR["Amt"]);
                myVipSetInfo.LowCalc = aDR["LowCalc"].ToString().Trim();
                myVipSetInfo.Explain = aDR["Explain"].ToString().Trim();
            }

            return myVipSetInfo;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException when aRowIndex is outside the table's rows.
        /// </summary>
        public VipSetInfo GetVipSetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return this.GetVipSetModelFromDataRow(aDT.Rows[aRowIndex]);
        }

        public List<VipSetInfo> GetVipSetModelListFromDataTable(DataTable aDT)
        {
            // One model per row, in table order. An empty table gives an empty list, never null.
            List<SOLRANIX.ZM.Data.VipSetInfo> myVipSetInfoList = new List<SOLRANIX.ZM.Data.VipSetInfo>();
            for (int i = 0; i < aDT.Rows.Count; i++)
            {
                SOLRANIX.ZM.Data.VipSetInfo myVipSetInfo = this.GetVipSetModelFromDataRow(aDT.Rows[i]);
                myVipSetInfoList.Add(myVipSetInfo);
            }
            return myVipSetInfoList;
        }

        /// <summary>
        /// 根据会员类型和积分方式取得所有大类和品牌的积分设置信息
        /// </summary>
        /// <param name="aVipType"></param>
        /// <param name="aJsType"></param>
        /// <param name="aAmt"></param>
        /// <returns></returns>
        public DataTable GetVipSetDataTable(string aVipType, string aJsType, decimal aAmt)
        {
            return ProxyFactory.GetProxy().GetVipSetDataTable(aVipType, aJsType, aAmt);
        }

        /// <summary>
        /// 根据会员类型、积分方式和类别取得积分赠送规则
        /// <para>
        /// 先查询所有可能的积分赠送规则，再优先级匹配
        /// </para>
        /// <para>
        /// 这里除了会员类型和积分方式是精确匹配之外
        /// </para>
        /// <para>
        /// 其他的ItemClsno、ItemBrand会做模糊查询
        /// </para>
        /// </summary>
        /// <param name="aVipType">The a vip type.</param>
        /// <param name="aJfType">The a jf type.</param>
        /// <param name="aItemClsNo">The a item cls no.</param>
        /// <returns></returns>
        public VipSetInfo GetVipSetModel(string aVipType, string aJfType, string aItemClsNo)
        {
            // Returns null for an unknown points mode, and for mode "0" while base or score is
            // still zero. Modes "1" and "2" build the same query object and return whatever the
            // proxy gives back.
            VipSetInfo myVipSetInfo = new VipSetInfo();

            switch (aJfType)
            {
                //无余额累计
                case "0":
                    // Base and Score are cached on this instance and reloaded only while either
                    // one is zero. Once both are non-zero, later calls skip the lookup, even for a
                    // different aVipType.
                    if (this.BaseIntegral == 0 || this.AccScore == 0)
                    {
                        DataRow myDr = ProxyFactory.GetProxy().GetVipDetailSS(aVipType);
                        if (myDr != null)
                        {
                            this.BaseIntegral = Convert.ToDecimal(myDr["Base"]);
                            this.AccScore = Convert.ToDecimal(myDr["Score"]);
                        }
                    }
                    if (this.BaseIntegral != 0 && this.AccScore != 0)
                    {
                        myVipSetInfo.VipType = aVipType; //设置模糊查询的会员类型
                        myVipSetInfo.JfType = aJfType;   //设置模糊查询的积分方式
                        myVipSetInfo.ItemClsNo = aItemClsNo; //设置模糊查询的大类
                        myVipSetInfo.ItemBrand = "_"; //设置模糊查询的品牌

                        //从会员系统积分赠送规则中，精确取得积分赠送规则
                        myVipSetInfo = ProxyFactory.GetProxy().GetVipSetModel(myVipSetInfo);
                    }
                    else
                    {
                        myVipSetInfo = null;
                    }
                    break;

                //有余额累计
                case "1":
                    myVipSetInfo.VipType = aVipType; //设置模糊查询的会员类型
                    myVipSetInfo.JfType = aJfType;   //设置模糊查询的积分方式
                    myVipSetInfo.ItemClsNo = aItemClsNo; //设置模糊查询的大类
                    myVipSetInfo.ItemBrand = "_"; //设置模糊查询的品牌

                    //从会员系统积分赠送规则中精确取得积分赠送规则
                    myVipSetInfo = ProxyFactory.GetProxy().GetVipSetModel(myVipSetInfo);
                    break;
                //积分换购
                case "2":
                    myVipSetInfo.VipType = aVipType; //设置模糊查询的会员类型
                    myVipSetInfo.JfType = aJfType;   //设置模糊查询的积分方式
                    myVipSetInfo.ItemClsNo = aItemClsNo; //设置模糊查询的大类
                    myVipSetInfo.ItemBrand = "_"; //设置模糊查询的品牌

                    //从会员系统积分赠送规则中精确取得积分赠送规则 
                    myVipSetInfo = ProxyFactory.GetProxy().GetVipSetModel(myVipSetInfo);
                    break;
                default:
                    myVipSetInfo = null;
                    break;
            }

            return myVipSetInfo;
        }


        /// <summary>
        /// 根据会员类型、积分方式及消费金额取得积分赠送规则
        /// </summary>
        /// <param name="aVipType"></param>
        /// <param name="aJfType"></param>
        /// <param name="aItemClsNo"></param>
        /// <param name="aAmt"></param>
        /// <returns></returns>
        public VipSetInfo GetVipSetModel(string aVipType, string aJfType, string aItemClsNo, decimal aAmt)
        {
            // Unlike the three-argument overload, this one returns the locally built object. Amt
            // and Num are set here, and Unit and LowCalc come from the first rule row with the
            // same VipType. Mode "2" is not handled and returns null.
            VipSetInfo myVipSetInfo = new VipSetInfo();

            switch (aJfType)
            {
                //无余额累计
                case "0":
                    // Same per-instance cache as the other overload: it is shared between both
                    // methods, so whichever runs first fills it for the other.
                    if (this.BaseIntegral == 0 || this.AccScore == 0)
                    {
                        DataRow myDr = ProxyFactory.GetProxy().GetVipDetailSS(aVipType);
                        if (myDr != null)
                        {
                            this.BaseIntegral = Convert.ToDecimal(myDr["Base"]);
                            this.AccScore = Convert.ToDecimal(myDr["Score"]);
                        }

                    }

                    if (this.BaseIntegral != 0 && this.AccScore != 0)
                    {
                        myVipSetInfo.VipType = aVipType; //设置模糊查询的会员类型
                        myVipSetInfo.JfType = aJfType;   //设置模糊查询的积分方式
                        myVipSetInfo.ItemClsNo = aItemClsNo; //设置模糊查询的大类
                        myVipSetInfo.ItemBrand = "_"; //设置模糊查询的品牌
                        myVipSetInfo.Amt = aAmt;  //设置模糊查询的金额
                        myVipSetInfo.Num = Convert.ToDecimal(1); //设置模糊查询的赠送量（这里确保取单条数据就可以了）

                        //从会员系统积分赠送规则中，精确取得积分赠送规则
                        DataTable myDT = ProxyFactory.GetProxy().GetVipSetDataTable();
                        foreach (DataRow dr in myDT.Rows)
                        {
                            // Only the trimmed VipType is compared, and the first match wins. With
                            // no matching row, Unit and LowCalc keep their defaults. LowCalc is
                            // stored untrimmed here, unlike GetVipSetModelFromDataRow.
                            if (aVipType == dr["VipType"].ToString().Trim())
                            {
                                myVipSetInfo.Unit = Convert.ToDecimal(dr["Acc"]);
                                myVipSetInfo.LowCalc = dr["LowCalc"].ToString();
                                break;
                            }
                        }

                    }
                    else
                    {
                        myVipSetInfo = null;
                    }
                    break;
                //有余额累计
                case "1":
                    myVipSetInfo.VipType = aVipType; //设置模糊查询的会员类型
                    myVipSetInfo.JfType = aJfType;   //设置模糊查询的积分方式
                    myVipSetInfo.ItemClsNo = aItemClsNo; //设置模糊查询的大类
                    myVipSetInfo.ItemBrand = "_"; //设置模糊查询的品牌
                    myVipSetInfo.Amt = aAmt;  //设置模糊查询的金额
                    myVipSetInfo.Num = Convert.ToDecimal(1); //设置模糊查询的赠送量（这里确保取单条数据就可以了）

                    //从会员系统积分赠送规则中精确取得积分赠送规则
                    DataTable myDT0 = ProxyFactory.GetProxy().GetVipSetDataTable();

                    foreach (DataRow dr in myDT0.Rows)
                    {
                        // Same first-match rule as mode "0", but without the base/score check.
                        if (aVipType == dr["VipType"].ToString().Trim())
                        {
                            myVipSetInfo.Unit = Convert.ToDecimal(dr["Acc"]);
                            myVipSetInfo.LowCalc = dr["LowCalc"].ToString();
                            break;
                        }
                    }
                    break;
                default:
                    myVipSetInfo = null;
                    break;
            }

            return myVipSetInfo;
        }

        /// <summary>
        /// 插入该交易的积分记录
        /// </summary>
        public int Add(VipAccListInfo aModel, IDbTransaction aTrans)
        {
            return ProxyFactory.GetProxy().AddVipAcc(aModel, aTrans);
        }

        /// <summary>
        /// 更新会员累计消费额和累计积分
        /// </summary>
        /// <param name="aCardId">会员卡卡号</param>
        /// <param name="aSaleAmt">计入累计的消费额</param>
        /// <param name="aTotalPoints">计入累计的积分</param>
        /// <param name="aTrans">当前Sqlite事务对象</param>
        /// <returns>更新的行数</returns>
        public int UpdateAmt(string aCardId, decimal aSaleAmt, decimal aTotalPoints, IDbTransaction aTrans)
        {
            // Runs inside the caller's transaction. The result is the row count reported by the
            // proxy.
            return ProxyFactory.GetProxy().UpdateVipAmt(aCardId, aSaleAmt, aTotalPoints, aTrans);
        }

        private bool PrepareVipAcc(VipInfo o, IDbTransaction s)
        {
	        return true;
        }

        private bool FinishVipAcc(VipInfo o, IDbTransaction s)
        {
	        return true;
        }

    }
}
