/*
 * Carries the data for a refund: a by-sheet flag, four strings and two DataTables, each exposed
 * through a plain get/set property.
 */
using System;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    [Serializable()]
    public class RefundInfo
    {
        #region 字段

        /// <summary>
        /// Defaults to true, so a refund counts as by sheet unless a caller sets IsReturnBySheet to
        /// false.
        /// </summary>
        private bool isReturnBySheet = true;

        private string returnMemo;
        private string returnPayWay;
        private string returnSavCardNo;
        private string returnSrcFlowNo;

        /// <summary>
        /// Both DataTables are held by reference. SaleDt and PayDt return the same instance that
        /// was set, so edits made through either property reach every holder of that table, and an
        /// unset table stays null.
        /// </summary>
        private DataTable saleDt;

        private DataTable payDt;

        #endregion

        #region 属性
        

        public bool IsReturnBySheet
        {
            get { return isReturnBySheet; }
            set { isReturnBySheet = value; }
        }



        public DataTable PayDt
        {
            get { return payDt; }
            set { payDt = value; }
        }

        public string ReturnMemo
        {
            get { return returnMemo; }
            set { returnMemo = value; }
        }

        public string ReturnPayWay
        {
            get { return returnPayWay; }
            set { returnPayWay = value; }
        }

        public string ReturnSavCardNo
        {
            get { return returnSavCardNo; }
            set { returnSavCardNo = value; }
        }

        public string ReturnSrcFlowNo
        {
            get { return returnSrcFlowNo; }
            set { returnSrcFlowNo = value; }
        }

        public DataTable SaleDt
        {
            get { return saleDt; }
            set { saleDt = value; }
        }
        #endregion
    }
}
