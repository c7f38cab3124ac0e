/*
 * Describes one promotion plan and its rule: store, codes, name, flag strings, condition and
 * result text, a parameter dictionary and an assigned salesperson. A wrapper class pairs a plan
 * with a marketing code and price. PlanMasterInfo's properties only pass values to and from their
 * fields, and its Clone copies the object shallowly, so reference members stay shared.
 * PlanMasterExtend exposes public fields and has no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace SOLRANIX.ZM.Data
{
    /// <summary>
    /// 方案信息
    /// </summary>
    [Serializable]
    public class PlanMasterInfo
    {
        #region 方法

        /// <summary>
        /// The class does not declare ICloneable, so this method cannot be reached through that
        /// interface; it only works when called on PlanMasterInfo itself. MemberwiseClone copies
        /// the references of DicParm and CurSaleMan, not their contents. Adding a key to the
        /// clone's dictionary, say DicParm["x"] = "1", also shows up in the original, but assigning
        /// a new dictionary to the clone does not.
        /// </summary>
        public object Clone()
        {
            object o = null;
            try
            {
                o = this.MemberwiseClone();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return o;
        }

        #endregion


        #region 属性变量
        private string _branch_no;                          //门店编号
        private DateTime _confirm_date;                     //确认时间
        private SaleManInfo _CurSaleMan;                    //所属销售员
        /// <summary>
        /// No constructor creates this dictionary, so DicParm is null until a caller assigns one.
        /// Reading a key before that throws NullReferenceException.
        /// </summary>
        private Dictionary<string, string> _DicParm;        //方案参数
        private string _plan_name;                          //方案名称
        private string _plan_no;                            //方案编码
        private string _plu_flag;                           //是否全场商品
        private string _range_flag;                         //是否全场时间
        /// <summary>
        /// This int is zero until set, and nothing here assigns row numbers or checks them for
        /// uniqueness.
        /// </summary>
        private int _row_id;                                //方案序号
        private string _rule_condition;                     //条件内容
        private string _rule_describe;                      //规则描述
        private string _rule_flag;                          //规则标志
        private string _rule_no;                            //规则编码
        private string _rule_result;                        //规则结果
        private string _vip_type;                           //方案属性类型

        #endregion
        #region 属性
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// 确认时间
        /// </summary>
        public DateTime confirm_date
        {
            get { return _confirm_date; }
            set { _confirm_date = value; }
        }
        /// <summary>
        /// 所属销售员
        /// </summary>
        public SaleManInfo CurSaleMan
        {
            get { return _CurSaleMan; }
            set { _CurSaleMan = value; }
        }
        /// <summary>
        /// 方案参数
        /// </summary>
        public Dictionary<string, string> DicParm
        {
            get { return _DicParm; }
            set { _DicParm = value; }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string plan_name
        {
            get { return _plan_name; }
            set { _plan_name = value; }
        }
        /// <summary>
        /// 方案编码
        /// </summary>
        public string plan_no
        {
            get { return _plan_no; }
            set { _plan_no = value; }
        }
        /// <summary>
        /// 是否全场商品
        /// </summary>
        public string plu_flag
        {
            get { return _plu_flag; }
            set { _plu_flag = value; }
        }
        /// <summary>
        /// 是否全场时间
        /// </summary>
        public string range_flag
        {
            get { return _range_flag; }
            set { _range_flag = value; }
        }
        /// <summary>
        /// 方案序号
        /// </summary>
        public int row_id
        {
            get { return _row_id; }
            set { _row_id = value; }
        }
        /// <summary>
        /// 条件内容
        /// </summary>
        public string rule_condition
        {
            get { return _rule_condition; }
            set { _rule_condition = value; }
        }
        /// <summary>
        /// 规则描述
        /// </summary>
        public string rule_describe
        {
            get { return _rule_describe; }
            set { _rule_describe = value; }
        }
        /// <summary>
        /// 规则标志
        /// </summary>
        public string rule_flag
        {
            get { return _rule_flag; }
            set { _rule_flag = value; }
        }
        /// <summary>
        /// 规则编码
        /// </summary>
        public string rule_no
        {
            get { return _rule_no; }
            set { _rule_no = value; }
        }
        /// <summary>
        /// 规则结果
        /// </summary>
        public string rule_result
        {
            get { return _rule_result; }
            set { _rule_result = value; }
        }
        /// <summary>
        /// 方案属性类型
        /// </summary>
        public string vip_type
        {
            get { return _vip_type; }
            set { _vip_type = value; }
        }
        #endregion
    }

    /// <summary>
    /// 方案信息扩展类
    /// </summary>
    [Serializable]
    public class PlanMasterExtend
    {
        /// <summary>
        /// This public field holds a reference and is null until set. The class has no Clone, so
        /// two wrappers given the same plan share it and see each other's edits to it.
        /// </summary>
        public PlanMasterInfo PlanModel;

        //判断开关折扣时用到
        public string mMarketingNo;
        /// <summary>
        /// This field is zero by default, so a wrapper whose price was never set cannot be told
        /// apart from one set to zero.
        /// </summary>
        public decimal mMarketingPrice;
    }
}
