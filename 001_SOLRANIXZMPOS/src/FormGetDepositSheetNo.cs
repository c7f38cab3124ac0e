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

        public FormGetDepositSheetNo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 订金单号不能为空，且须是本店存在的订金单
        /// </summary>
        public bool CheckSheetNo()
        {
            if (string.IsNullOrEmpty(this.RetSheetNo))
            {
                return false;
            }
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
                    returnLabel.Text = "订金单[" + this.RetSheetNo + "]不存在";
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
