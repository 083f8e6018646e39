/*
 * Clip length limits per video format; 505 appears under several names, and the 2160p entry is -1,
 * below kICLLimitMin.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eIsClipLengthLimits
	{
		kICLLimit2160p          = -1,
		kICLLimit1080p          = 505,
		kICLLimit1080i          = 505,
		kICLLimit1080sF         = 505,
		kICLLimit720p           = 1136,
		kICLLimitSD525i         = 2973,
		kICLLimitSD625i         = 2512,
		kICLLimitMin            = 505,
		kICLLimitMax            = 2973,
		kICLLimitDefault        = 505,
	}
}
