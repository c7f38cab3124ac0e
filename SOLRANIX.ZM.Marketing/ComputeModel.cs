namespace SOLRANIX.ZM.Marketing
{
    /// <summary>
    /// 计算Model
    /// </summary>
    public class ComputeModel
    {
        /// <summary>
        /// Empty by default. The existing comment lists SUM, AVG and VALUE as the expected names.
        /// </summary>
        public string mComputeName = "";            //"SUM"/"AVG"/"VALUE"
        /// <summary>
        /// When true, mParm1 acts as the condition and mParm2 as the value, as the existing comment
        /// states.
        /// </summary>
        public bool mHaveFontCondition;             //是否有条件[parm1 为条件parm2 为值]
        public string mCompareSymbol = "";          //计算符号
        public string mMathSymbol = "";             //计算方式
        /// <summary>
        /// The three parameter fields start as null. Readers must check them before dereferencing.
        /// </summary>
        public ComputeParam mParm1;                 //参数1
        public ComputeParam mParm2;                 //参数2
        public ComputeParam mComputeResult;         //计算处理
    }

    /// <summary>
    /// 计算Parm
    /// </summary>
    public class ComputeParam
    {
        /// <summary>
        /// Starts as an empty string, so an unset param compares unequal to every named code.
        /// </summary>
        public string mCodeNo = "";                 //"SUM"/"AVG"/"VALUE"/"Result"
        public string mSourceStr = "";              //来源规则[取值String都是大写]
        public string mTypeNo = "";                 //规则组成类型[0-大分类编号,1-分类编号]
        /// <summary>
        /// mIsAmt and mIsQty are independent flags. Both may be false or both true, and nothing
        /// here prevents either.
        /// </summary>
        public bool mIsAmt;                         //是否按金额
        public bool mIsQty;                         //是否按数量
    }
}
