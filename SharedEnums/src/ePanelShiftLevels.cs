/*
 * Four shift levels numbered 0 to 3; All is 4, one past Last.
 */
namespace SharedEnums
{
	public enum ePanelShiftLevels
	{
		k1stShiftLevel,
		k2ndShiftLevel,
		k3rdShiftLevel,
		k4thShiftLevel,
		kShiftLevelFirst = k1stShiftLevel,
		kShiftLevelLast = k4thShiftLevel,
		kShiftLevelAll,
	};
}
