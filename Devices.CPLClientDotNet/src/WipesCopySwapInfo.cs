/*
 * Packs a wipe copy/swap request into one int: wipe type in bits 0-2, action in bits 4-7, and
 * generator flags in bits 8-15.
 */
namespace Devices.CPLClientDotNet
{
    public enum WipesCopySwapInfo
    {
        kWipeTypeMask = (int)0x07,

        kWipePstPattern = (int)0x1,
        kWipeInhibitMask = (int)0x2,
        /// <summary>
        /// Force (3) is a value, not a flag. It equals the pattern and inhibit bits together, so
        /// compare it under kWipeTypeMask instead of testing single bits.
        /// </summary>
        kWipeForceMask = (int)0x3,
        kWipeTransWipe = (int)0x4,

        kWipeActionMask = (int)0xF0,

        kWipeActionIFMaskToIFMask = (int)0x10,
        kWipeActionIFMaskToPstPattern = (int)0x20,
        kWipeActionIFMaskToTransWipe = (int)0x30,
        /// <summary>
        /// Action codes are not in name order: pattern-to-pattern is 0x40, pattern-to-mask 0x50 and
        /// trans-to-trans 0x70.
        /// </summary>
        kWipeActionPstPatternToIFMask = (int)0x50,
        kWipeActionPstPatternToPstPattern = (int)0x40,
        kWipeActionPstPatternToTransWipe = (int)0x60,
        kWipeActionTransWipeToIFMask = (int)0x80,
        kWipeActionTransWipeToPstPattern = (int)0x90,
        kWipeActionTransWipeToTransWipe = (int)0x70,
        kWipeActionNone = (int)0xA0,

        kWipeGenMask = (int)0xFF00,
        /// <summary>
        /// Generator values are distinct single bits, so box together with P1 gives 0x500.
        /// </summary>
        kWipeGenBox = (int)0x100,
        kWipeGenKeyer = (int)0x200,
        kWipeGenP1 = (int)0x400,
        kWipeGenP2 = (int)0x800,
        kWipeGenS1 = (int)0x1000,
        kWipeGenS2 = (int)0x2000,
        kWipeGenKeyer2 = (int)0x4000,
        /// <summary>
        /// kWipeGenNone is 0, meaning no generator bit is set.
        /// </summary>
        kWipeGenNone = (int)0
    }
}
