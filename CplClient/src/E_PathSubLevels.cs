/*
 * Path sub-levels are indexed from zero, with -1 for none; SubLevelLast is one past the final
 * member.
 */
namespace CplClient
{
    public enum E_PathSubLevels
    {
        SubLevelNone = -1,
        SubLevelFirst = 0,
        SubLevelA = SubLevelFirst,
        SubLevelB,
        SubLevelU1,
        SubLevelU2,
        SubLevelK1,
        SubLevelK2,
        SubLevelK3,
        SubLevelK4,
        SubLevelK5,
        SubLevelK6,
        SubLevelPriTRANS,
        SubLevelSecTRANS,
        SubLevelC1WIPE,
        SubLevelC2WIPE,
        SubLevelC3WIPE,
        SubLevelC4WIPE,
        SubLevelPriGLOBAL,
        SubLevelSecGLOBAL,
        /// <summary>
        /// The TE sub-levels K1TE to K6TE take 18 to 23, so SubLevelLast is 24.
        /// </summary>
        SubLevelK1TE,
        SubLevelK2TE,
        SubLevelK3TE,
        SubLevelK4TE,
        SubLevelK5TE,
        SubLevelK6TE,
        SubLevelLast = SubLevelK6TE + 1,
    }
}
