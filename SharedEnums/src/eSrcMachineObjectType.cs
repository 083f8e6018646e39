/*
 * Object types 0 to 4 make up the Min..Max range, with 0 for none. eSrcMachineExtrnDevice at 5
 * sits just past Max.
 */
namespace SharedEnums
{
    public enum eSrcMachineObjectType : int
    {
        kSrcMachineObjectTypeNone = 0,
        kSrcMachineObjectTypePhysical,
        kSrcMachineObjectTypeLogical,
        kGraphicSrcObjectTypePhysical,
        kGraphicSrcObjectTypeLogical,
        kSrcMachineObjectTypeMin = kSrcMachineObjectTypeNone,
        kSrcMachineObjectTypeMax = kGraphicSrcObjectTypeLogical,
        eSrcMachineExtrnDevice = 5,
    }
}
