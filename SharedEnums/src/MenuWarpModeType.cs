/*
 * Selects one warp mode, where 0 is off and 1 to 5 are the warps.
 */
namespace SharedEnums
{
	public enum MenuWarpModeType : int
	{
		kMenuWarpModeOff = 0,
		kMenuWarpModePageTurnAndRoll = 1,
		kMenuWarpModePosSizeMod = 2,
		kMenuWarpModeRipple = 3,
		kMenuWarpModeSlits = 4,
		kMenuWarpModeSphere = 5
	};
}
