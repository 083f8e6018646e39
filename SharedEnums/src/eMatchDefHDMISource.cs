/*
 * Four HDMI sources numbered 0 to 3; All and Invalid share the value 4.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMatchDefHDMISource
	{
		kMatchDefHDMISource1	=	0,
		kMatchDefHDMISource2	=	1,
		kMatchDefHDMISource3	=	2,
		kMatchDefHDMISource4	=	3,

		kMatchDefHDMISourceAll	=	4,
		kMatchDefHDMISourceInvalid =	4,
	}
}
