/*
 * kTEModModeOff at 0, then position at 1 and size at 2.
 */
namespace SharedEnums {
    public enum eTEModMode : int {
        kTEModModeOff = 0,
        kTEModModePos,
        kTEModModeSize
    }
}
