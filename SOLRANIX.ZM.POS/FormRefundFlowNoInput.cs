/*
 * Dialog that asks for the original sale flow number when goods are returned. Enter runs
 * CheckFlowNo, which needs a non-empty number that has sales flow records for
 * GlobalInfo.DefaultBranch. Only then does the dialog close with OK; otherwise it shows why and
 * stays open. The caller reads FlowNo.
 */
using System.Windows.Forms;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Data;
using SOLRANIX.ZM.PosBase;
using SOLRANIX.ZM.Util;
using SOLRANIX.ZM.JXC;
using SOLRANIX.ZM.Setting;
using SOLRANIX.ZM.GarviLio;
using SOLRANIX.ZM.Device;
using SOLRANIX.ZM.SysParam;

namespace SOLRANIX.ZM.POS
{
    /// <summary>
    /// 退货流水号输入
    /// </summary>
    public partial class FormRefundFlowNoInput : FormChild
    {
        public FormRefundFlowNoInput()
        {
            InitializeComponent();
        }

        private void TxtFlowNoKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Only a number accepted by CheckFlowNo closes with OK; otherwise the dialog stays
                // open.
                if (this.CheckFlowNo())
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// 流水号不能为空，且须是本店的销售流水
        /// </summary>
        public bool CheckFlowNo()
        {
            // An empty number is reported without a database lookup.
            if (string.IsNullOrEmpty(this.FlowNo))
            {
                labMessage.Text = "请输入原流水号";
                return false;
            }
            // A count of zero means no sales flow rows for this branch, so the number is rejected
            // and selected for retyping.
            if (DBManage.LocalDal.SaleFlow_GetCountOfFlowNo(GlobalInfo.DefaultBranch.BranchNo, this.FlowNo) <= 0)
            {
                labMessage.Text = "流水号[" + this.FlowNo + "]不存在";
                txtFlowNo.SelectAll();
                return false;
            }
            return true;
        }

        #region 属性
        public string FlowNo
        {
            get
            {
                // Read from the box on every access, so the value is whatever is typed at the
                // moment of reading.
                return txtFlowNo.GetText();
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
