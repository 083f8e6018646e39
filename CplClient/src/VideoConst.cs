/*
 * Constants for video field dominance, frame rate and wipe transition source.
 */
namespace CplClient
{
	public enum E_VideoFieldDominance
	{
		/// <summary>
		/// FieldDominanceAny, 3, is the OR of odd 1 and even 2.
		/// </summary>
		FieldDominanceOdd = 1,
		FieldDominanceEven = 2,
		FieldDominanceAny = 3
	}

    /// <summary>
    /// Frame rate pairs share one value, such as kHz2397 and kHz24 at 24, so a value cannot tell
    /// them apart; kHz25 follows at 25.
    /// </summary>
    public enum E_VideoFrameRate
	{
        kHzFirst = 24,
        kHz2397 = 24,
        kHz24 = 24,
        kHz25,
        kHz30 = 30,
        kHz2997 = 30,
        kHz48 = 48,
        kHz4795 = 48,
        kHz50 = 50,
        kHzDefault = 60,
        kHz5994 = 60,
        kHzLast = 60,
        kHz60 = 60,
        kHzUndefined = 999,
    };

	/// <summary>
	/// Complex and Complex1 share 1; after Utility2 at 4, Complex3 takes 5 and All is 7.
	/// </summary>
	public enum E_WipeTransitionSource
	{
		kWipeTransitionSourceNone = 0,
		kWipeTransitionSourceComplex = 1,
		kWipeTransitionSourceComplex1 = 1,
		kWipeTransitionSourceComplex2 = 2,
		kWipeTransitionSourceUtility1 = 3,
		kWipeTransitionSourceUtility2 = 4,
		kWipeTransitionSourceComplex3 = 5,
		kWipeTransitionSourceComplex4 = 6,
		kWipeTransitionSourceAll = 7
	}
}
