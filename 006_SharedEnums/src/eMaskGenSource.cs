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
        
        kMaskGenSourceMax                  = 9,
    }
}
