/*
 * Wipe generator groups numbered 0 to 4; kPathGroupMEWipeGen itself is 5.
 */
namespace SharedEnums
{
	public enum ePathGroupMEWipeGen
	{
		kPathGroupMEWipeGenRotation,
		kPathGroupMEWipeGenPosition,
		kPathGroupMEWipeGenModulation,
		kPathGroupMEWipeGenSplit,
		kPathGroupMEWipeGenMix,
		kPathGroupMEWipeGen
	};
}
