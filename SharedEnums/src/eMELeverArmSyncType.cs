using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Lever arm sync states numbered 0 to 3; in sync is 0, the default.
	/// </summary>
	public enum eMELeverArmSyncType
	{
		kMELeverArmInSync				=	0,
		kMELeverArmOutOfSyncOnLimit		=	1,
		kMELeverArmOutOfSyncOffLimitBefore	=	2,
		kMELeverArmOutOfSyncOffLimitAfter	=	3,
	}
}
