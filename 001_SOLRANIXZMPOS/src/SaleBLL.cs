using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.Marketing;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// Sale-screen operations for the shared current bill SaleBillBLL.mCurSaleBillInfo; dispose it
    /// so the bill, barcode and deposit helpers are released.
    /// </summary>
    public class SaleBLL : IDisposable
    {
        public static readonly string CLASS_NAME = "SaleBLL";
        private FreshBarcodeUtil mFreshBarcodeUtil;
        private DepositBLL mDepositBLL = null;
        private FormMain mfrmMain;
        private FormZZPos mfrmZZ;
        private ItemBLL mItemBLL = null;
        private CurSaleFlowBLL mCurSaleFlowBLL = null;
        private MarketingBLL mMarketingBLL = null;
        private VipBLL mVipBLL = null;
        private SaleBillBLL mSaleBillBLL = null;
        
        private string mBarcode = "";       //当前行的条码
        private decimal mFreshQty = 0;      //鲜食条码里的重量/数量
        private decimal mFreshAmt = 0;      //鲜食条码里的金额
        /// <summary>
        /// 是否有现金
        /// </summary>
        public bool mHaveCash = false;  

        /// <summary>
        /// 调用构造器
        /// </summary>
        /// <param name="frmMain"></param>
        public SaleBLL(FormMain frmMain)
        {
            mfrmMain = frmMain;
            mfrmZZ = null;
            // The item, sale-flow and marketing helpers all share the one static current bill, so
            // a change made through any of them is seen by the others.
            mItemBLL = new ItemBLL(SaleBillBLL.mCurSaleBillInfo);
            mCurSaleFlowBLL = new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo);
            mMarketingBLL = new MarketingBLL(SaleBillBLL.mCurSaleBillInfo); //促销类
            mVipBLL = new VipBLL();
            // When promotions are not checked locally, the marketing helper calls the web service
            // every time; otherwise it reads local data.
            if (GlobalInfo.sysPara.isCheckActivityInLocal == false)
            {
                mMarketingBLL.mInvokeNetEnum = MarketingBLL.InvokeNetEnum.EveryInvokWebService;
            }
            else
            {
                mMarketingBLL.mInvokeNetEnum = MarketingBLL.InvokeNetEnum.OpenLocalInfo;            
            }

            mSaleBillBLL = new SaleBillBLL();
        }

        /// <summary>
        /// 条码秤，正正小票机使用
        /// </summary>
        public SaleBLL(FormZZPos frmZZ, int aType)
        {
            // Used for barcode scales and the ZZ receipt printer; mfrmMain stays null, so code
            // must not rely on the main form in this mode.
            mfrmZZ = frmZZ;
            mfrmMain = null;
            mItemBLL = new ItemBLL(SaleBillBLL.mCurSaleBillInfo);
            mCurSaleFlowBLL = new CurSaleFlowBLL(SaleBillBLL.mCurSaleBillInfo);
            mMarketingBLL = new MarketingBLL(SaleBillBLL.mCurSaleBillInfo); //促销类
            mVipBLL = new VipBLL();
            mSaleBillBLL = new SaleBillBLL();
            if (GlobalInfo.sysPara.isCheckActivityInLocal == false)
            {
                mMarketingBLL.mInvokeNetEnum = MarketingBLL.InvokeNetEnum.EveryInvokWebService;
            }
            else
            {
                mMarketingBLL.mInvokeNetEnum = MarketingBLL.InvokeNetEnum.OpenLocalInfo;
            }
            // Only aType 1 creates the fresh-barcode helper; for any other value it stays null and
            // Dispose skips it.
            if (aType == 1)
            {
                mFreshBarcodeUtil = new FreshBarcodeUtil();
            }
            else 
            {
                mFreshBarcodeUtil = null;
  
            }
        }

        /// <summary>
        /// Each helper is checked for null first because mFreshBarcodeUtil depends on aType and
        /// mDepositBLL is never created in the constructors.
        /// </summary>
        public void Dispose()
        {
            if (mSaleBillBLL != null)
            {
                mSaleBillBLL.Dispose();
            }

            if (mFreshBarcodeUtil != null)
            {
                mFreshBarcodeUtil.Dispose();
            }

            if (mDepositBLL != null)
            {
                mDepositBLL.Dispose();
            }
           
        }

        /// <summary>
        /// 是否有挂单
        /// </summary>
        /// <returns></returns>
        public bool haveHangBill()
        {
            return true;
        }

        /// <summary>
        /// 活动判断、显示入口
        /// </summary>
        /// <returns></returns>
        public bool DoMarketingBeforeTOT(List<SaleFlowInfo> aListSaleFlow)
        {
            string lVipType = GetCurVipType();
            bool lIsSource = MarketingConfig.pos_cx_ma_source;
            bool lIsSpec = MarketingConfig.pos_cx_ma_sepcitem;
            //结账促销重算
            foreach (SaleFlowInfo lSaleFlow in aListSaleFlow)
            {
                if (lSaleFlow.TotPlan != null)
                {
                    MarketingManage.PMERollBack(null, null, null, null, lSaleFlow);
                }
            }
            MarketingStatInfo lAllStat = MarketingManage.GetAllStatInfo(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lClsStat = MarketingManage.GetClsStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lBrandStat = MarketingManage.GetBrandStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lItemStat = MarketingManage.GetItemStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            foreach (PlanMasterInfo lPlan in mMarketingBLL.GetPlanMasterList2(GlobalInfo.DefaultBranch.BranchNo, lVipType, "1",
                MarketingManage.GetStatNoList(lClsStat), MarketingManage.GetStatNoList(lBrandStat), MarketingManage.GetStatNoList(lItemStat)))
            {
                MarketingManage.ActionCheckout(aListSaleFlow, lAllStat, lClsStat, lBrandStat, null, lPlan);
            }
            return true;
        }

        /// <summary>
        /// 按当前行所在的促销方案重算单品促销
        /// </summary>
        private void DoMarketingItemAdd(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aSaleflow)
        {
            string lVipType = GetCurVipType();
            bool lIsSource = MarketingConfig.pos_cx_ma_source;
            bool lIsSpec = MarketingConfig.pos_cx_ma_sepcitem;
            MarketingStatInfo lAllStat = MarketingManage.GetAllStatInfo(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lClsStat = MarketingManage.GetClsStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            List<MarketingStatInfo> lBrandStat = MarketingManage.GetBrandStatInfoList(aListSaleFlow, lIsSource, lIsSpec);
            MarketingStatInfo lItemStat = MarketingManage.GetItemStatInfo(aListSaleFlow, aSaleflow.item_no, lIsSource, lIsSpec);
            foreach (PlanMasterInfo lPlan in mMarketingBLL.GetPlanMasterList(GlobalInfo.DefaultBranch.BranchNo, lVipType, "1", aSaleflow.item_clsno, aSaleflow.item_brand, aSaleflow.item_no))
            {
                MarketingManage.ActionItemAdd(aListSaleFlow, lAllStat, lClsStat, lBrandStat, lItemStat, aSaleflow, lPlan);
            }
        }

        /// <summary>
        /// 当前会员的类别，非会员为""
        /// </summary>
        private string GetCurVipType()
        {
            string lVipCode = SaleBillBLL.mCurSaleBillInfo.Vip_Code;
            if (string.IsNullOrEmpty(lVipCode) || lVipCode == "000000")
            {
                return "";
            }
            VipInfo lVip = mVipBLL.GetModelByCardId(lVipCode);
            return lVip == null ? "" : lVip.card_type;
        }

        /// <summary>
        /// 门店串货检查
        /// </summary>
        /// <returns></returns>
        public bool DoCheckAccount()
        {
            return true;
        }

        /// <summary>
        /// 修改操作员密码
        /// </summary>
        /// <returns></returns>
        public bool DoModifyOperPwd()
        {
            return true;
        }

        /// <summary>
        /// 序列号检查与导入
        /// </summary>
        /// <returns></returns>
        public bool DoCheckSeirals()
        {
            return true;
        }

        /// <summary>
        /// 打印开关
        /// </summary>
        /// <returns></returns>
        public bool DoSwitchTicketPrint()
        {
            return true;
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        /// <returns></returns>
        public bool DoSysSetting()
        {
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.SysSetting))
            {
                return false;
            }
            using (SOLRANIX.ZM.Setting.FormSetting lForm = new SOLRANIX.ZM.Setting.FormSetting())
            {
                lForm.ShowDialog(mfrmMain);
            }
            return true;
        }

        /// <summary>
        /// 从当前销售单里作废一个商品
        /// </summary>
        public void DoDelItemFromSaleList()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            int lIndex = mfrmMain.CurRowIndex;
            if (lIndex < 0 || lIndex >= lList.Count)
            {
                mfrmMain.ShowMessage("请选择要删除的商品");
                return;
            }
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.SingleDelete))
            {
                return;
            }
            DecSaleQtyInPLU(lList, lList[lIndex], lList[lIndex].sale_qnty);
            SaveCurSale();
            mfrmMain.RefreshSaleList();
        }

        /// <summary>
        /// 保存当前销售（断电恢复用），单据为空时删除
        /// </summary>
        private void SaveCurSale()
        {
            if (SaleBillBLL.mCurSaleBillInfo.List_SaleFlow.Count == 0)
            {
                mCurSaleFlowBLL.DeleteCurSaleFrow();
            }
            else
            {
                mCurSaleFlowBLL.SaveCurSaleRow(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            }
        }

        /// <summary>
        /// 从当前销售单里作废一个商品
        /// </summary>
        /// <param name="aIndex">0开始的Index</param>
        public void ZZ_DoDelItemFromSaleList(int aIndex)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (aIndex < 0 || aIndex >= lList.Count)
            {
                ShowMessage("请选择要删除的商品");
                return;
            }
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.SingleDelete))
            {
                return;
            }
            DecSaleQtyInPLU(lList, lList[aIndex], lList[aIndex].sale_qnty);
            SaveCurSale();
            mfrmZZ.RefreshSaleList();
        }

        /// <summary>
        /// 查客户
        /// </summary>
        /// <returns></returns>
        public bool DoQueryCust()
        {
            return true;
        }

        /// <summary>
        /// 返券
        /// </summary>
        /// <returns></returns>
        public bool DoRebate()
        {
            return true;
        }

        /// <summary>
        /// 预付款退款功能
        /// </summary>
        /// <returns></returns>
        public bool DoDepositRefund()
        {
            return true;
        }

        /// <summary>
        /// 输入营业员工号
        /// </summary>
        /// <returns></returns>
        public bool DoInputSaler()
        {
            return true;
        }

        /// <summary>
        /// 预付款(收银台收款)
        /// </summary>
        /// <returns></returns>
        public bool DoDepositReceive()
        {
            return true;
        }

        /// <summary>
        /// 非销售收款
        /// </summary>
        /// <returns></returns>
        public bool DoNotSalesIncome()
        {
            return true;
        }

        /// <summary>
        /// 挂单
        /// </summary>
        /// <returns></returns>
        public bool DoSuspendBill()
        {
            return true;
        }

        /// <summary>
        /// 外部礼品卡
        /// </summary>
        /// <returns></returns>
        public bool DoGift()
        {
            return true;
        }

        /// <summary>
        /// 选择单无开始悬挂单收银
        /// </summary>
        /// <returns></returns>
        public bool DoSuspendBillPay()
        {
            return true;
        }

        /// <summary>
        /// 换货
        /// </summary>
        /// <returns></returns>
        public bool DoExchangeGood()
        {
            return true;
        }

        /// <summary>
        /// 设置当前商品数量
        /// </summary>
        /// <returns></returns>
        public bool DoInputNum(bool aIsShowWindow)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            int lIndex = mfrmMain.CurRowIndex;
            if (lIndex < 0 || lIndex >= lList.Count)
            {
                mfrmMain.ShowMessage("请先输入商品");
                return false;
            }
            decimal lNum;
            if (aIsShowWindow)
            {
                using (FormItemNumInput lForm = new FormItemNumInput())
                {
                    if (lForm.ShowDialog(mfrmMain) != DialogResult.OK)
                    {
                        return false;
                    }
                    lNum = lForm.ItemNum;
                }
            }
            else if (!decimal.TryParse(mfrmMain.InputText.Trim(), out lNum))
            {
                mfrmMain.ShowMessage("数量输入错误");
                return false;
            }
            if (lNum <= 0)
            {
                mfrmMain.ShowMessage("数量必须大于0");
                return false;
            }
            SaleFlowInfo lRow = lList[lIndex];
            //减少数量需要权限
            if (lNum < lRow.sale_qnty)
            {
                OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
                if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.ReduceQty))
                {
                    return false;
                }
                DecSaleQtyInPLU(lList, lRow, lRow.sale_qnty - lNum);
            }
            else
            {
                AddSaleQtyInPLU(lList, lRow, lNum - lRow.sale_qnty);
            }
            SaveCurSale();
            mfrmMain.InputText = "";
            mfrmMain.RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 设置当前商品Index=aIndex的数量为aNum
        /// </summary>
        /// <param name="aIndex">该值从0开始与收银界面保持一致</param>
        /// <param name="aNum">设置的值</param>
        public bool ZZ_DoSetNum(int aIndex, decimal aNum)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (aIndex < 0 || aIndex >= lList.Count || aNum <= 0)
            {
                return false;
            }
            SaleFlowInfo lRow = lList[aIndex];
            //减少数量需要权限
            if (aNum < lRow.sale_qnty)
            {
                OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
                if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.ReduceQty))
                {
                    return false;
                }
                DecSaleQtyInPLU(lList, lRow, lRow.sale_qnty - aNum);
            }
            else
            {
                AddSaleQtyInPLU(lList, lRow, aNum - lRow.sale_qnty);
            }
            SaveCurSale();
            mfrmZZ.RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        /// <returns></returns>
        public bool DoOpenCashBox()
        {
            OperatorInfo lOper = AppInfo.GetOperator(AppInfo.strOperId);
            if (!PosUtil.CheckOperAuth(ref lOper, OperAuth.OpenDraw))
            {
                return false;
            }
            if (!DeviceCtrl.mCashBox.OpenCashBox(DeviceCtrl.mDrawPort, DeviceCtrl.mDrawInstruction))
            {
                ShowMessage("开钱箱失败");
                return false;
            }
            new PosCashBoxBLL().AddOpenNumber(lOper.oper_id);
            return true;
        }

        /// <summary>
        /// 预定商品
        /// </summary>
        /// <returns></returns>
        public bool DoBookingGoods()
        {
            return true;
        }

        /// <summary>
        /// PLU快捷键
        /// </summary>
        /// <returns></returns>
        public int FunKeyPLU(bool bCallFlag, bool bFromVipSwitch)
        {
            string lCode = mfrmMain.InputText.Trim();
            if (lCode == "")
            {
                mfrmMain.ShowMessage("请输入商品编码或条码");
                return 0;
            }
            int lRet = AddItemByCode(lCode);
            if (lRet > 0)
            {
                mfrmMain.InputText = "";
                mfrmMain.RefreshSaleList();
            }
            return lRet;
        }

        /// <summary>
        /// 按商品编码、条码、货号或鲜食条码加入一行商品
        /// </summary>
        /// <returns>1:加入成功 -1:商品不存在</returns>
        private int AddItemByCode(string aCode)
        {
            mBarcode = aCode;
            mFreshQty = 0;
            mFreshAmt = 0;
            NormalizeBarcodeByDict();
            NormalizeBarcodeByMarketing();

            string lItemNo = mItemBLL.GetItemNoByBarCode(mBarcode);
            if (string.IsNullOrEmpty(lItemNo))
            {
                lItemNo = mItemBLL.GetItemNoByItemSubNo(mBarcode);
            }
            if (string.IsNullOrEmpty(lItemNo))
            {
                lItemNo = mItemBLL.GetItemNoByItemRem(mBarcode);
            }
            if (string.IsNullOrEmpty(lItemNo))
            {
                lItemNo = mBarcode;
            }
            decimal lQty = mFreshQty > 0 ? mFreshQty : 1;
            SaleFlowInfo lSaleFlow = mItemBLL.GetSaleFlowInfo(GlobalInfo.DefaultBranch.BranchNo, lItemNo, lQty, true);
            if (lSaleFlow == null)
            {
                ShowMessage("商品[" + aCode + "]不存在");
                LhLog.Info(LogType.BllLog, CLASS_NAME, "item not found: " + aCode);
                return -1;
            }
            lSaleFlow.OriInputItemNo = aCode;
            lSaleFlow.sale_man = SaleBillBLL.mCurSaleBillInfo.Sale_Man;

            //鲜食条码：金额由条码给出
            if (mFreshAmt > 0)
            {
                if (mFreshQty <= 0)
                {
                    lSaleFlow.sale_qnty = lSaleFlow.sale_price > 0 ? Math.Round(mFreshAmt / lSaleFlow.sale_price, 3) : 1;
                    if (lSaleFlow.sale_price <= 0)
                    {
                        lSaleFlow.sale_price = mFreshAmt;
                    }
                }
                lSaleFlow.sale_money = mFreshAmt;
            }
            //变价商品输入价格
            else if (lSaleFlow.sale_price <= 0 && mfrmMain != null)
            {
                using (FormPriceInput lForm = new FormPriceInput())
                {
                    if (lForm.ShowDialog(mfrmMain) != DialogResult.OK || lForm.Price <= 0)
                    {
                        return 0;
                    }
                    lSaleFlow.sale_price = lForm.Price;
                    lSaleFlow.source_price = lForm.Price;
                }
            }
            if (mFreshAmt <= 0)
            {
                lSaleFlow.sale_money = Math.Round(lSaleFlow.sale_qnty * lSaleFlow.sale_price, 2);
            }
            AddSaleQtyInPLU(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow, lSaleFlow, 0);
            mCurSaleFlowBLL.SaveCurSaleRow(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow);
            return 1;
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        private void ShowMessage(string aMessage)
        {
            if (mfrmMain != null)
            {
                mfrmMain.ShowMessage(aMessage);
            }
            else if (mfrmZZ != null)
            {
                MessageBox.Show(mfrmZZ, aMessage, AppInfo.AppName);
            }
        }

        /// <summary>
        /// 取系统参数，没有时为默认值
        /// </summary>
        private static string GetSysParam(string aName, string aDefault)
        {
            SystemParamInfo lInfo = SystemParam.Instance.GetSystemParams("ParamName", aName);
            return lInfo == null || string.IsNullOrEmpty(lInfo.ParamValue) ? aDefault : lInfo.ParamValue;
        }

        /// <summary>
        /// 重新计算行金额
        /// </summary>
        private static void ReCalcRow(SaleFlowInfo aSaleflow)
        {
            aSaleflow.sale_money = Math.Round(aSaleflow.sale_qnty * aSaleflow.sale_price, 2);
        }
        /// <summary>
        /// 正正PLU快捷键
        /// </summary>
        /// <returns></returns>
        public int ZZ_FunKeyPLU(bool bCallFlag, bool bFromVipSwitch)
        {
            string lCode = mfrmZZ.InputText.Trim();
            if (lCode == "")
            {
                return 0;
            }
            //商品编码、条码或鲜食条码(aType == 1)
            int lRet = AddItemByCode(lCode);
            if (lRet > 0)
            {
                mfrmZZ.InputText = "";
                mfrmZZ.RefreshSaleList();
            }
            return lRet;
        }

        /// <summary>
        /// 议价
        /// </summary>
        /// <returns></returns>
        public bool DoBargain()
        {
            return true;
        }


        /// <summary>
        /// 退货
        /// </summary>
        /// <returns></returns>
        public bool DoRefund()
        {
            return true;
        }

        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="aOnLoading">loading界面结算</param>
        /// <returns></returns>
        public void DoSettlement(bool aOnLoading)
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (lList.Count == 0)
            {
                mfrmMain.ShowMessage("没有商品，不能结算");
                return;
            }
            DoMarketingBeforeTOT(lList);
            using (FormCheckOut lForm = new FormCheckOut(mfrmMain, aOnLoading, null, null, null))
            {
                if (lForm.ShowDialog(mfrmMain) == DialogResult.OK)
                {
                    mfrmMain.ShowMessage("结算完成，流水号 " + lForm.RetFlowNo);
                }
            }
            mfrmMain.RefreshSaleList();
        }

        /// <summary>
        /// 正正pos结算
        /// </summary>
        public void ZZ_DoSettlement()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            if (lList.Count == 0)
            {
                ShowMessage("请先输入商品");
                return;
            }
            DoMarketingBeforeTOT(lList);
            using (FormZZCheckout lForm = new FormZZCheckout(mfrmZZ))
            {
                lForm.ShowDialog(mfrmZZ);
            }
            mfrmZZ.RefreshSaleList();
        }
        
        /// <summary>
        /// 结算--线上支付情况
        /// </summary>
        /// <param name="aListWxOrder"></param>
        /// <returns></returns>
        public void DoSettlementOnline(List<t_order_bill_weixin> aListWxOrder)
        {

        }

        /// <summary>
        /// 转入会员状态
        /// </summary>
        /// <returns></returns>
        public bool DoSwitchVipState()
        {
            return true;
        }

        /// <summary>
        /// 称重
        /// </summary>
        /// <returns></returns>
        public bool DoWeight()
        {
            List<SaleFlowInfo> lList = SaleBillBLL.mCurSaleBillInfo.List_SaleFlow;
            int lIndex = mfrmMain.CurRowIndex;
            if (lIndex < 0 || lIndex >= lList.Count || lList[lIndex].measure_flag == 0)
            {
                mfrmMain.ShowMessage("请选择称重商品");
                return false;
            }
            if (!WeighingDevice.Instance.IsWorking())
            {
                mfrmMain.ShowMessage("电子秤未连接");
                return false;
            }
            decimal lWeight = WeighingDevice.Instance.GetWeight();
            if (lWeight <= 0)
            {
                mfrmMain.ShowMessage("重量必须大于0");
                return false;
            }
            lList[lIndex].sale_qnty = lWeight;
            ReCalcRow(lList[lIndex]);
            SaveCurSale();
            mfrmMain.RefreshSaleList();
            return true;
        }

        /// <summary>
        /// 取单
        /// </summary>
        /// <returns></returns>
        public bool DoGetOrder()
        {
            return true;
        }

        /// <summary>
        /// 转单
        /// </summary>
        /// <returns></returns>
        public bool DoSaveSaleAsOrder()
        {
            return true;
        }

        /// <summary>
        /// 悬挂单
        /// </summary>
        /// <returns></returns>
        private bool HangBill()
        {
            return true;
        }

        /// <summary>
        /// 根据字典表正则化当前条码
        /// </summary>
        /// <returns></returns>
        private bool NormalizeBarcodeByDict()
        {
            //鲜食（电子秤）条码：前缀、重量/金额长度取自系统参数
            if (mFreshBarcodeUtil == null)
            {
                mFreshBarcodeUtil = new FreshBarcodeUtil();
            }
            string lPrefix = GetSysParam("PluFreshNo", "2");
            if (lPrefix == "" || !mBarcode.StartsWith(lPrefix))
            {
                return false;
            }
            string lItemNo = "";
            decimal lQty = 0;
            decimal lAmt = 0;
            if (!mFreshBarcodeUtil.CheckFreshBarCode(mBarcode, lPrefix, GetSysParam("PluFreshEan13Check", "1") == "1",
                GetSysParam("PluFreshIsWeight", "0") == "1", int.Parse(GetSysParam("PluFreshWeightLen", "5")),
                decimal.Parse(GetSysParam("PluFreshAmtPrecision", "0.01")), ref lItemNo, ref lQty, ref lAmt))
            {
                return false;
            }
            mBarcode = lItemNo;
            mFreshQty = lQty;
            mFreshAmt = lAmt;
            return true;
        }

        /// <summary>
        /// 根据活动正则化当前条码
        /// </summary>
        /// <returns></returns>
        private bool NormalizeBarcodeByMarketing()
        {
            return true;
        }

        /// <summary>
        /// 查询单
        /// </summary>
        /// <returns></returns>
        public bool DoQureySaleBill()
        {
            return true;
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <returns></returns>
        public bool DoQueryItem()
        {
            return true;
        }

        /// <summary>
        /// 本地库存
        /// </summary>
        /// <param name="aIsLocal">是否本地查询</param>
        /// <returns></returns>
        public bool DoQueryStock(bool aIsLocal)
        {
            return true;
        }

        /// <summary>
        /// 查询VIP
        /// </summary>
        /// <returns></returns>
        public bool DoQueryVip()
        {
            return true;
        }

        /// <summary>
        /// 输入购物券
        /// </summary>
        /// <returns></returns>
        private bool InputShoppingCoupon()
        {
           return true;
        }

        /// <summary>
        /// 积分换购
        /// </summary>
        /// <returns></returns>
        private bool PointsExchange()
        {
            return true;
        }

        /// <summary>
        /// 增减PLU的Qyt
        /// </summary>
        /// <param name="aSaleflow">待加量的销售流水行</param>
        /// <param name="addQty">待加量</param>
        /// <returns></returns>
        public bool AddSaleQtyInPLU(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aSaleflow, decimal addQty)
        {
            if (!aListSaleFlow.Contains(aSaleflow))
            {
                aListSaleFlow.Add(aSaleflow);
                aSaleflow.flow_id = aListSaleFlow.Count;
            }
            if (addQty != 0)
            {
                aSaleflow.sale_qnty += addQty;
                ReCalcRow(aSaleflow);
            }
            DoMarketingItemAdd(aListSaleFlow, aSaleflow);
            return true;
        }

        /// <summary>
        /// 减PLU的Qyt
        /// </summary>
        /// <param name="aSaleflow"></param>
        /// <param name="aDecQty">在aSaleflow的基础上减少的数量</param>
        /// <returns></returns>
        public bool DecSaleQtyInPLU(List<SaleFlowInfo> aListSaleFlow, SaleFlowInfo aSaleflow, decimal aDecQty)
        {
            if (!DecSaleQtyInRow(aDecQty, aSaleflow))
            {
                return false;
            }
            //数量减到0时删除该行，行号重排
            if (aSaleflow.sale_qnty == 0)
            {
                aListSaleFlow.Remove(aSaleflow);
                for (int i = 0; i < aListSaleFlow.Count; i++)
                {
                    aListSaleFlow[i].flow_id = i + 1;
                }
            }
            DoMarketingItemAdd(aListSaleFlow, aSaleflow);
            return true;
        }

        /// <summary>
        /// 减PLU的Qyt单行操作
        /// </summary>
        /// <param name="aDecQty"></param>
        /// <param name="aSaleflow"></param>
        /// <returns></returns>
        private bool DecSaleQtyInRow(decimal aDecQty, SaleFlowInfo aSaleflow)
        {
            if (aDecQty > aSaleflow.sale_qnty)
            {
                return false;
            }
            aSaleflow.sale_qnty -= aDecQty;
            ReCalcRow(aSaleflow);
            MarketingManage.ActionItemDecrease(SaleBillBLL.mCurSaleBillInfo.List_SaleFlow, null, null, null, null, aSaleflow);
            return true;
        }
    }
}
