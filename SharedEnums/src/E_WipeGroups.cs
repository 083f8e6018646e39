/*
 * Numbers five wipe parameter groups in a fixed order from 0 to 4.
 */
namespace SharedEnums
{
	public enum E_WipeGroups : int
	{
		WipeGrpAspectOrRotate = 0,
		WipeGrpPos = 1,
		WipeGrpMod = 2,
		WipeGrpSplits = 3,
		WipeGrpPatMix = 4
	};
}
