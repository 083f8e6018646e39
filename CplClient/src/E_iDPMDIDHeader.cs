/*
 * Fixed header values; Defocus through Picture all share 0x4D000000, so comparing a value cannot
 * tell those seven apart.
 */
namespace CplClient
{
    public enum E_iDPMDIDHeader
    {
        GlobalPri = 0x03000000,

        Defocus = 0x4D000000,
        SplitMirror = 0x4D000000,
        Glow = 0x4D000000,
        Kurl = 0x4D000000,
        Shadow = 0x4D000000,
        Recursive = 0x4D000000,
        Picture = 0x4D000000,

        Transform = 0x54000000,

        GlobalPriPath = 0x55000000,

        Lighting = 0x79000000,
        LightingColor = 0x7A000000,
        LightingFlareColor = 0x7A001000,

        ShadowColor = 0x7B000000,
    }
}
