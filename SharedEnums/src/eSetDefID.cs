/*
 * Sixteen IDs run from kSetDef1 at 0 to kSetDef16 at 15, so ID n has value n-1 and kSetDefAll
 * takes 16.
 */
namespace SharedEnums {
    public enum eSetDefID : int {
        kSetDef1 = 0,
        kSetDef2,
        kSetDef3,
        kSetDef4,
        kSetDef5,
        kSetDef6,
        kSetDef7,
        kSetDef8,
        kSetDef9,
        kSetDef10,
        kSetDef11,
        kSetDef12,
        kSetDef13,
        kSetDef14,
        kSetDef15,
        kSetDef16,
        kSetDefAll,
        kSetDefCount = kSetDefAll,      // #setdefs
        kSetDefNone                     // #setdefs+1
    }
}
