/*
 * Keeps the logged-in operator's identity, rights and data-grant caches in static members shared
 * by the whole process. Simple values use auto-properties with initial defaults. The cashier flag,
 * grant type, grant data, area flag and the brand and category grants wrap static fields declared
 * at the end of the class. Nothing here loads or checks values; whatever is assigned is returned
 * unchanged until it is overwritten.
 */
using System;
using System.Data;

namespace SOLRANIX.ZM.Setting
{
    /// <summary>
    /// 操作员账号配置类_主要提取当前窗体的操作员权限相关的缓存数据信息
    /// </summary>
    public static class OperConfig
    {
        /**
         * 操作员编码
         */
        public static string OperId { get; set; } = "C";
        /**
         * 操作员姓名
         */
        public static string OperName { get; set; } = "";
        /**
         * 操作员权限
         */
        public static string OperRight { get; set; } = "F";
        /**
         * 价格权限
         */
        public static string PriceRight { get; set; } = "B";
        /**
         * 最大折扣
         */
        public static decimal RightDiscountRate { get; set; } = 1;
        /**
         * 最大品类
         */
        public static string RightItemClsNo { get; set; } = "";


        /**
         * 缓存登录收银的操作员权限 R80可做验证使用
         */
        public static Boolean CashierFlag
        {
            // Plain pass-through to mCashierFlag, which is false until assigned.
            get
            {
                return mCashierFlag;
            }
            set
            {
                mCashierFlag = value;
            }
        }
        /// <summary>
        /// 缓存授权类型 M门店 C品类B品牌F功能
        /// </summary>
        public static String DataGrantType
        {
            get
            {
                return mDataGrantType;
            }
            set
            {
                mDataGrantType = value;
            }
        }
        /// <summary>
        /// 缓存授权类型分类数据
        /// </summary>
        public static DataTable FuncGrantData
        {
            // Null until assigned, so readers must check before using the table's rows.
            get
            {
                return mFuncGrantData;
            }
            set
            {
                mFuncGrantData = value;
            }
        }
        /// <summary>
        /// 缓存运营标识
        /// </summary>
        public static Boolean IsAreaOper
        {
            get
            {
                return mIsAreaOper;
            }
            set
            {
                mIsAreaOper = value;
            }
        }
        /// <summary>
        /// 缓存品牌授权数据
        /// </summary>
        public static string ItemBrandDataGrant
        {
            get
            {
                return mItemBrandDataGrant;
            }
            set
            {
                mItemBrandDataGrant = value;
            }
        }
        /// <summary>
        /// 缓存品类授权数据
        /// </summary>
        public static string ItemClsDataGrant
        {
            get
            {
                return mItemClsDataGrant;
            }
            set
            {
                mItemClsDataGrant = value;
            }
        }
        //数据结构的配置 
        static bool mCashierFlag = false;
        /// <summary>
        /// These static fields hold their initial values before any member is first read; the grant
        /// strings start empty rather than null.
        /// </summary>
        static string mDataGrantType = "";
        static System.Data.DataTable mFuncGrantData = null;
        static bool mIsAreaOper = false;
        static string mItemBrandDataGrant = "";
        static string mItemClsDataGrant = "";
    }
}
