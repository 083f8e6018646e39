/*
 * Packs a matte copy/swap request into one int with three fields, each read through its own mask.
 */
namespace Devices.CPLClientDotNet
{
    public enum MattesCopySwapInfo
    {
        /// <summary>
        /// The low two bits pick base (1) or wash (2).
        /// </summary>
        kMatteMask = (int)0x03,

        kMattesBase = (int)0x01,
        kMattesWash = (int)0x02,

        /// <summary>
        /// Bits 4-7 hold the matte type, 0x10 to 0x60.
        /// </summary>
        kMatteTypeMask = (int)0xF0,

        kMatteTypeShadow = (int)0x10,
        kMatteTypeGlow = (int)0x20,
        kMatteTypePTNBorder = (int)0x30,
        kMatteTypeFill = (int)0x40,
        kMatteTypeWipe = (int)0x50,
        kMatteTypeBkgd = (int)0x60,

        /// <summary>
        /// Bits 8-11 hold the action. For example, 0x100 | 0x40 | 0x01 = 0x141 means base-to-many,
        /// fill type, base.
        /// </summary>
        kMatteActionMask = (int)0xF00,

        kMatteActionBaseToMany = (int)0x100,
        kMatteActionBaseToBase = (int)0x200,
        kMatteActionBaseToWash = (int)0x300,
        kMatteActionWashToMany = (int)0x400,
        kMatteActionWashToBase = (int)0x500,
        kMatteActionWashToWash = (int)0x600,
        kMatteActionBothToBoth = (int)0x700,
        kMatteActionNone = (int)0x800
    }
}
