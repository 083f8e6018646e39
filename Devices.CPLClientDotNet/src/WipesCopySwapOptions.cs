/*
 * The copy mode sits in bits 4-6 and is read with kWipeGenCopyMask; bit 7 (0x80) separately adds
 * mattes.
 */
namespace Devices.CPLClientDotNet
{
    public enum WipesCopySwapOptions
    {
        kWipeGenCopyMask = (int)0x70,
        kWipeGenCopyNone = (int)0x0,
        kWipeGenCopyOneToOne = (int)0x10,
        kWipeGenCopyTwoToTwo = (int)0x20,
        kWipeGenCopyKeyerToComplex = (int)0x30,
        kWipesIncludeMattes = (int)0x80
    }
}
