using System;
using System.Collections.Generic;
using System.Data;
using SOLRANIX.ZM.Util;

namespace SOLRANIX.ZM.Util
{
    /// <summary>
    ///     数据库操作辅助类
    /// </summary>
    public static class LHDbUtils
    {
        /// <summary>
        ///     取出DataSet里表一的行数
        /// </summary>
        /// <param name="aDS">DataSet</param>
        /// <returns>行数</returns>
        public static int GetRowCountOfGataSet(DataSet aDS)
        {
            return 0;
        }

        /// <summary>
        ///     取出DataSet里表一的行数
        /// </summary>
        /// <param name="aTable">DataTable</param>
        /// <returns>行数</returns>
        public static int GetRowCountOfTable(DataTable aTable)
        {
            return 0;
        }

        /// <summary>
        ///     DataTable数据转换成List实体类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> GetModelListFromDT<T>(DataTable dt)
        {
            return null;
        }

        /// <summary>
        ///     DataTable数据转换成List实体类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static T GetModelFromDR<T>(DataRow dr)
        {
            return default(T);
        }
    }

    /// <summary>
    /// Reads typed values from a DataRow by field name. Overloads without a default take a fixed
    /// fallback instead.
    /// </summary>
    public class DbValueTrans
    {
        private static readonly string DefaultText;

        /// <summary>
        ///     获得类型为string的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <param name="aDefault">默认值</param>
        /// <returns></returns>
        public static string GetString(DataRow aDR, string aFieldName, string aDefault)
        {
            return null;
        }

        /// <summary>
        ///     获得类型为string的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <returns></returns>
        public static string GetString(DataRow aDR, string aFieldName)
        {
            return null;
        }

        /// <summary>
        ///     获得类型为decimal的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <param name="aDefault">默认值</param>
        /// <returns></returns>
        public static decimal GetDecimal(DataRow aDR, string aFieldName, decimal aDefault)
        {
            return 0;
        }

        /// <summary>
        ///     获得类型为decimal的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <returns></returns>
        public static decimal GetDecimal(DataRow aDR, string aFieldName)
        {
            return 0;
        }

        /// <summary>
        ///     获得类型为int的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <param name="aDefault">默认值</param>
        /// <returns></returns>
        public static int GetInt(DataRow aDR, string aFieldName, int aDefault)
        {
            return 0;
        }

        /// <summary>
        ///     获得类型为int的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <returns></returns>
        public static int GetInt(DataRow aDR, string aFieldName)
        {
            return 0;
        }

        /// <summary>
        ///     获得类型为datetime的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <param name="aDefault">默认值</param>
        /// <returns></returns>
        public static DateTime GetDatetime(DataRow aDR, string aFieldName, DateTime aDefault)
        {
            return DateTime.MinValue;
        }

        /// <summary>
        ///     获得类型为datetime的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <returns></returns>
        public static DateTime GetDatetime(DataRow aDR, string aFieldName)
        {
            return DateTime.MinValue;
        }

        /// <summary>
        ///     获得类型为datetime的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <param name="aDefault">默认值</param>
        /// <returns></returns>
        public static string GetDatetimeString(DataRow aDR, string aFieldName, string aDefault)
        {
            return null;
        }

        /// <summary>
        ///     获得类型为datetime的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <returns></returns>
        public static string GetDatetimeString(DataRow aDR, string aFieldName)
        {
            return null;
        }

        /// <summary>
        ///     获得类型为date的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <param name="aDefault">默认值</param>
        /// <returns></returns>
        public static string GetDateString(DataRow aDR, string aFieldName, string aDefault)
        {
            return null;
        }

        /// <summary>
        ///     获得类型为date的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <returns></returns>
        public static string GetDateString(DataRow aDR, string aFieldName)
        {
            return null;
        }

        /// <summary>
        ///     获得类型为blob的数据
        /// </summary>
        /// <param name="aDR">DataRow类型数据</param>
        /// <param name="aFieldName">要获得的字段名</param>
        /// <returns></returns>
        public static byte[] GetBlob(DataRow aDR, string aFieldName)
        {
            return null;
        }

        /// <summary>
        ///     Convert DBNull Obj to ZERO
        /// </summary>
        /// <param name="aObj">value</param>
        /// <returns>int</returns>
        public static int ObjToInt(object aObj)
        {
            return 0;
        }

        public static int ObjToInt(object aObj, int aDefaultValue)
        {
            return 0;
        }

        /// <summary>
        ///     Convert DBNull Obj to ZERO
        /// </summary>
        /// <param name="aObj">value</param>
        /// <returns>deciaml</returns>
        public static decimal ObjToDecimal(object aObj)
        {
            return 0;
        }

        public static decimal ObjToDecimal(object aObj, decimal aDefaultValue)
        {
            return 0;
        }

        /// <summary>
        ///     Convert DBNull Obj to Empty char. for trim Unused.
        /// </summary>
        /// <param name="aObj"></param>
        /// <returns></returns>
        public static string ObjToString(object aObj)
        {
            return null;
        }

        public static string ObjToString(object aObj, string aDefaultValue)
        {
            return null;
        }
    }

    /// <summary>
    /// The new() constraint lets the helpers create a fresh T for each row being converted into a
    /// model.
    /// </summary>
    public class DbConverertHelper<T> where T : new()
    {
        /// <summary>
        /// 转换表数据到列表中
        /// </summary>
        /// <param name="dt">要转换的表</param>
        /// <returns>实体列表</returns>
        public static List<T> DtToList(DataTable dt)
        {
            return null;
        }

        /// <summary>
        /// 转行数据到实体中
        /// </summary>
        /// <param name="dr">要转换的行</param>
        /// <returns>实体对象</returns>
        public static T DrToModel(DataRow dr)
        {
            return default(T);
        }

        //Model的通用处理
        /// <summary>
        /// 获得实体的插入语句
        /// </summary>
        /// <param name="nodel"></param>
        /// <returns></returns>
        public static SqlParam GetAddSql(T nodel)
        {
            return null;
        }

        /// <summary>
        /// 实体的更新数据语句
        /// </summary>
        /// <param name="nodel"></param>
        /// <returns></returns>
        public static SqlParam GetUpdateSql(T nodel, int aID)
        {
            return null;
        }

        /// <summary>
        /// 实体的删除数据语句
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string DelDataMethod(int id)
        {
            return null;
        }
    }
}
