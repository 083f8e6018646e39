/*
 * Shaping control with auto at 0 and bypass at 3; the upper-case names are aliases of 0 to 2.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eKeyerShapingControl
	{
		kKeyerShapingAuto	=	0,
		kKeyerShapingOff	=	1,
		kKeyerShapingForceOn	=	2,
		BYPASS = 3,
		AUTO = kKeyerShapingAuto,
		FORCE_OFF = kKeyerShapingOff,
		FORCE_ON = kKeyerShapingForceOn,
    }
}
