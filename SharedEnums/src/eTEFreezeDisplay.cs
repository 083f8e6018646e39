/*
 * Freeze display modes: whole frame at 0, then field 1 and field 2.
 */
namespace SharedEnums {
    public enum eTEFreezeDisplay : int {
        kFreezeFrame = 0,
        kFreezeField1,
        kFreezeField2
    }
}
