/*
 * Numbers five vertical modes by position, so kVMFour is 2 and kVMEight is 4.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTextureVMode
    {
        kVMOne = 0,
        kVMTwo,
        kVMFour,
        kVMSix,
        kVMEight
    }
}
