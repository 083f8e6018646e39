/*
 * Bus IDs: keys K1 to K6 are 1 to 6, A to D 7 to 10, U1 and U2 11 and 12; kMEBusAll (13) follows
 * them.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMEBusIDType
	{
		kMEBusNone			=	0,
		kMEBusK1			=  1,
		kMEBusK2			=  2,
		kMEBusK3			=  3,
		kMEBusK4			=  4,
		kMEBusK5			=  5,
		kMEBusK6			=  6,
		kMEBusA				=  7,
		kMEBusB				=  8,
		kMEBusC				=  9,
		kMEBusD				=  10,
		kMEBusU1			=  11,
		kMEBusU2			=  12,
		kMEBusAll			=  13,
		kSurfaceBusMiddle = 14,
    }
}
