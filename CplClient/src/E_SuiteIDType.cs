namespace CplClient
{
    public enum E_SuiteIDType {
        kSuiteNeither = -1,
        kSuite1,                  // Actual Suite 1 (ME1 and ME2 -- Igiyabo, ME3 and ME4 -- Marianas)
        // kSuite1 = 0 has to stay equal to suite1 ID value as used in server code.
        kSuiteLow = kSuite1, kSuiteDefault = kSuite1, 
        /// <summary>
        /// The suites occupy 0 and 1, and Low and High bound that range.
        /// </summary>
        kSuite2,                  // Actual Suite 2 (ME1 and ME2 -- Igiyabo, ME3 and ME4 -- Marianas)
        kSuiteHigh = kSuite2,
        /// <summary>
        /// Physical and All are both 2, so kSuiteNone is 3 and kSuiteResourceNone is 4.
        /// </summary>
        kSuitePhysical = kSuite2 + 1, // Actual Physical Machines
        kSuiteAll = kSuitePhysical,   // Actual Physical id's for use of downloading resource data
                                      // resource data is maintained via server (not client) code
        kSuiteNone,
        kSuiteResourceNone,
	}
}
