/*
 * Numeric codes for ME operating modes, with extra names that alias the first four modes.
 */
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
        kMEModeUndefined    = 5,
        Disabled = 6,
        E2 = 7,
        kCrossPlane = 8,
        kME = 9,
        kModePartition = 10,
        kNormalPartition = 11,
        MIX = 12,
        MODE_PTW = 13,
        /// <summary>
        /// No member takes 14; codes jump from 13 to 15.
        /// </summary>
        Single_Over = 15,
        /// <summary>
        /// Three names alias Split (3), so Enum.ToString on 3 may return any of them.
        /// </summary>
        MEMODE_SPLIT_SCREEN = kMEModeSplit,
        NORMAL = kMEModeNormal,
        Normal = kMEModeNormal,
        Split = kMEModeSplit,
        SplitScreen = kMEModeSplit,
        ProgCFShort = kMEModeProgCleanfeed,
	}
}
