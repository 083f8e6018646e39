/*
 * Five modes are numbered by position, so kVMFour is 2, kVMSix is 3 and kVMEight is 4.
 */
namespace SharedEnums {
    public enum eTextureVMode : int {
        kVMOne = 0,
        kVMTwo,
        kVMFour,
        kVMSix,
        kVMEight,
    }
}
