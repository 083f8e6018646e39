using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// kMEModeUndefined is 5, not 0. A default field of 0 reads as Normal.
	/// </summary>
	public enum eMEModeType
	{
		kMEModeNormal		= 0,
		kMEModeProgCleanfeed= 1,
		kMEModeMixMinus		= 2,
		kMEModeSplit		= 3,
		kMEModeSplitLayered	= 4,
        kMEModeUndefined    = 5
	}
}
