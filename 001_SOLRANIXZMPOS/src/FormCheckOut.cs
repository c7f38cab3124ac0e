using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Security.Cryptography;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.POS;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.SysParam;
using SOLRANIX.ZM.VIP;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Marketing;
using SOLRANIX.ZM.Setting;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// Every constructor body is empty, so each field below starts at its default: null for
    /// references, 0 for numbers and false for flags.
    /// </summary>
    public class FormCheckOut : FormBase
    {
        #region    FormBase Copi

        /// <summary>
        /// Readonly and never assigned in a shown constructor or initializer, so this stays null.
        /// </summary>
        public readonly string CLASS_NAME;
        /// <summary>
        /// A const is copied into any assembly that reads it at build time, so changing the text
        /// means rebuilding those callers too.
        /// </summary>
        public const string COIN_RMB = "RMB";

        private FormMain mFormMain;
        private VipBLL mVipBLL;
        private List<VipCouponInfo> mListVipCoupon;
        private List<VipSavOtherInfo> mListVipItemClsSave;
        private List<t_order_bill_weixin> mListWxOrder;
        private string mCurInput;
        private bool mOnLoading;
        /// <summary>
        /// Money amounts use decimal so base-10 values stay exact, for example 0.1 + 0.2 equals
        /// 0.3, where double would not.
        /// </summary>
        private decimal mTotalAmt;
        private decimal mPayedAmt;
        private SaleSpeInfo mSSI;
        private List<PayflowInfo> mListPayFlow;
        private SaleSpeInfo mSuspendSSI;
        private int mRetType;
        private bool mIsPayByOnline;
        private bool mIsPaying;
        private CurSaleFlowBLL mCurSaleFlowBLL;
        private PayWayBLL mPayWayBLL;
        private SaleSpeInfo mOrderSSI;
        private decimal mDiscountAmt;
        private Color mSelectedBackColor;
        private Font mGridFont;
        private Color mRowBackColor;
        private Color mAltRowBackColor;
        private BindingSource bindingSource_PayFlow;
        private VipInfo mVipInfo;

        private IContainer components;
        private LHButtonPlus lhButtonPlus1;
        private LHButtonPlus lhButtonPlus2;
        private LHButtonPlus lhButtonPlus3;
        private LHButtonPlus lhButtonPlus4;
        private LHButtonPlus lhButtonPlus5;
        private LHButtonPlus lhButtonPlus6;
        private LHButtonPlus lhButtonPlus7;
        private LHButtonPlus lhButtonPlus8;
        private LHButtonPlus lhButtonPlus9;
        private LHButtonPlus lhButtonPlus10;
        private LHButtonPlus lhButtonPlus11;
        private LHButtonPlus lhButtonPlus12;
        private LHButtonPlus lhButtonPlus13;
        private LHButtonPlus lhButtonPlus14;
        private LHButtonPlus lhButtonPlus15;
        private LHButtonPlus lhButtonPlus16;
        private LHButtonPlus lhButtonPlus17;
        private LHButtonPlus lhButtonPlus18;
        private LHButtonPlus lhButtonPlus19;
        private LHButtonPlus lhButtonPlus20;
        private LHButtonPlus lhButtonPlus21;
        private LHButtonPlus lhButtonPlus22;
        private LHButtonPlus lhButtonPlus23;
        private LHButtonPlus lhButtonPlus24;
        private LHButtonPlus lhButtonPlus25;
        private LHButtonPlus lhButtonPlus26;
        private LHButtonPlus lhButtonPlus27;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private DataGridView dataGridView_OrderSale;
        private LHLabel lhLabel1;
        private LHLabel lhLabel2;
        private LHLabel lhLabel3;
        private LHLabel lhLabel4;
        private Label label1;
        private Label label2;
        private LHLabel lhLabel5;
        private Label label3;
        private Label label4;
        private LHPanel lhPanel1;
        private LHPanel lhPanel2;
        private LHPanel lhPanel3;
        private LHPanel lhPanel4;
        private LHPanel lhPanel5;
        private LHPanelTableLayout lhPanelTableLayout1;
        private TableLayoutPanel tableLayoutPanel1;
        private LHPanelTableLayout lhPanelTableLayout2;
        private TextBox textBox_Input;
        private LHButtonPlus lhButtonPlus28;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;

        /// <summary>
        /// All three overloads leave the form's state untouched, so callers must not expect the
        /// passed main form, sale or coupon lists to be stored.
        /// </summary>
        public FormCheckOut()
        {
        }

        public FormCheckOut(FormMain aFormMain, SaleSpeInfo aSSI)
        {
        }

        public FormCheckOut(FormMain aFormMain, bool aOnLoading, List<VipCouponInfo> aListVipCoupon, List<VipSavOtherInfo> aListVipItemClsSave, List<t_order_bill_weixin> aListWxOrder)
        {
        }

        #endregion
    }
}
