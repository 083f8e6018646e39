/*
 * Numbers sources: 0 is none, 1 to 96 are definable, and after them come predefined ME, DPM and
 * internal sources and a few entries beyond that range.
 */
namespace SharedEnums
{
	public enum E_SourceNum : int
	{

		kSrcNone = 0,

		kSrcLow = 1,

		kSrcFirstDefinable = 1,
		kSrcLastDefinable = 96,
		/// <summary>
		/// The five MEs take six codes each, 97 to 126, and the DPM fill and cut pairs follow at
		/// 127 to 134.
		/// </summary>
		kSrcME1Pri = 97,
		kSrcFirstPredefined = kSrcME1Pri,
		kSrcME1Sec,
		kSrcME1PriCF,
		kSrcME1SecCF,
		kSrcME1PriPvw,
		kSrcME1SecPvw,
		kSrcME2Pri,
		kSrcME2Sec,
		kSrcME2PriCF,
		kSrcME2SecCF,
		kSrcME2PriPvw,
		kSrcME2SecPvw,
		kSrcME3Pri,
		kSrcME3Sec,
		kSrcME3PriCF,
		kSrcME3SecCF,
		kSrcME3PriPvw,
		kSrcME3SecPvw,
		kSrcME4Pri,
		kSrcME4Sec,
		kSrcME4PriCF,
		kSrcME4SecCF,
		kSrcME4PriPvw,
		kSrcME4SecPvw,
		kSrcME5Pri,
		kSrcME5Sec,
		kSrcME5PriCF,
		kSrcME5SecCF,
		kSrcME5PriPvw,
		kSrcME5SecPvw,
		kSrcDPMfillA,
		kSrcDPMcutA,
		kSrcDPMfillB,
		kSrcDPMcutB,
		kSrcDPMfillC,
		kSrcDPMcutC,
		kSrcDPMfillD,
		kSrcDPMcutD,

		//
		// Internally - generated sources
		//
		kSrcTest,
		kSrcBlack,
		kSrcWhite,
		kSrcBkgnd1,
		kSrcBkgnd2,
		kSrcBkgnd3,
		kSrcStillStore1,
		kSrcStillStore2,
		kSrcStillStore3,
		kSrcStillStore4,
		kSrcStillStore5,
		kSrcStillStore6,

		/// <summary>
		/// Equals 146, the value of StillStore6, so the count and the last predefined source are
		/// the same number.
		/// </summary>
		kSrcNumSources = kSrcStillStore6, // Enchilada and earlier: 97-138 devoted to pre-defined(?) sources

		kSrcHigh = kSrcNumSources,	// Kayenne and later

		kNumSrc = kSrcHigh,
		kSrcLastPredefined = kNumSrc,

		/// <summary>
		/// Implicit numbering continues from kSrcLastPredefined, so StillStore7 is 147 and the DSK
		/// entries end at 152.
		/// </summary>
		kSrcStillStore7,
		kSrcStillStore8,

		kZodSrcDSKPgmA = kSrcStillStore8 + 1,
		kZodSrcDSKPgmAPvw,
		kZodSrcDSKPgmB,
		kZodSrcDSKPgmBPvw,
	};
}
