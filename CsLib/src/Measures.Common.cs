/*
 * Area parse result that stores one value in square meters and derives square feet and acres from
 * it on every read.
 */
namespace CsLib {
    public class ResultOfParseForArea : ResultOfParseForNumber {
        /// <summary>
        /// The only store for the area. It is public and has no setter property, so code that fills
        /// the result writes this field directly.
        /// </summary>
        public double? _dValueInSquareMeters;

        public string Units {
            get;
            set;
        }
        public double? ValueInSquareMeters {
            get {
                return this._dValueInSquareMeters;
            }
        } // property ValueInSquareMeters
        public double? ValueInSquareFeet {
            get {
                // Null in gives null out. For example, 10 m² gives 107.639 ft².
                double? d = this.ValueInSquareMeters;
                if (d != null) {
                    return ((double)d * 10.7639);
                }
                return null;
            }
        } // property ValueInSquareFeet
        public double? ValueInAcres {
            get {
                // Null stays null, and a value is divided by 4046.856. For example, 8093.712 m²
                // gives 2 acres.
                double? d = this.ValueInSquareMeters;
                if (d != null) {
                    return ((double)d / 4046.856);
                }
                return null;
            }
        } // property ValueInAcres
    } // class ResultOfParseForArea
}
