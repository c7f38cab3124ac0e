/*
 * Reads gift certificate records by number and converts rows into GiftCertificateInfo models.
 * Update records a certificate's use against a sale. Each method is a single call to _ssDAL with
 * no logic of its own.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Data
{
	/// <summary>
    /// 表[GiftCertificate]的业务逻辑类，DAO类是[SS_GiftCertificateDAL]，Model类是[GiftCertificateInfo]
	/// </summary>
    public partial class GiftCertificateBLL
    {
        /// <summary>
        /// 对象 积分兑换卡 的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.GIFTCERT_CLASS_NAME;  

        /// <summary>
        /// 把表智的一行转换成模型类的实例对像
        /// </summary>
        /// <param name="aDR">数据来自表智的一行</param>
        /// <returns>模型类的实例</returns>
        public GiftCertificateInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }
        /// <summary>
        /// 把表智的指定一行转换成模型类的实例对像
        /// </summary>
        /// <param name="aDT">表智</param>
        /// <param name="aRowIndex">指定行号，必须是在有效的数据范围内，否则产生异常</param>
        /// <returns>模型类的实例</returns>
        public GiftCertificateInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            return _ssDAL._GetModelFromDataTable(aDT, aRowIndex);
        }
        /// <summary>
        /// 把表智的数据转换成模型类的实例数组
        /// </summary>
        /// <param name="aDT">表智</param>
        /// <returns>模型类的实例数组</returns>
        public List<GiftCertificateInfo> GetModelListFromDataTable(DataTable aDT)
        {
            return _ssDAL._GetModelListFromDataTable(aDT);
        }

        /// <summary>
        /// This is the table form of GetModelByGiftNo, meant for use with the row converters above.
        /// </summary>
        public DataTable GetDataTable(string aGiftNo)
        {
            return _ssDAL.ss_GiftCertificate_GetDataTable(aGiftNo);
        }

        public GiftCertificateInfo GetModelByGiftNo(string aGiftNo)
        {
            // The model for aGiftNo comes straight from the data layer. No empty-number guard is
            // applied.
            return _ssDAL.ss_GiftCertificate_GetModel(aGiftNo);
        }

        public bool Update(string aGiftNo, string aFlowNo, string aOperId, string aBranchNo)
        {
            // Gift number, sale flow number, operator and branch are forwarded together. The
            // boolean comes back unchanged and no message is shown, so the caller decides how to
            // report a failure.
            return _ssDAL.ss_GiftCertificate_Upd(aGiftNo, aFlowNo, aOperId, aBranchNo);
        }
    }
}
