/*
 * Selects one of three texture filters, numbered 0 to 2.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTextureFilter
    {
        kFilterNone = 0,
        kFilterSmooth,
        kFilterNotch
    }
}
