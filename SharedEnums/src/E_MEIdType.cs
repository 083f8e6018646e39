/*
 * ME identifiers with gaps in their values: 0 to 5 for the MEs, 10 and 11 for EDPM, then 15 to 17.
 */
namespace SharedEnums
{
	public enum E_MEIdType
	{
		kMEFirst = 0,
		kME1 = kMEFirst,
		kME2,
		kME3,
		kPGM,

		kMELast = 4,	// last M/E - (to match kCOMMON)
		kME4 = kMELast,

		kMEAll = 5,

		kEDPMFirst = 10,
		kEDPM1 = kEDPMFirst,

		/// <summary>
		/// kEDPMLimit is 11, one past the single EDPM value.
		/// </summary>
		kEDPMLimit,

		kDSK = 15,
		kME5 = 16,
		kME50 = 17,
	}
}
