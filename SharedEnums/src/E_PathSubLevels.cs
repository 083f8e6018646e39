/*
 * Numbers a path's sub-levels from 0, with SubLevelNone at -1 for no sub-level.
 */
namespace SharedEnums
{
	public enum E_PathSubLevels : int
	{
		SubLevelNone = -1,
		SubLevelFirst = 0,
		// Background Sub-levels
		SubLevelA = 0,
		SubLevelB,
		// Keyer Sub-levels
		SubLevelU1,
		SubLevelU2,
		// DPM Sub-levels
		SubLevelK1,
		SubLevelK2,
		SubLevelK3,
		SubLevelK4,
		SubLevelK5,
		SubLevelK6,
		// Wipe Sub-levels
		SubLevelPriTRANS,
		SubLevelSecTRANS,
		// Wash sub-levels
		SubLevelC1WIPE,
		SubLevelC2WIPE,
		SubLevelC3WIPE,
		SubLevelC4WIPE,
		SubLevelPriGLOBAL,
		SubLevelSecGLOBAL,

		SubLevelK1TE,
		SubLevelK2TE,
		SubLevelK3TE,
		SubLevelK4TE,
		SubLevelK5TE,
		SubLevelK6TE,

		/// <summary>
		/// Equals 24, one past K6TE, so it also serves as the count of sub-levels.
		/// </summary>
		SubLevelLast

	};

}
