/*
 * Business layer for the supplementary detail rows of member stored-value items. It is a lazily
 * created singleton that owns one SS_VipTendAddDetailDAL. Add and Update take an IDbTransaction so
 * they can join a transaction the caller opened, for example through DbTransBLL. The reads return
 * the valid detail rows for a card and item as a table, a model or a list. Because the constructor
 * is private, every caller goes through Instance and shares the same DAL object.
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
    /// 表[VipTendAddDetail]的业务逻辑类，DAO类是[SS_VipTendAddDetailDAL]，Model类是[VipTendAddDetailInfo]
    /// </summary>
    public class VipTendAddDetailBLL
    {
        /// <summary>
        /// 表 VipTendAddDetail 的中文名
        /// </summary>
        public readonly string CLASS_NAME = Resources.TABLE_SUPPLIER_CLASS_NAME;

        #region 构造函数及单例
        /// <summary>
        /// volatile makes the double-checked lock in Instance publish a fully built object to other
        /// threads.
        /// </summary>
        private static volatile VipTendAddDetailBLL _instance;
        /// <summary>
        /// This lock object is used only around first creation. After that, Instance returns
        /// without locking.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Created once per BLL object. Only one BLL object exists, so one DAL object serves every
        /// caller.
        /// </summary>
        private SS_VipTendAddDetailDAL _ssDAL = new SS_VipTendAddDetailDAL();
        private VipTendAddDetailBLL()
        {
        }
        public static VipTendAddDetailBLL Instance
        {
            get
            {
                // The first check skips the lock on every call after the instance exists.
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        // The second check inside the lock stops two threads that both passed the
                        // first check from creating two instances.
                        if (_instance == null)
                        {
                            _instance = new VipTendAddDetailBLL();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion
        #region "包含事务处理的相关函数"
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="aModel">新记录的数据</param>
        /// <param name="aTrans">数据库事务变量，是否有事务处理的区别就是该参数</param>
        /// <returns>空串表示失败，成功的话就是新记录的自动增加列值</returns>
        public string Add(VipTendAddDetailInfo aModel, IDbTransaction aTrans)
        {
            // Instance._ssDAL is the same object as this._ssDAL, because only one instance is ever
            // built. Passing a transaction lets this insert commit or roll back with the caller's
            // other writes.
            return Instance._ssDAL.ss_VipTendAddDetail_Add(aModel, aTrans);
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="aModel">新的数据--------CardId,ItemNo,SerialNo必须正确填入！</param>
        /// <param name="aTrans">数据库事务变量，是否有事务处理的区别就是该参数</param>
        public string Update(VipTendAddDetailInfo aModel, IDbTransaction aTrans)
        {
            // The data layer's string comes back unchanged. The key fields named in the parameter
            // note are not checked here.
            return Instance._ssDAL.ss_VipTendAddDetail_Upd(aModel, aTrans);
        }
        #endregion
        /// <summary>
        /// 取得储值项目的补充明细信息
        /// </summary>
        /// <param name="aCardId">卡号</param>
        /// <param name="aItemNo">储值项目号，若为空串则查出卡的全部储值项目的补充情况</param>
        /// <returns>表智，所有可用的补充项目的记录</returns>
        public DataTable GetDataTable(string aCardId, string aItemNo)
        {
            // This calls the valid-record query, so the table holds only rows the data layer
            // treats as usable, not every detail row.
            return _ssDAL.ss_VipTendAddDetail_GetValidRecord(aCardId, aItemNo);
        }
        /// <summary>
        /// 把表智的一行转换成模型类的实例对像
        /// </summary>
        /// <param name="aDR">数据来自表智的一行</param>
        /// <returns>模型类的实例</returns>
        public VipTendAddDetailInfo GetModelFromDataRow(DataRow aDR)
        {
            return _ssDAL._GetModelFromDataRow(aDR);
        }
        /// <summary>
        /// 把表智的指定一行转换成模型类的实例对像
        /// </summary>
        /// <param name="aDt">表智</param>
        /// <param name="aRowIndex">指定行号，必须是在有效的数据范围内，否则产生异常</param>
        /// <returns>模型类的实例</returns>
        public VipTendAddDetailInfo GetModelFromDataTable(DataTable aDt, int aRowIndex)
        {
            // aRowIndex is not range-checked here, so a row outside the table fails inside the
            // data layer.
            return _ssDAL._GetModelFromDataTable(aDt, aRowIndex);
        }
        /// <summary>
        /// 把表智的数据转换成模型类的实例数组
        /// </summary>
        /// <param name="aDt">表智</param>
        /// <returns>模型类的实例数组</returns>
        public List<VipTendAddDetailInfo> GetModelListFromDataTable(DataTable aDt)
        {
            return _ssDAL._GetModelListFromDataTable(aDt);
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <param name="aCardId">主关键字之一，不可为空串</param>
        /// <param name="aItemNo">主关键字之一，不可为空串</param>
        /// <returns>指定记录号的模型实例</returns>
        public VipTendAddDetailInfo GetModel(string aCardId, string aItemNo)
        {
            // The card and item number are forwarded without the non-empty check the parameter
            // notes require.
            return _ssDAL.ss_VipTendAddDetail_GetModel(aCardId, aItemNo);
        }
        /// <summary>
        /// 取得会员补充数组
        /// </summary>
        /// <param name="aCardId">主关键字之一，不可为空串</param>
        /// <param name="aItemNo">主关键字之一，不可为空串</param>
        /// <returns>指定的会员补充数组</returns>
        public List<VipTendAddDetailInfo> GetModelList(string aCardId, string aItemNo)
        {
            return _ssDAL.ss_VipTendAddDetail_GetModelList(aCardId, aItemNo);
        }
    }
}
