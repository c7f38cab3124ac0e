/*
 * Dialog that asks for a deposit sheet number or, when built with true, a WeChat order number.
 * Enter runs CheckSheetNo. If the number is found for GlobalInfo.DefaultBranch the dialog closes
 * with OK; if not, it shows a not-found message and stays open. The caller reads RetSheetNo.
 */
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.POS
{
    public partial class FormGetDepositSheetNo : FormChild
    {
        #region 属性
        /// <summary>
        /// 输入的订金单号
        /// </summary>
        public string RetSheetNo
        {
            get
            {
                return txtSheetNo.GetText();
            }
        }
        #endregion

        /// <summary>
        /// 输入的是微信订单号（微信订单结算）
        /// </summary>
        private bool mIsWxOrder;

        public FormGetDepositSheetNo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// aIsWxOrder 为 true 时输入微信订单号
        /// </summary>
        public FormGetDepositSheetNo(bool aIsWxOrder)
            : this()
        {
            // Stored for CheckSheetNo. The label changes only make the prompt match the mode.
            mIsWxOrder = aIsWxOrder;
            if (aIsWxOrder)
            {
                labTitle.Text = "微信订单";
                labSheetNo.Text = "订单号：";
            }
        }

        /// <summary>
        /// 单号不能为空，且须是本店存在的订金单；微信订单须是本店未结算(status 0)的微信订单
        /// </summary>
        public bool CheckSheetNo()
        {
            // An empty number is rejected quietly; the not-found label is then shown by
            // SheetNoKeyDown.
            if (string.IsNullOrEmpty(this.RetSheetNo))
            {
                return false;
            }
            if (mIsWxOrder)
            {
                // At least one returned order must have status 0. An empty list gives false.
                return OrderBillWeixinBLL.Instance.GetModelList(this.RetSheetNo, GlobalInfo.DefaultBranch.BranchNo).Exists(o => o.status == 0);
            }
            // Any non-null deposit model for this branch counts as found.
            return new DepositBLL().GetSaleSpeModel(this.RetSheetNo, GlobalInfo.DefaultBranch.BranchNo, "") != null;
        }

        private void SheetNoKeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Enter counts; Enter with a modifier gives a different KeyData and is
            // ignored.
            if (e.KeyData == Keys.Enter)
            {
                if (this.CheckSheetNo())
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // On a rejected number the dialog stays open and the label says why.
                    returnLabel.Visible = true;
                    // The prefix is the title text, so in WeChat mode the message names the WeChat
                    // order.
                    returnLabel.Text = labTitle.Text + "[" + this.RetSheetNo + "]不存在";
                }
            }
        }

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
