/*
 * Linkable bus states 0 to 3; Min and Max span all four states.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eLinkableBusState
	{
		kLinkableBusNeutral = 0,
		kLinkableBusControlling = 1,
		kLinkableBusLinked = 2,
		kLinkableBusBoth = 3,

		kLinkableBusStateMin = kLinkableBusNeutral,
		kLinkableBusStateMax = kLinkableBusBoth,
	}
}
