/*
 * Holds the chained flags for the eight keyers of one ME. KeyerChainStateFactory fills it from a
 * bitmask, and KeyerChainStateManager queries it by keyer number.
 */
namespace Devices.ksp
{
    using System.Collections.Generic;

    public class KeyerChainState
    {
        #region Properties and Attributes
        private List<bool> keyStates = new List<bool>();
        #endregion

        #region Methods
        /// <summary>
        /// Keys 7 and 8 are not set here, but as bool auto-properties they still start false.
        /// </summary>
        public KeyerChainState()
        {
            this.Key1Chained = false;
            this.Key2Chained = false;
            this.Key3Chained = false;
            this.Key4Chained = false;
            this.Key5Chained = false;
            this.Key6Chained = false;
        }

        public bool Key1Chained { get; set; }
        public bool Key2Chained { get; set; }
        public bool Key3Chained { get; set; }
        public bool Key4Chained { get; set; }
        public bool Key5Chained { get; set; }
        public bool Key6Chained { get; set; }
        public bool Key7Chained { get; set; }
        public bool Key8Chained { get; set; }

        /// <summary>
        /// True if any of the eight keyers is chained. An all-false state returns false.
        /// </summary>
        public bool StateContainChainedKeys()
        {
            return (this.Key1Chained || this.Key2Chained || this.Key3Chained
                 || this.Key4Chained || this.Key5Chained || this.Key6Chained
                 || this.Key7Chained || this.Key8Chained);
        }

        /// <summary>
        /// The keyer index is one-based. Any value outside 1 to 8, such as 0, returns false and
        /// does not throw.
        /// </summary>
        public bool KeyIndexChained(int index)
        {
            if (index == 1) return this.Key1Chained;
            if (index == 2) return this.Key2Chained;
            if (index == 3) return this.Key3Chained;
            if (index == 4) return this.Key4Chained;
            if (index == 5) return this.Key5Chained;
            if (index == 6) return this.Key6Chained;
            if (index == 7) return this.Key7Chained;
            if (index == 8) return this.Key8Chained;
            return false;
        }

        /// <summary>
        /// Gives eight comma-separated T or F flags in keyer order. For example, with only key 2
        /// chained the result is "F,T,F,F,F,F,F,F".
        /// </summary>
        public override string ToString()
        {
            string rtn = "";
            rtn += this.Key1Chained ? "T," : "F,";
            rtn += this.Key2Chained ? "T," : "F,";
            rtn += this.Key3Chained ? "T," : "F,";
            rtn += this.Key4Chained ? "T," : "F,";
            rtn += this.Key5Chained ? "T," : "F,";
            rtn += this.Key6Chained ? "T," : "F,";
            rtn += this.Key7Chained ? "T," : "F,";
            rtn += this.Key8Chained ? "T" : "F";
            return rtn;
        }

        #endregion
    }
}
