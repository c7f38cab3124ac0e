using System;
using System.Windows.Forms;

using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.Device;


namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// Checkout logic for one sale screen: either the main POS form pair or the ZZ form pair is
    /// set, never both, so every method must tolerate the other pair being null.
    /// </summary>
    public class PayBLL
    {
        public readonly string CLASS_NAME = "PayBLL";

        private FormZZPos mfrmZZ;        //正正小票机pos
        private FormZZCheckout mfrmZZCheckout;  //正正小票机结算
        private FormMain mfrmMain;
        private FormCheckOut mfrmZZPay;
        private VipBLL mVipBLL;
        /// <summary>
        /// 调用构造器
        /// </summary>
        /// <param name="frmMain"></param>
        public PayBLL(FormMain frmMain,FormCheckOut frmPay)
        {
            mfrmZZ = null;
            mfrmZZCheckout = null;
            mfrmZZPay = frmPay;
            mfrmMain = frmMain;
            // Vip_Code is normalised to "" first so the checks below only have to compare against
            // "" and "000000" and never dereference null.
            if (SaleBillBLL.mCurSaleBillInfo.Vip_Code == null)
            {
                SaleBillBLL.mCurSaleBillInfo.Vip_Code = "";
            }
            // Only a real member code ("" and "000000" both mean no member) creates a VipBLL;
            // otherwise mVipBLL stays null and member steps must check it.
            if (SaleBillBLL.mCurSaleBillInfo.Vip_Code != ""
                && SaleBillBLL.mCurSaleBillInfo.Vip_Code != "000000")
            {
                mVipBLL = new SOLRANIX.ZM.Data.VipBLL();
            }
        }

        /// <summary>
        /// 调用构造器(文件)
        /// </summary>
        /// <param name="frmMain"></param>
        public PayBLL(FormZZPos frmMain, FormZZCheckout frmPay, int aType)
        {
            // This constructor leaves mfrmMain and mfrmZZPay null, which makes CancelAllBill
            // report success without voiding anything.
            mfrmZZ = frmMain;
            mfrmZZCheckout = frmPay;
            if (SaleBillBLL.mCurSaleBillInfo.Vip_Code == null)
            {
                SaleBillBLL.mCurSaleBillInfo.Vip_Code = "";
            }
            if (SaleBillBLL.mCurSaleBillInfo.Vip_Code != ""
                && SaleBillBLL.mCurSaleBillInfo.Vip_Code != "000000")
            {
                mVipBLL = new SOLRANIX.ZM.Data.VipBLL();
            }
        }


        /// <summary>
        /// 作废全部商品资料入口
        /// </summary>
        public bool CancelAllBill()
        {
            // The overload is called with a null operator, so the void goes ahead without any
            // operator being checked.
            if (this.CancelAllBill(null) == true)
            {
                return true;//返回到当前商品选择界面
            }
            else
            {
                return false;
            }
        }

        public bool CancelAllBill(OperatorInfo aCurOperator)
        {
            // With no main form (the ZZ constructor) there is nothing to void here, and true is
            // returned so callers carry on as if it succeeded.
            if(mfrmMain == null)
            {
                return true;   
            }
            // The result of voiding on the main form is passed straight back; false means the bill
            // is left as it was.
            bool result = mfrmMain.POS作废全部商品();
            return result;
        }

        /// <summary>
        /// 询问作废商品
        /// </summary>
        /// <returns></returns>
        private bool AskCancelItems(OperatorInfo aCurOperator)
        {
            return true;
        }

        /// <summary>
        /// 折扣入口
        /// </summary>
        public bool Discount(OperatorInfo aCurOperator)
        {
            return true;
        }

        /// <summary>
        /// 利用优惠券对整单进行折扣
        /// </summary>
        /// <returns></returns>
        public bool DiscountByVipCoupon(VipCouponInfo aVipCoupon)
        {
            return true;
        }

        /// <summary>
        /// 调价入口
        /// </summary>
        public bool ChangePrice(OperatorInfo aCurOperator)
        {
            return true;
        }

        /// <summary>
        /// 打印支付小票
        /// </summary>
        public bool PrintPayTicket(bool bNeedOpenCashBox, t_order_bill_weixin aWxOrder)
        {
            return true;
        }

        /// <summary>
        /// 打印支付小票
        /// </summary>
        public bool PrintPayTicket_ZZ()
        {
            return true;
        }

        private DateTime GetBillDate(bool aFlag) => default;

        /// <summary>
        /// 保存销售单入口
        /// </summary>
        /// <returns></returns>
        public string SaveData()
        {
            return null;
        }

        /// <summary>
        /// 上传到16服务器
        /// </summary>
        private bool UpdateData(bool aConnectServer)
        {
            return true;
        }

        /// <summary>
        /// 保存销售单入口
        /// </summary>
        /// <returns></returns>
        public string ZZ_SaveData()
        {
            return null;
        }

        /// <summary>
        /// 上传到16服务器
        /// </summary>
        private bool ZZ_UpdateData()
        {
            return true;
        }

    }
}
