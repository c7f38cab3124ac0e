/*
 * Holds the settings for one grid column as plain get/set properties over private fields, with no
 * validation and no calculation anywhere in the class. Each constructor overload assigns the same
 * core defaults and then overwrites the few fields named by its parameters. Properties can change
 * any value after construction, and no call order is needed. The class is marked Serializable, so
 * every field, including the referenced DataTable, goes into a serialized copy.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Data;

namespace SOLRANIX.ZM.GarviLio {
    /// <summary>
    /// Holds the display and behaviour settings for one grid column. Every constructor starts from
    /// the same defaults: read-only, visible, a new column, text box control, normal type, left
    /// aligned, no price grant and no sum.
    /// </summary>
    [Serializable]
    public class DGVColumnParm {
        /// <summary>
        /// No constructor checks names for null or empty; they are stored exactly as passed.
        /// </summary>
        private string _columnName;
	    private string _headText;
	    private EDGVColumnCtrlType _ctlType;
	    private EDGVColumnType _columnType;
	    private EAlignType _columnAlignType;
	    /// <summary>
	    /// Only the two overloads that take a DataTable fill this field, and neither checks for
	    /// null; otherwise it is null until DtData is set.
	    /// </summary>
	    private DataTable _dtData;
	    /// <summary>
	    /// No constructor sets this field or the format string below, so both stay null unless
	    /// assigned through their properties.
	    /// </summary>
	    private string _calculateType;
	    private string _globalFormatString;
	    /// <summary>
	    /// True from every constructor except the status overload, which sets it to false.
	    /// </summary>
	    private bool _isNewColumn;
	    private bool _isReadonly;
	    /// <summary>
	    /// Only the status overload sets this flag and StatusText; all other constructors leave
	    /// them false and null.
	    /// </summary>
	    private bool _isStatus;
	    /// <summary>
	    /// Only the nine-argument overload or the IsSum setter can make this true.
	    /// </summary>
	    private bool _isSum;
	    private bool _isVisiable;
	    /// <summary>
	    /// Set from a parameter only by the five-argument align/price overload and the
	    /// nine-argument overload; every other constructor stores None.
	    /// </summary>
	    private EDGVClumnPriceType _priceGrant;
	    private string _statusText;
	    /// <summary>
	    /// The value is never computed inside this class. It keeps whatever a caller assigns,
	    /// starting at zero.
	    /// </summary>
	    private decimal _sumDec;
	    private int _width;

        /// <summary>
        /// Free text that this class never reads or interprets.
        /// </summary>
        public string CalculateType {
		    get { return _calculateType; }
		    set { _calculateType = value; }
	    }

        /// <summary>
        /// The setter can replace the ComboBox that the five-argument DataTable overload forces.
        /// </summary>
        public EDGVColumnCtrlType ColumnCtlType {
		    get { return _ctlType; }
		    set { _ctlType = value; }
	    }

        public string ColumnName {
		    get { return _columnName; }
		    set { _columnName = value; }
	    }

        public EAlignType ColumnAlignType {
            get { return _columnAlignType; }
            set { _columnAlignType = value; }
        }

	    /// <summary>
	    /// The getter returns the same table instance the caller supplied, not a copy.
	    /// </summary>
	    public DataTable DtData {
		    get { return _dtData; }
		    set { _dtData = value; }
	    }

        public EDGVColumnType ColumnType {
            get { return _columnType; }
            set { _columnType = value; }
        }

        /// <summary>
        /// Stored as given; the class applies no formatting with it.
        /// </summary>
        public string GlobalFormatString {
            get { return _globalFormatString; }
            set { _globalFormatString = value; }
        }

        public string HeadText {
            get { return _headText; }
            set { _headText = value; }
        }

        public bool IsNewColumn {
            get { return _isNewColumn; }
            set { _isNewColumn = value; }
        }

        /// <summary>
        /// True from every constructor except the three that take aReadOnly.
        /// </summary>
        public bool IsReadonly {
            get { return _isReadonly; }
            set { _isReadonly = value; }
        }

        public bool IsStatus {
            get { return _isStatus; }
            set { _isStatus = value; }
        }

        public bool IsSum {
            get { return _isSum; }
            set { _isSum = value; }
        }

        public bool IsVisiable {
            get { return _isVisiable; }
            set { _isVisiable = value; }
        }

        public EDGVClumnPriceType PriceGrant {
            get { return _priceGrant; }
            set { _priceGrant = value; }
        }

        public string StatusText {
            get { return _statusText; }
            set { _statusText = value; }
        }

        /// <summary>
        /// The getter returns whatever was last assigned and is not derived from IsSum or the
        /// table.
        /// </summary>
        public decimal SumDec {
            get { return _sumDec; }
            set { _sumDec = value; }
        }

        /// <summary>
        /// The setter, like the constructors, keeps any int, including zero or a negative value.
        /// </summary>
        public int Width {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Sets only the defaults. ColumnName, HeadText and Width stay null, null and 0 until the
        /// properties are set.
        /// </summary>
        public DGVColumnParm() {
            // Fields not assigned here keep the language defaults: null for CalculateType,
            // GlobalFormatString, StatusText and DtData, false for IsStatus, and 0 for SumDec.
            this._isReadonly = true;
            this._isVisiable = true;
            this._isNewColumn = true;
            this._priceGrant = EDGVClumnPriceType.None;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            this._columnType = EDGVColumnType.Normal;
            this._columnAlignType = EAlignType.Left;
            this._isSum = false;
        }

        /// <summary>
        /// Width stays 0, because this overload does not set it.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText) {
            this._columnName = aColumnName;
            this._headText = aHeadText;

            this._isReadonly = true;
            this._isVisiable = true;
            this._isNewColumn = true;
            this._priceGrant = EDGVClumnPriceType.None;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            this._columnType = EDGVColumnType.Normal;
            this._columnAlignType = EAlignType.Left;
            this._isSum = false;
        }

        /// <summary>
        /// Width is stored as given. Zero or a negative value is not checked here.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText,int aWidth) {
            this._columnName = aColumnName;
            this._headText = aHeadText;
	        this._isVisiable=true;
	        this._isReadonly=true;
            this._isNewColumn = true;
            this._priceGrant = EDGVClumnPriceType.None;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            this._columnType = EDGVColumnType.Normal;
            this._columnAlignType = EAlignType.Left;
            this._isSum = false;

            this._width = aWidth;
        }

        /// <summary>
        /// Same settings as the three-argument overload, except that alignment comes from
        /// aAlignType instead of Left.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText, int aWidth, EAlignType aAlignType) {
            this._columnName = aColumnName;
            this._headText = aHeadText;
            this._isVisiable = true;
            this._isReadonly = true;
            this._isNewColumn = true;
            this._priceGrant = EDGVClumnPriceType.None;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            this._columnType = EDGVColumnType.Normal;

            this._width = aWidth;
            this._columnAlignType = aAlignType;
            this._isSum = false;
        }

        /// <summary>
        /// A bool in fourth place resolves to this overload, so new DGVColumnParm("c", "h", 80,
        /// false) hides the column but leaves it read-only.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText, int aWidth, bool aVisiable) {
            this._columnName = aColumnName;
            this._headText = aHeadText;
            this._isVisiable = aVisiable;
            this._isReadonly = true;
            this._isNewColumn = true;
            this._priceGrant = EDGVClumnPriceType.None;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            this._columnType = EDGVColumnType.Normal;

            this._width = aWidth;
            this._columnAlignType = EAlignType.Left;
            this._isSum = false;
        }

        /// <summary>
        /// PriceGrant comes from aPriceGrantType, while visibility, read-only and control type keep
        /// the defaults.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText, int aWidth, EAlignType aAlignType, EDGVClumnPriceType aPriceGrantType) {
            this._columnName = aColumnName;
            this._headText = aHeadText;
            this._isVisiable = true;
            this._isReadonly = true;
            this._isNewColumn = true;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            this._columnType = EDGVColumnType.Normal;
            this._priceGrant = aPriceGrantType;

            this._width = aWidth;
            this._columnAlignType = aAlignType;
            this._isSum = false;
        }

        /// <summary>
        /// A bool after the alignment sets read-only, so new DGVColumnParm("c", "h", 80,
        /// EAlignType.Right, false) gives a visible, editable, right-aligned column.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText, int aWidth, EAlignType aAlignType, bool aReadOnly) {
            this._columnName = aColumnName;
            this._headText = aHeadText;
            this._isVisiable = true;
            this._isReadonly = aReadOnly;
            this._isNewColumn = true;
            this._priceGrant = EDGVClumnPriceType.None;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            this._columnType = EDGVColumnType.Normal;

            this._width = aWidth;
            this._columnAlignType = aAlignType;
            this._isSum = false;
        }

        /// <summary>
        /// The control-type argument is ignored and the column always becomes a ComboBox. Use the
        /// overload with aReadOnly to get the control type that is passed.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText, int aWidth, EDGVColumnCtrlType aColumnType, DataTable aDT) {
            this._columnName = aColumnName;
            this._headText = aHeadText;
            this._isVisiable = true;
            // Read-only is fixed at true here; editing is possible only by setting IsReadonly
            // afterwards.
            this._isReadonly = true;
            this._isNewColumn = true;
            this._priceGrant = EDGVClumnPriceType.None;
            this._columnType = EDGVColumnType.Normal;
            this._ctlType = EDGVColumnCtrlType.CombBox;
            // The table is stored by reference, so later changes to it show through this setting.
            this._dtData = aDT;

            this._width = aWidth;
            this._columnAlignType = EAlignType.Left;
            this._isSum = false;
        }

        /// <summary>
        /// This is the only constructor that sets IsNewColumn to false. It also records the status
        /// flag and the status text.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText, int aWidth, bool aIsStatus, string aStatusText) {
            // ColumnType stays Normal and control type TextBox, so the status text only sits
            // beside an ordinary text column.
            this._columnName = aColumnName;
            this._headText = aHeadText;
            this._isVisiable = true;
            this._isReadonly = true;
            this._isNewColumn = false;
            this._priceGrant = EDGVClumnPriceType.None;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            this._columnType = EDGVColumnType.Normal;

            this._isStatus = aIsStatus;
            this._statusText = aStatusText;

            this._width = aWidth;
            this._columnAlignType = EAlignType.Left;
            this._isSum = false;
        }

        /// <summary>
        /// Unlike the five-argument overload, this one keeps the given control type and read-only
        /// flag.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText, int aWidth, EDGVColumnCtrlType aColumnType, DataTable aDT, bool aReadOnly) {
            this._columnName = aColumnName;
            this._headText = aHeadText;
            this._isVisiable = true;
            this._isReadonly = aReadOnly;
            this._isNewColumn = true;
            this._priceGrant = EDGVClumnPriceType.None;
            this._columnType = EDGVColumnType.Normal;
            this._ctlType = aColumnType;
            // The table is kept by reference here as well, so rows added to it later are seen
            // through DtData.
            this._dtData = aDT;

            this._width = aWidth;
            this._columnAlignType = EAlignType.Left;
            this._isSum = false;
        }

        /// <summary>
        /// The only overload that sets IsSum, the column type, visibility and read-only together.
        /// The control type stays TextBox.
        /// </summary>
        public DGVColumnParm(string aColumnName, string aHeadText, int aWidth, EAlignType aAlignType,
            bool aIsSum, EDGVColumnType aFormatType, EDGVClumnPriceType aPriceGrantType, bool aVisiable,
            bool aReadOnly) {
            this._columnName = aColumnName;
            this._headText = aHeadText;
            this._isVisiable = aVisiable;
            this._isReadonly = aReadOnly;
            this._isNewColumn = true;
            this._priceGrant = aPriceGrantType;
            this._ctlType = EDGVColumnCtrlType.TextBox;
            // aFormatType goes into ColumnType; GlobalFormatString is not touched and stays null.
            this._columnType = aFormatType;

            this._width = aWidth;
            this._columnAlignType = aAlignType;
            this._isSum = aIsSum;
        }
    }
}
