/*
 * Positioner states 0 to 4, then Manual as 5 and None as 6. None, kPosition_None (4) and
 * enPositionerTypeNone (0) are three distinct values.
 */
namespace SharedEnums
{
	public enum ePositionerIDType
	{
		kPositionerOff,
		kPositionerNormal,
		kPositionerAuto,
		kPosition_1,
		kPosition_None,
		Manual,
		None,
		Auto = kPositionerAuto,
		enPositionerTypeNone = kPositionerOff,
		enPositionerTypeNormal = kPositionerNormal,
		Normal = kPositionerNormal,
		Normalizer = kPositionerNormal,
		Off = kPositionerOff,
	}
}
