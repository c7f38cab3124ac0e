/*
 * Lets a member pay part of a sale with loyalty points and returns the money those points are
 * worth. The constructor works out the amount still owed and loads the points-per-RMB rate from
 * the points payment method into a one-row table. RefreshValue converts the typed points on each
 * key down, capped by the member's available points and the amount owed. ReturnMoney exposes the
 * result after the dialog closes with OK. Without a payment-method record, the rate falls back to
 * DEFAULT_EXCH_RATE.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.VIP;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.POS
{
    public partial class FormPayByVipScore : FormChild
    {
        private DataTable DtCurrExch;          //币种汇率信息表
        private VipFunc mVipFunc = new VipFunc();
        private VipInfo mVipInfo;              //会员信息
        private decimal mNeedPay;              //应付金额
        private decimal mReturnMoney;          //积分折算的金额

        /// <summary>
        /// 没有汇率表时 1 RMB 折合的积分(与 labValueDesc 的设计文字一致)
        /// </summary>
        private const decimal DEFAULT_EXCH_RATE = 100M;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aVipInfo">会员信息</param>
        /// <param name="aNeedPay">应付金额</param>
        /// <param name="aHadPaySavAmt">已支付现金金额</param>
        public FormPayByVipScore(VipInfo aVipInfo, decimal aNeedPay, decimal aHadPaySavAmt)
        {
            InitializeComponent();
            mVipInfo = aVipInfo;
            // The amount owed is the total less what was already paid; for example, 50 due with 20
            // paid leaves 30.
            mNeedPay = aNeedPay - aHadPaySavAmt;
            labVipInfo.Text = aVipInfo.card_id + "  " + aVipInfo.vip_name;
            labScore.Text = "可用积分：" + aVipInfo.now_acc_num.ToString("0.##");
            labNeedPay.Text = "应付金额：" + mNeedPay.ToString("0.00");
            //汇率取积分付款方式的汇率(1 RMB 折合的积分)
            PayWayInfo tPayWay = new PayWayBLL().GetModelByPayWay(FormCheckOut.PAY_WAY_VIP_SCORE);
            if (tPayWay != null)
            {
                DataTable tTable = new DataTable();
                tTable.Columns.Add("cExchRate", typeof(decimal));
                tTable.Columns.Add("cCurrencyName", typeof(string));
                // A stored rate of 0 becomes 1, so the divisor is never zero. The column names
                // match what FormLoad and RefreshValue read.
                tTable.Rows.Add(tPayWay.rate == 0 ? 1 : tPayWay.rate, tPayWay.pay_name);
                LoadCurrExch(tTable);
            }
        }

        private void TxtScoreKeyDown(object sender, KeyEventArgs e)
        {
            // Runs on every key down and reads the text as it stands when the key goes down.
            this.RefreshValue();
            if (e.KeyData == Keys.Enter && mReturnMoney > 0)
            {
                // Enter closes with OK once the score converts to some money.
                this.DialogResult = DialogResult.OK;
            }
            else if (e.KeyData == Keys.Enter)
            {
                // Enter with nothing to convert moves focus to OK.
                this.ActiveControl = btnOK;
            }
        }

        private void FormLoad(object sender, EventArgs e)
        {
            if (DtCurrExch != null && DtCurrExch.Rows.Count > 0)
            {
                // With one row the label shows only the points rate. The second row's rate and
                // currency name are added when there are two or more rows. Decimal places come
                // from ManagePara.NumPointLen.
                if (DtCurrExch.Rows.Count <= 1)
                {
                    this.labValueDesc.Text = " RMB=" +
                        Convert.ToDecimal(DtCurrExch.Rows[0]["cExchRate"]).ToString("f" + ManagePara.NumPointLen) + "分";
                }
                else
                {
                    this.labValueDesc.Text = " RMB=" +
                        Convert.ToDecimal(DtCurrExch.Rows[0]["cExchRate"]).ToString("f" + ManagePara.NumPointLen) + "分 " +
                        Convert.ToDecimal(DtCurrExch.Rows[1]["cExchRate"]).ToString("f" + ManagePara.NumPointLen) + DtCurrExch.Rows[1]["cCurrencyName"].ToString();
                }
            }
        }

        private void OkCallback(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private Boolean CloseOk()
        {
            new Thread2().Start(this, new EventHandler(this.OkCallback));
            return true;
        }

        /// <summary>
        /// 按汇率(1 RMB 折合的积分)把输入的积分折成金额，不超过可用积分和应付金额
        /// </summary>
        private void RefreshValue()
        {
            decimal tScore, tRate = DEFAULT_EXCH_RATE;
            if (DtCurrExch != null && DtCurrExch.Rows.Count > 0)
            {
                // Row 0 of the table replaces the default rate when present.
                tRate = Convert.ToDecimal(DtCurrExch.Rows[0]["cExchRate"]);
            }
            // Unparseable, zero or negative points, or a rate that isn't positive, convert to
            // nothing.
            if (!decimal.TryParse(txtScore.Text.Trim(), out tScore) || tScore <= 0 || tRate <= 0)
            {
                mReturnMoney = 0M;
            }
            else
            {
                tScore = Math.Min(tScore, mVipInfo.now_acc_num);
                // Example at rate 100: typing 2550 with 2000 available gives 2000 points, which is
                // 20.00, under the 30 owed, so 20.00 is kept. Typing 5000 with 8000 available
                // gives 50.00, which is cut to 30. Math.Round uses the default round-to-even rule
                // at midpoints.
                mReturnMoney = Math.Min(Math.Round(tScore / tRate, 2), mNeedPay);
            }
            labMoney.Text = "折算金额：" + mReturnMoney.ToString("0.00");
        }

        private Boolean LoadCurrExch(DataTable table)
        {
            // A null or empty table leaves DtCurrExch unchanged and returns false.
            if (table == null || table.Rows.Count <= 0) return false;
            
            DtCurrExch = table;
            return true;
        }
        #region 属性
        public decimal ReturnMoney     //最后要返回的折算金额
        {
            get
            {
                // Holds the value from the latest RefreshValue call, and zero before any.
                return mReturnMoney;
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            base.Dispose(disposing);
        }


        private void ReleaseResources()
        {
        }
        #endregion

    }
}
