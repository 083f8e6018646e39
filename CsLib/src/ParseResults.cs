/*
 * Result types that describe the outcome of parsing user input: a status with a reason, plus the
 * parsed value in a form that depends on the type. ResultOfParse works out IsOk and IsBad from the
 * status and the IsEmptyConsideredOk flag. Its Complain methods report a failure through the
 * running IApp's Interlocution and then return focus to the control the input came from.
 * ResultOfParseForNumber keeps its value in one of two slots, decimal or Int64, and every setter
 * clears the other slot. The remaining subclasses add value forms for money, time, intervals,
 * dates, folders, text patterns and booleans.
 */
namespace CsLib {
    using System;
    using System.Text;

    using System.Windows;
    using System.Windows.Controls;


    public class ResultOfParse {
        /// <summary>
        /// Public, so it can be set without going through Status. Status reads and writes this same
        /// field.
        /// </summary>
        public ParseStatus _eStatus;
        private bool _isEmptyConsideredOk = false;
        protected string _reason;

        public ResultOfParse() {
            // A new result starts as Invalid, which counts as neither IsBad nor IsOk until a
            // parser sets a real status.
            this.Status = ParseStatus.Invalid;
        } // CTOR
        /// <summary>
        /// The base class shows the reason only for bad results and does not use the flag, which
        /// subclasses use to add detail. For example, Bad with reason "too long" gives "Bad: too
        /// long".
        /// </summary>
        protected virtual string ToInnerString(bool includeDetails) {
            if (this.IsBad) {
                return (this.Status.ToString() + ": " + this.Reason);
            } else {
                return (this.Status.ToString());
            }
        }
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append(this.ToInnerString(true));
            sb.Append("}");
            return sb.ToString();
        } // method ToString
        public bool IsBad {
            get {
                // Empty counts as bad only while IsEmptyConsideredOk is false. A status outside
                // the three listed here, such as Invalid, is never bad.
                return ((_eStatus == ParseStatus.Bad) ||
                    (_eStatus == ParseStatus.Ambiquous) ||
                    ((_eStatus == ParseStatus.Empty) && (!this._isEmptyConsideredOk)));
            }
        } // property IsBad
        public bool IsEmpty {
            get {
                return (_eStatus == ParseStatus.Empty);
            }
        } // property IsEmpty

        public bool IsEmptyConsideredOk {
            get {
                return this._isEmptyConsideredOk;
            }
            set {
                this._isEmptyConsideredOk = value;
            }
        } // property IsEmptyConsideredOk

        public bool IsOk {
            get {
                // Empty counts as OK only when the flag allows it, and otherwise only the Ok
                // status counts. IsOk and IsBad are therefore both false for Invalid.
                if ((_eStatus == ParseStatus.Empty) && this._isEmptyConsideredOk) {
                    return true;
                } else {
                    return (_eStatus == ParseStatus.Ok);
                }
            }
        } // property IsOk

        public ParseStatus Status {
            get {
                return _eStatus;
            }
            set {
                _eStatus = value;
            }
        } // property Status

        public string Reason {
            get {
                return _reason;
            }
            set {
                _reason = value;
            }
        } // property Reason
        /// <summary>
        /// Does nothing at all unless Application.Current is an IApp. The caption already carries
        /// the product name because it goes through the two-argument NotifyUserOfMistake, which
        /// adds no prefix, and the message is the detail followed by Reason.
        /// </summary>
        public void Complain(string sIdentifyingName, string sDetail) {
            IApp app = Application.Current as IApp;
            if (app != null) {
                string caption = app.ProductName + ":  Problem with what you entered for " + sIdentifyingName;
                app.TheInterlocution.NotifyUserOfMistake(sDetail + " " + this.Reason, caption);
                // Puts focus back on the offending input, and for a TextBox selects its text so
                // that typing replaces it.
                if (this.ControlItCameFrom != null) {
                    this.ControlItCameFrom.Focus();
                    if (this.ControlItCameFrom is TextBox) {
                        ((TextBox)this.ControlItCameFrom).SelectAll();
                    }
                }
            }
        } // method Complain

