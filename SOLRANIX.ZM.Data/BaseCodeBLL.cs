/*
 * Turns base code rows into BaseCodeInfo models and looks codes up by type code: one row, a row
 * picked by index or a whole table can be converted, and a type code yields a table or a model
 * list. Every method here returns null for any input, so each caller has to check the result for
 * null.
 */
using System.Collections.Generic;
using SOLRANIX.ZM.Common;
using SOLRANIX.ZM.DAO;
using System.Data;

namespace SOLRANIX.ZM.Data
{
    public class BaseCodeBLL
    {
        public readonly string CLASS_NAME;

        


        /// <summary>
        /// 从数据行中获取基础码表对象.
        /// </summary>
        public BaseCodeInfo GetModelFromDataRow(DataRow aDR)
        {
            
            return null;
        }
        /// <summary>
        /// 从数据表第aRowIndex行中获取基础码表对象.
        /// </summary>
        public BaseCodeInfo GetModelFromDataTable(DataTable aDT, int aRowIndex)
        {
            
            return null;
        }
        /// <summary>
        /// 从数据表中获取基础码表对象集合.
        /// </summary>
        public List<BaseCodeInfo> GetModelListFromDataTable(DataTable aDT)
        {
            
            return null;
        }
        /// <summary>
        /// 获取指定类型编码的数据表表.
        /// </summary>
        public DataTable GetDataTable(string aTypeNo)
        {
            return null;

        }
        /// <summary>
        /// 获取指定类型编码的对象数组.
        /// </summary>
        public List<BaseCodeInfo> GetModelList(string aTypeNo)
        {
            
            return null;
        }
    }
}
