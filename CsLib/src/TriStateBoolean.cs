namespace CsLib {
    /// <summary>
    /// A boolean that may also be unset. It is kept in the registry as a number: 1 for true, 0 for
    /// false, and -1 for unset (any other number also reads as unset).
    /// </summary>
    public struct TriStateBoolean {
        private readonly bool? _value;

        private TriStateBoolean(bool? value) {
            _value = value;
        }

        public static TriStateBoolean From(bool? value) {
            return new TriStateBoolean(value);
        }

        public static TriStateBoolean From(int numericValue) {
            if (numericValue == 1) {
                return new TriStateBoolean(true);
            } else if (numericValue == 0) {
                return new TriStateBoolean(false);
            }
            return new TriStateBoolean(null);
        }

        public bool HasValue {
            get { return _value.HasValue; }
        }

        public bool? NullableValue {
            get { return _value; }
        }

        public int NumericValue {
            get {
                if (_value == null) {
                    return -1;
                }
                return _value.Value ? 1 : 0;
            }
        }

        public override string ToString() {
            return _value.HasValue ? _value.Value.ToString() : "unset";
        }
    }
} // namespace
