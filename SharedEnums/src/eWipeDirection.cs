/*
 * Defines a two-valued wipe direction, forward as 0 and reverse as 1, plus alias names sharing
 * those values.
 */
namespace SharedEnums
{
    /// <summary>
    /// Specifies the wipe direction
    /// </summary>
    public enum eWipeDirection 
    {
        kForward = 0, //!< Forward
        kReverse = 1, //!< Backward
        /// <summary>
        /// Aliases equal the base values, so formatting 0 or 1 as text may yield any matching name.
        /// </summary>
        kWipeDirNorm = kForward,
        kWipeDirRvrs = kReverse,
        NORMAL = kForward,
        Norml = kForward,
        Rev = kReverse,
        REVERSE = kReverse,
        WIPEDYNAMIC_DIR_NORM = kForward,
        WIPEDYNAMIC_DIR_REVR = kReverse,
    };
}
