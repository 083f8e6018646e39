/*
 * Bus numbers run 0 to 23 and All is 24; None and NoBus are both -1.
 */
namespace SharedEnums
{
	public enum ePBus2NumberType
	{
		kPBus2NumberNone = -1,
		kPBus2Number1,
		kPBus2NumberMin = kPBus2Number1,
		kPBus2NumberMax = 23,
		kPBus2All = 24,
		ePBus2NoBus = kPBus2NumberNone,
	};
}
