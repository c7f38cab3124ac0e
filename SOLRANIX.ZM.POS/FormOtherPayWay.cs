/*
 * Dialog that lists the other pay ways by name and returns the chosen pay-way code. OK or a
 * double-click closes it with OK, but only when an item is selected. The caller then reads
 * RetPayWay.
 */
using System;
using System.Collections.Generic;
using SOLRANIX.ZM.Data;
using System.Windows.Forms;
using SOLRANIX.ZM.PosBase;

namespace SOLRANIX.ZM.POS
{
    public partial class FormOtherPayWay : FormChild
    {
        public FormOtherPayWay()
        {
            InitializeComponent();
            // 其他付款方式，显示名称，值为付款方式编码
            List<PayWayInfo> tListPayWay = new PayWayBLL().GetModelListOther();
            lstPayWay.DisplayMember = "pay_name";
            lstPayWay.ValueMember = "pay_way";
            // A null result is bound as an empty list, so nothing can be selected and OK does
            // nothing.
            lstPayWay.DataSource = tListPayWay ?? new List<PayWayInfo>();
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Both the button and a double-click go through ConfirmPayWay, so both follow the same
            // selection rule.
            this.ConfirmPayWay();
        }

        private void PayWayDoubleClick(object sender, EventArgs e)
        {
            this.ConfirmPayWay();
        }

        /// <summary>
        /// 选中了付款方式才以 OK 关闭
        /// </summary>
        private void ConfirmPayWay()
        {
            if (lstPayWay.SelectedItem != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        #region 属性
        public string RetPayWay
        {
            get
            {
                // 选中的付款方式编码，没有选中时为 null
                PayWayInfo tPayWay = lstPayWay.SelectedItem as PayWayInfo;
                // The code is read from the selected PayWayInfo object, not from SelectedValue.
                return tPayWay == null ? null : tPayWay.pay_way;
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