        /// <summary>
        /// Same flow as Complain, but the message is only the caller's detail, because an empty
        /// input has no Reason worth showing.
        /// </summary>
        public void ComplainAboutEmptiness(string sIdentifyingName, string sDetail) {
            IApp app = Application.Current as IApp;
            if (app != null) {
                string caption = app.ProductName + ":  You did not enter " + sIdentifyingName;
                app.TheInterlocution.NotifyUserOfMistake(sDetail, caption);
                if (this.ControlItCameFrom != null) {
                    this.ControlItCameFrom.Focus();
                    if (this.ControlItCameFrom is TextBox) {
                        ((TextBox)this.ControlItCameFrom).SelectAll();
                    }
                }
            }
        } // method ComplainAboutEmptiness
        public void ComplainAboutEmptiness(string sIdentifyingName) {
            IApp app = Application.Current as IApp;
            if (app != null) {
                // Uses the one-argument overload, so the title is the app prefix plus a rotating
                // dismay phrase rather than the product-name caption.
                app.TheInterlocution.NotifyUserOfMistake("You need to enter a value for " + sIdentifyingName);
                if (this.ControlItCameFrom != null) {
                    this.ControlItCameFrom.Focus();
                    if (this.ControlItCameFrom is TextBox) {
                        ((TextBox)this.ControlItCameFrom).SelectAll();
                    }
                }
            }
        } // method ComplainAboutEmptiness

