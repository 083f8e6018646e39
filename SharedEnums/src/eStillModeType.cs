/*
 * Modes run 0 to 3, but kStillModeTypeMax stops at 2, so kStillModeTypeAll lies past the max.
 */
namespace SharedEnums {
    public enum eStillModeType : int {
        kStillModeTypeNone = 0,
        kStillModeTypeField,
        kStillModeTypeFrame,
        kStillModeTypeAll,

        kStillModeTypeMax = kStillModeTypeFrame
    }
}
