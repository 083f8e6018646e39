/*
 * Tally states 0 to 2; Count is 3, and First and Last bound the range.
 */
namespace SharedEnums
{
	public enum eMultiViewerTally
	{
		kMuVuTallyOff,
		kMuVuTallyOnAir,
		kMuVuTallyGreen,
		kMuVuTallyCount,
		kMuVuTallyFirst = kMuVuTallyOff,
		kMuVuTallyLast = kMuVuTallyGreen
	};
}