        public System.Windows.Controls.Control ControlItCameFrom {
            get { return (System.Windows.Controls.Control)this._controlItCameFrom; }
            set { this._controlItCameFrom = value; }
        }
        // Held as object, so that the results also load where WPF's framework is absent.
        private object _controlItCameFrom;
    } // class ResultOfParse


    /// <summary>
    /// The parsed number lives in either _ndDecimalValue or _ndInt64Value, never both, because each
    /// setter clears the other slot. Getters try the decimal slot first, then the Int64 slot, then
    /// return 0 or null.
    /// </summary>
    public class ResultOfParseForNumber : ResultOfParse {
        protected decimal? _ndDecimalValue = null;
        protected Int64? _ndInt64Value = null;
        protected bool _isTooLow = false;
        protected bool _isTooHigh = false;
        protected decimal? _ndUpperLimit = null;
        protected bool _isOrdinal = false;
        protected bool _isNegativeOk = false;
        protected bool _isNegative = false;
        protected bool _isFractionalPartOk = false;
        protected bool _hasFractionalPart = false;
        protected bool _isHexadecimalInput = false;

        public ResultOfParseForNumber() {
        } // CTOR
        /// <summary>
        /// Reads as 0 when neither slot is set, so use NullableDecimalValue to tell a real 0 from
        /// no value.
        /// </summary>
        public decimal DecimalValue {
            get {
                if (_ndDecimalValue != null) {
                    return (decimal)_ndDecimalValue;
                } else if (_ndInt64Value != null) {
                    return (decimal)_ndInt64Value;
                } else {
                    return (decimal)0;
                }
            }
            set {
                _ndInt64Value = null;   // Just one or the other at a time.
                _ndDecimalValue = value;
            }
        } // property DecimalValue
        /// <summary>
        /// Converting to double can lose precision for large decimal or Int64 values.
        /// </summary>
        public double DoubleValue {
            get {
                if (_ndDecimalValue != null) {
                    return (double)((decimal)_ndDecimalValue);
                } else if (_ndInt64Value != null) {
                    return (double)((Int64)_ndInt64Value);
                } else {
                    return (double)0;
                }
            }
        } // property DoubleValue

        public bool IsTooLow {
            get {
                return _isTooLow;
            }
            set {
                _isTooLow = value;
            }
        } // property IsTooLow
        public bool IsTooHigh {
            get {
                return _isTooHigh;
            }
            set {
                _isTooHigh = value;
            }
        } // property IsTooHigh
        public bool Is64BitIntegerValue {
            get {
                // True only for a value in the Int64 slot above 2147483647. For example,
                // 3000000000 set through Integer64BitValue gives true, while the same number set
                // through DecimalValue gives false because the decimal slot is not checked.
                return ((_ndInt64Value != null) && ((Int64)_ndInt64Value > 2147483647));
            }
        }

        public decimal? UpperLimit {
            get {
                return _ndUpperLimit;
            }
            set {
                _ndUpperLimit = value;
            }
        }

        public decimal? NullableDecimalValue {
            get {
                // Takes a copy of the decimal slot, so the first and last branches return that
                // slot's value, which is null in the last branch.
                decimal? ndMatch = _ndDecimalValue;   // Copy struct.
                if (_ndDecimalValue != null) {
                    return ndMatch;
                } else if (_ndInt64Value != null) {
                    return (decimal)((Int64)_ndInt64Value);
                } else {
                    return ndMatch;
                }
            }
            set {
                _ndDecimalValue = value;
                _ndInt64Value = null;
            }
        } // property NullableDecimalValue

        /// <summary>
        /// The Int64 slot is narrowed to int, which keeps only the low 32 bits in an unchecked
        /// context. A decimal is truncated toward zero and throws OverflowException if it is
        /// outside the int range.
        /// </summary>
        public int? NullableIntegerValue {
            get {
                if (_ndInt64Value != null) {
                    if (_ndInt64Value != null) { return ((int)((Int64)_ndInt64Value)); } else { return null; }
                } else if (_ndDecimalValue != null) {
                    return (int)((decimal)_ndDecimalValue);
                } else {
                    return null;
                }
            }
            set {
                _ndInt64Value = (Int64?)value;
                _ndDecimalValue = null;
            }
        } // property NullableIntegerValue

        /// <summary>
        /// Same narrowing as NullableIntegerValue, but returns 0 instead of null when both slots
        /// are empty.
        /// </summary>
        public int IntegerValue {
            get {
                if (_ndInt64Value != null) {
                    return (int)((Int64)_ndInt64Value);
                } else if (_ndDecimalValue != null) {
                    return (int)((decimal)_ndDecimalValue);
                } else {
                    return 0;
                }
            }
            set {
                _ndInt64Value = (Int64)value;
                _ndDecimalValue = null;
            }
        } // property IntegerValue
        /// <summary>
        /// A decimal value is truncated toward zero, so 7.9 reads as 7, and it throws
        /// OverflowException when outside the Int64 range.
        /// </summary>
        public Int64 Integer64BitValue {
            get {
                if (_ndInt64Value != null) {
                    return (Int64)_ndInt64Value;
                } else if (_ndDecimalValue != null) {
                    return (Int64)((decimal)_ndDecimalValue);
                } else {
                    return 0;
                }
            }
            set {
                _ndInt64Value = value;
                _ndDecimalValue = null;
            }
        } // property Integer64BitValue

        public bool IsOrdinal {
            get {
                return _isOrdinal;
            }
            set {
                _isOrdinal = value;
            }
        } // property IsOrdinal
        public bool IsNegativeOk {
            get {
                return _isNegativeOk;
            }
            set {
                _isNegativeOk = value;
            }
        } // property IsNegativeOk
        public bool IsNegative {
            get {
                return _isNegative;
            }
            set {
                _isNegative = value;
            }
        } // property IsNegative
        public bool IsFractionalPartOk {
            get {
                return _isFractionalPartOk;
            }
            set {
                _isFractionalPartOk = value;
            }
        } // property IsFractionalPartOk
        public bool HasFractionalPart {
            get {
                return _hasFractionalPart;
            }
            set {
                _hasFractionalPart = value;
            }
        } // property HasFractionalPart
        public bool IsHexadecimalInput {
            get {
                return _isHexadecimalInput;
            }
            set {
                _isHexadecimalInput = value;
            }
        } // property IsHexadecimalInput

        /// <summary>
        /// Appends the value only when it sits in the decimal slot, so a value set through the
        /// integer setters is not printed. Flags are added only for a result that is not bad and
        /// only when details are asked for. For example, Ok with 3.5 and IsNegative gives
        /// "Ok[3.5],IsNegative".
        /// </summary>
        protected override string ToInnerString(bool bIncludeDetails) {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.ToInnerString(bIncludeDetails));
            if (!this.IsBad) {
                if (this._ndDecimalValue != null) {
                    sb.Append("[");
                    sb.Append(this._ndDecimalValue.ToString());
                    sb.Append("]");
                }
                if (bIncludeDetails) {
                    if (this.IsOrdinal) {
                        sb.Append(",IsOrdinal");
                    }
                    if (this.IsNegative) {
                        sb.Append(",IsNegative");
                    }
                    if (this.HasFractionalPart) {
                        sb.Append(",HasFractionalPart");
                    }
                }
            }
            return sb.ToString();
        } // method ToInnerString

        /// <summary>
        /// The first matching case picks the message: a negative value that is not allowed, then a
        /// fractional part that is not allowed, then empty input, and otherwise a general
        /// not-a-number message. For example, IsNegative with IsNegativeOk false gives "… needs to
        /// be a positive number - " followed by Reason.
        /// </summary>
        public void Complain(string sIdentifyingName) {
            IApp app = Application.Current as IApp;
            if (app != null) {
                string sNumberDetail;
                if (this.IsNegative && !this.IsNegativeOk) {
                    sNumberDetail = StringLib.Capitalized(sIdentifyingName) + " needs to be a positive number"
                        + " - " + this.Reason + ".";
                } else if (this.HasFractionalPart && !this.IsFractionalPartOk) {
                    sNumberDetail = StringLib.Capitalized(sIdentifyingName) + " needs to be a whole integer number"
                        + " - " + this.Reason + ".";
                } else if (this.IsEmpty) {
                    // When the name already contains "number", the wording switches to "a value
                    // for" so that the sentence does not say "a number for … number".
                    if (sIdentifyingName.Contains("number")) {
                        sNumberDetail = "You need to enter a value for " + sIdentifyingName + ".";
                    } else {
                        sNumberDetail = "You need to enter a number for " + sIdentifyingName + ".";
                    }
                } else {
                    sNumberDetail = StringLib.Capitalized(sIdentifyingName) + " needs to be a number"
                        + " - " + this.Reason + ".";
                }
                // The one-argument overload gives a title of the app prefix plus a dismay phrase.
                app.TheInterlocution.NotifyUserOfMistake(sNumberDetail);
                if (this.ControlItCameFrom != null) {
                    this.ControlItCameFrom.Focus();
                    if (this.ControlItCameFrom is TextBox) {
                        ((TextBox)this.ControlItCameFrom).SelectAll();
                    }
                }
            }
        } // method Complain
    } // class ResultOfParseForNumber

    public class ResultOfParseForBoolean : ResultOfParse {
        protected bool? _nBooleanValue = null;

        public ResultOfParseForBoolean() {
        } // CTOR

        /// <summary>
        /// Reads 1 only for a stored true, so null reads as 0. When set, 0 gives false and any
        /// other value, including negatives, gives true.
        /// </summary>
        public int IntegerValue {
            get {
                if ((_nBooleanValue != null) && ((bool)_nBooleanValue)) {
                    return 1;
                } else {
                    return 0;
                }
            }
            set {
                if (value == 0) {
                    this._nBooleanValue = false;
                } else {
                    this._nBooleanValue = true;
                }
            }
        } // property IntegerValue

        /// <summary>
        /// A null value reads as false. Use NullableBooleanValue to tell null apart from false.
        /// </summary>
        public bool BooleanValue {
            get {
                return ((_nBooleanValue != null) && ((bool)_nBooleanValue));
            }
            set {
                _nBooleanValue = value;
            }
        } // property BooleanValue

        public bool? NullableBooleanValue {
            get {
                return this._nBooleanValue;
            }
            set {
                this._nBooleanValue = value;
            }
        } // property NullableBooleanValue
    } // class ResultOfParseForBoolean


    public class ResultOfParseForFolder : ResultOfParse {
        /// <summary>
        /// These three flags start false. IsDiskDefault, Folder and DriveLetter keep their default
        /// values until a parser sets them.
        /// </summary>
        public ResultOfParseForFolder() {
            this.IsDiskValid = false;
            this.IsFormatValid = false;
            this.Exists = false;
        } // CTOR

        public bool Exists {
            get;
            set;
        }

        public bool IsDiskValid {
            get;
            set;
        }

        public bool IsDiskDefault {
            get;
            set;
        }

        public bool IsFormatValid {
            get;
            set;
        }

        public string Folder {
            get;
            set;
        }

        public string DriveLetter {
            get;
            set;
        }
    } // class ResultOfParseForFolder

    public class ResultOfParseForTextPattern : ResultOfParse {
        public ResultOfParseForTextPattern() {
            // -1 means that no error position has been recorded. Other values are positions set by
            // whoever fills the result.
            this.LocationOfError = -1;
        } // CTOR

        public bool IsTooShort {
            get;
            set;
        }
        public bool IsTooLong {
            get;
            set;
        }

        public bool IsInvalidCharacter {
            get;
            set;
        }
        public bool IsIncorrectCase {
            get;
            set;
        }

        public int LocationOfError {
            get;
            set;
        }
    } // class ResultOfParseForTextPattern

    public class ResultOfParseForMoney : ResultOfParseForNumber {
        protected string _sCurrency;

        public string CurrencyString {
            get {
                return this._sCurrency;
            }
            set {
                this._sCurrency = value;
            }
        } // property CurrencyString
        protected override string ToInnerString(bool bIncludeDetails) {
            StringBuilder sb = new StringBuilder();
            // Passes false to the number class, so its IsOrdinal, IsNegative and HasFractionalPart
            // flags never appear and only the currency detail is added. For example, 12.50 with
            // currency "USD" gives "Ok[12.50],currency=USD".
            sb.Append(base.ToInnerString(false));
            if (!this.IsBad) {
                if (bIncludeDetails) {
                    if (String.IsNullOrEmpty(this.CurrencyString)) {
                        sb.Append(",no currency specified");
                    } else {
                        sb.Append(",currency=");
                        sb.Append(this.CurrencyString);
                    }
                }
            }
            return sb.ToString();
        } // method ToInnerString
    } // class ResultOfParseForMoney

    public class ResultOfParseForTime : ResultOfParse {
        /// <summary>
        /// Starts at DateTime.MinValue, so Hours, Minutes and Seconds read 0 until a value is set.
        /// The date part is ignored by those three properties.
        /// </summary>
        protected DateTime _dateTime = DateTime.MinValue;

        public ResultOfParseForTime() {
        } // CTOR

        public DateTime ValueAsDateTime {
            get {
                return this._dateTime;
            }
            set {
                this._dateTime = value;
            }
        } // property ValueAsDateTime
        public int Hours {
            get {
                return this._dateTime.Hour;
            }
        } // property Hours
        public int Minutes {
            get {
                return this._dateTime.Minute;
            }
        } // property Minutes
        public int Seconds {
            get {
                return this._dateTime.Second;
            }
        } // property Seconds
    } // class ResultOfParseForTime

    public class ResultOfParseForTimeInterval : ResultOfParseForNumber {
        protected string _sUnit;
        /// <summary>
        /// A separate store from the inherited numeric slots, and not computed from them, so
        /// whoever fills the result must set it directly.
        /// </summary>
        protected decimal? _ndValueInSeconds = null;

        public ResultOfParseForTimeInterval() {
        } // CTOR

        public string Unit {
            get {
                return this._sUnit;
            }
            set {
                this._sUnit = value;
            }
        } // property Unit
        public decimal? ValueInSeconds {
            get {
                return this._ndValueInSeconds;
            }
            set {
                this._ndValueInSeconds = value;
            }
        } // property ValueInSeconds
        public decimal? ValueInMilliseconds {
            get {
                // Null stays null. For example, 1.5 seconds gives 1500 milliseconds.
                if (this._ndValueInSeconds != null) {
                    return (this._ndValueInSeconds * 1000);
                } else {
                    return null;
                }
            }
        } // property ValueInMilliseconds
    } // class ResultOfParseForTimeInterval

    public class ResultOfParseForDate : ResultOfParse {
        public ResultOfParseForDate() {
        } // CTOR

        /// <summary>
        /// Null when no date was parsed. The Problem flags and IsIncomplete are set separately and
        /// do not depend on this value.
        /// </summary>
        public DateTime? NullableDateValue {
            get;
            set;
        }

        public bool ProblemWithYear {
            get;
            set;
        }
        public bool ProblemWithMonth {
            get;
            set;
        }
        public bool ProblemWithDay {
            get;
            set;
        }
        public bool IsIncomplete {
            get;
            set;
        }
    } // class ResultOfParseForDate
} // namespace
