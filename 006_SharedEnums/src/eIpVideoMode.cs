using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Zero is kept for legacy upgrades and must not be reused. Auto-detect is 1, not 0.
    /// </summary>
    public enum eIpVideoMode  /*  MSeries_eMode */
    {
        kIpVideoModeUnknown         = 0, /* Legacy from ipG5100, do not reuse 0 for other values when this one outlives upgrade timeframe. */
        kAutoDetect                 = 1,
        k2022_6                     = 2,
        k2110_20                    = 3,
        k4KTICO_2022_6          = 4,   /* 4K Transport is a SMPTE-2022-6 stream that contains 4-1080p or 4-720p streams */
        k2110_20_4k          = 5,
     }
}
