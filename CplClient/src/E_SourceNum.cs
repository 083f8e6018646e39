namespace CplClient
{
    // defined sources
    public enum E_SourceNum
    {
        // I/O or non-signal-source Locals (primary) 
        kSrcNone = 0,
        kSrcLow = 1,
        kSrcFirstDefinable = 1,

        /// <summary>
        /// Definable sources are 1 to 96, and the predefined block starts right after, at 97.
        /// </summary>
        kSrcLastDefinable = 96,

        // local sources
        kSrcME1Pri,     // M/E 1 Primary
        kSrcFirstPredefined = kSrcME1Pri,
        kSrcME1Sec,
        kSrcME1PriCF,   // M/E 1 Primary Color Fill
        kSrcME1SecCF,   // M/E 1 Secondary Color Fill
        kSrcME1PriPvw,  // M/E 1 Primary Preview
        kSrcME1SecPvw,  // M/E 1 Secondary Preview

        /// <summary>
        /// Each M/E takes six consecutive values, so M/E n Primary is 97 + 6(n-1); for example M/E
        /// 2 starts at 103.
        /// </summary>
        kSrcME2Pri,     // M/E 2 Primary
        kSrcME2Sec,
        kSrcME2PriCF,   // M/E 2 Primary Color Fill
        kSrcME2SecCF,   // M/E 2 Secondary Color Fill
        kSrcME2PriPvw,  // M/E 2 Primary Preview
        kSrcME2SecPvw,  // M/E 2 Secondary Preview

        kSrcME3Pri,     // M/E 3 Primary
        kSrcME3Sec,
        kSrcME3PriCF,   // M/E 3 Primary Color Fill
        kSrcME3SecCF,   // M/E 3 Secondary Color Fill
        kSrcME3PriPvw,  // M/E 3 Primary Preview
        kSrcME3SecPvw,  // M/E 3 Secondary Preview

        kSrcME4Pri,     // M/E 4 Primary
        kSrcME4Sec,
        kSrcME4PriCF,   // M/E 4 Primary Color Fill
        kSrcME4SecCF,   // M/E 4 Secondary Color Fill
        kSrcME4PriPvw,  // M/E 4 Primary Preview
        kSrcME4SecPvw,  // M/E 4 Secondary Preview

        kSrcME5Pri,     // M/E 5 Primary
        kSrcME5Sec,
        kSrcME5PriCF,   // M/E 5 Primary Color Fill
        kSrcME5SecCF,   // M/E 5 Secondary Color Fill
        kSrcME5PriPvw,  // M/E 5 Primary Preview
        kSrcME5SecPvw,  // M/E 5 Secondary Preview


        // DPM Primary Inputs:
        kSrcDPMfillA,
        kSrcDPMcutA,
        kSrcDPMfillB,
        kSrcDPMcutB,
        kSrcDPMfillC,
        kSrcDPMcutC,
        kSrcDPMfillD,
        kSrcDPMcutD,

        /// <summary>
        /// Test takes 135, after the eight DPM fill and cut values 127 to 134.
        /// </summary>
        kSrcTest,                   // Color bars
        kSrcBlack,                  // Black
        kSrcWhite,                  // White
        kSrcBkgnd1,                 // Generated graphic 1
        kSrcBkgnd2,                 // Generated graphic 2
        kSrcBkgnd3,                 // Generated graphic 3
        kSrcStillStore1,            // Still Store 1
        kSrcStillStore2,            // Still Store 2

        kSrcStillStore3,            // Still Store 3
        kSrcStillStore4,            // Still Store 4

        kSrcStillStore5,            // Still Store 5

        /// <summary>
        /// NumSources, High, StillStore6, kNumSrc and LastPredefined all equal 146, so Still Store
        /// 6 is the top of the predefined range.
        /// </summary>
        kSrcNumSources,             // Sentinel value for number of sources
        kSrcHigh = kSrcNumSources,  // Top of valid range
        kSrcStillStore6 = kSrcHigh, // Still Store 6
        kNumSrc = kSrcStillStore6,  // Sentinel value for number of sources
        kSrcLastPredefined = kNumSrc,

        /// <summary>
        /// Still Stores 7 and 8 (147, 148) and the Zodiac DSK sources (149 to 152) lie above
        /// kSrcHigh.
        /// </summary>
        kSrcStillStore7,            // Still Store 7
        kSrcStillStore8,            // Still Store 8

        kZodSrcDSKPgmA,             // DSK Bkgnd1 for Zodiac
        kZodSrcDSKPgmAPvw,          // DSK Bkgnd2 for Zodiac
        kZodSrcDSKPgmB,             // DSK Bkgnd1 for Zodiac
        kZodSrcDSKPgmBPvw,          // DSK Bkgnd2 for Zodiac
    }
}
