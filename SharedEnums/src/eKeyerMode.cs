/*
 * Keyer modes numbered 0 to 4; fixed linear key is the default.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eKeyerMode
	{
		kKeyerModeFixedLinKey	=	0,
		kKeyerModeLinKey		=	1,
		kKeyerModeLumKey		=	2,
		kKeyerModeChromaKey		=	3,
		kKeyerModePstPttn		=	4,
    }
}
