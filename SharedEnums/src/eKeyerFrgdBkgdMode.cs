/*
 * Keyer foreground and background selection; normal is 0, the default value.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eKeyerFrgdBkgdMode
	{
		kKeyerFrgdNormal	=	0,
		kKeyerFrgdOnly      =   1,
		kKeyerBkgdOnly		=	2,
    }
}
