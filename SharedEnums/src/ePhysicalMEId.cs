/*
 * Only the none value, -1, is named, under two names.
 */
namespace SharedEnums
{
	public enum ePhysicalMEId
	{
		kMESlotNone = -1,
		ePhysicalMENotSpecified = kMESlotNone,
	}
}
