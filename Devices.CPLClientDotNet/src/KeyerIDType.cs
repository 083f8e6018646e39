/*
 * Keyers 1 to 6 are numbered 0 to 5.
 */
namespace Devices.CPLClientDotNet
{
    public enum KeyerIDType
    {
        kKeyerFirst = 0,
        kKeyer1 = 0,
        kKeyer2,
        kKeyer3,
        kKeyer4,
        kKeyer5,
        kKeyer6,
        /// <summary>
        /// kKeyerLast aliases kKeyer6 (5), so kKeyerAll follows as 6; kKeyerNone is 127.
        /// </summary>
        kKeyerLast = 5,
        kKeyerAll,
        kKeyerNone = 127
    }
}
