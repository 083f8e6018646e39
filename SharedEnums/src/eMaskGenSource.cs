/*
 * Mask generator source codes. Values 0 to 9 are real sources and All is 10. Further sources start
 * at 11, and short names alias the core ones.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Uses the same numbering as eKeyerPstPttnSource. kMaskGenSourceMax is the last real source
	/// (9), and All is 10, one past it.
	/// </summary>
	public enum eMaskGenSource
	{
		kMaskGenSourceNone					=0,
		kMaskGenSourcePrimaryWipe			=1,
		kMaskGenSourceSecondaryWipe			=2,
		kMaskGenSourceKeyerWipe				=3,
        kMaskGenSourceKeyerBox              =4,
        kMaskGenSourceUtility1              =5,
        kMaskGenSourceUtility2              =6,
		kMaskGenSourceWipe3					=7,
		kMaskGenSourceWipe4					=8,
        kMaskGenSourceKeyerWipe2            =9,
        kMaskGenSourceAll                   =10,
        
        /// <summary>
        /// Max is a literal 9, not an alias of KeyerWipe2, so it does not follow that member if its
        /// value changes.
        /// </summary>
        kMaskGenSourceMax                  = 9,
        /// <summary>
        /// Codes from 11 upward leave 15, 16, 18 and 19 unassigned.
        /// </summary>
        ALPHA = 11,
        Bars_Luma = 12,
        Bars_RGB = 13,
        BLACK = 14,
        DVE = 17,
        EXTERNAL = 20,
        FramePak = 21,
        MATTE_1 = 22,
        MATTE_2 = 23,
        MATTE_3 = 24,
        MATTE_4 = 25,
        ME_BKGD = 26,
        Multi_Shaped_Key = 27,
        PaintKeyer = 28,
        Title_1 = 29,
        Title_2 = 30,
        Title_Resolver = 31,
        WIPE = 32,
        Wipe_Pattern = 33,
        KW1 = kMaskGenSourceKeyerWipe,
        KW2 = kMaskGenSourceKeyerWipe2,
        None = kMaskGenSourceNone,
        U1 = kMaskGenSourceUtility1,
        U2 = kMaskGenSourceUtility2,
        /// <summary>
        /// CW1 and CW2 alias the primary and secondary wipes (1, 2). ECW1 and ECW2 alias Wipe3 and
        /// Wipe4 (7, 8).
        /// </summary>
        CW1 = kMaskGenSourcePrimaryWipe,
        CW2 = kMaskGenSourceSecondaryWipe,
        ECW1 = kMaskGenSourceWipe3,
        ECW2 = kMaskGenSourceWipe4,
    }
}
