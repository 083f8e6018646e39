/*
 * Freeze off at 0, on at 1 and kFreezeKFTrigger at 2.
 */
namespace SharedEnums {
    public enum eTEFreezeState : int {
        kFreezeOff = 0,
        kFreezeOn,
        kFreezeKFTrigger
    }
}
