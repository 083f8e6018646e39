/*
 * Length parse result that holds a value in meters with its unit text, and derives feet from the
 * meters on every read.
 */
namespace CsLib {
    public class ResultOfParseForLinearMeasure : ResultOfParseForNumber {
        /// <summary>
        /// Kept apart from the numeric slots inherited from ResultOfParseForNumber, so setting
        /// DecimalValue does not change ValueInMeters.
        /// </summary>
        protected double? _ndValueInMeters;

        public string Units {
            get;
            set;
        }
        public double? ValueInMeters {
            get {
                return this._ndValueInMeters;
            }
            set {
                this._ndValueInMeters = value;
            }
        } // property ValueInMeters
        public double? ValueInFeet {
            get {
                // A null meter value gives null. Otherwise the value is multiplied by
                // 3.28083333333333, so 2 m gives about 6.5617 ft.
                if (this._ndValueInMeters != null) {
                    return (this._ndValueInMeters * 3.28083333333333);
                }
                return null;
            }
        } // property ValueInFeet
    } // class ResultOfParseForLinearMeasure
} // namespace
